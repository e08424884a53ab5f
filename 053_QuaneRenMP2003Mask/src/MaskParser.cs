/*
 * Interprets a mask, a dataset that links front-office directories and fields to back-office
 * directories and fields, and uses it to move data in both directions. One instance owns a
 * MaskDataset that is loaded from or saved to XML. Editing methods relink directories, add or
 * remove back fields and store fixed tables, while CheckMask reports gaps in the mapping. On the
 * read path GetSQLForRead builds a parameterised select over a back directory, and
 * ParseTableForRead converts the result into the layout from CreateEmptyDirForRead. The write path
 * pairs GetSQLForWrite with ParseTableForWrite and CreateEmptyDirForWrite, and the static
 * UpdateMask and IsMaskEquals merge or compare the front part of two masks.
 */
using System;
using System.Collections;
using System.Data;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using System.Text;
using QuaneRen.Globals;
using QuaneRen.Globals.DataGridStyles;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.DataProviders;

namespace QuaneRen.MP2003.Mask
{
    /// <summary>
    ///    ласс дл€ обработки масок данных.
    /// </summary>
    public class MaskParser
    {
        #region внутренние типы

        /// <summary>
        ///    типы полей в маске.
        /// </summary>
        public enum FieldTypes
        {
            /// <summary>
            ///    целочисленное поле.
            /// </summary>
            FieldInteger = 1,
            /// <summary>
            ///    строковое поле.
            /// </summary>
            FieldString  = 2,
            /// <summary>
            ///    вещественное поле.
            /// </summary>
            FieldFloat   = 3,
            /// <summary>
            ///    бинарное поле.
            /// </summary>
            FieldBinary  = 4
        };
        #endregion

        #region поля

        /// <summary>
        /// Path passed to the last Open or Save that had a non-empty name; Save() writes back to it
        /// and does nothing while it is still null.
        /// </summary>
        private string   fileName;
        /// <summary>
        /// The mask that every instance method reads and edits. It starts empty and is filled by
        /// Open or replaced through the Mask property, so lookups made before either of them throw
        /// MaskException for any directory name.
        /// </summary>
        private MaskDataset  mask             = new MaskDataset();
        /// <summary>
        /// Stays null with the default constructor. ParseTableForRead logs lost fractional parts
        /// only when it has a value, and the event-code properties cast it, which throws
        /// InvalidOperationException when it is null.
        /// </summary>
        private RoleType?     roleType;

        /// <summary>
        ///    список имен типов полей.
        /// </summary>
        public ArrayList FieldTypeNames     = new ArrayList();
        /// <summary>
        ///    список имен кодовых страниц.
        /// </summary>
        public ArrayList CodePageNames      = new ArrayList();

        #endregion

        #region методы & свойства

        /// <summary>
        ///    конструктор по-умолчанию
        /// </summary>
        public MaskParser()
        {
            // типы полей
            FieldTypeNames.Add(new NamesHolder((int)FieldTypes.FieldInteger, CultureStrings.TypeInteger));
            // Each entry pairs a FieldTypes number with a localized display name, added in enum
            // order so the list index is the value minus one (FieldString at index 1).
            FieldTypeNames.Add(new NamesHolder((int)FieldTypes.FieldString,  CultureStrings.TypeString));
            FieldTypeNames.Add(new NamesHolder((int)FieldTypes.FieldFloat,   CultureStrings.TypeFloat));
            FieldTypeNames.Add(new NamesHolder((int)FieldTypes.FieldBinary,  CultureStrings.TypeBinary));
            // кодовые страницы
            CodePageNames.Add(new NamesHolder(1251, "Win - 1251"));
            // Only these two code pages are offered by name, and AddBackDir always starts a new
            // back directory on 1251.
            CodePageNames.Add(new NamesHolder(866,  "DOS - 866"));
        }

        /// <summary>
        ///    вторичный конструктор.
        /// </summary>
        /// <param name="roleType"> роль, в которой происходит загрузка обновлений </param>
        public MaskParser(RoleType roleType)
            : this()
        {
            // The role turns on the fractional-part warning in ParseTableForRead and is passed on
            // by the log event-code properties.
            this.roleType     = roleType;
        }


        /// <summary>
        ///    наборы данных с масками.
        /// </summary>
        public MaskDataset Mask
        {
            get 
            { 
                // Returns the live dataset rather than a copy, so edits made through it are seen
                // by every method of this parser.
                return mask;
            }
            set 
            { 
                // Replacing the dataset does not reset the remembered file name, so a later Save()
                // writes the new mask over the file of the previous one.
                mask       = value;
            }
        }
        /// <summary>
        ///    список каталогов, которые надо опустить.
        /// </summary>
        public ArrayList IgnoredSalesDirs
        {
            // Yields the front directories marked Sales that no back directory marked Sales points
            // at, that is, exchange directories with no back-office counterpart.
            get
            {
                string strSel      = "Sales=true";
                ArrayList ret      = new ArrayList();
                DataRow[] foundDirs = mask.FrontDirs.Select(strSel);

                foreach (DataRow dirRow in foundDirs)
                {
                    string dirName  = (string)dirRow["FrontDirName"];
                    // Apostrophes are doubled so the name is a valid DataTable filter literal: a
                    // name A'B becomes FrontDirName='A''B'.
                    strSel          = string.Format("Sales=true and FrontDirName='{0}'", dirName.Replace("'", "''"));
                    DataRow[] found = mask.BackDirs.Select(strSel);

                    // No Sales back directory references this front one, so it is reported. The
                    // list is empty when every Sales front directory has a match or when there are
                    // none.
                    if (found.Length == 0)
                    {
                        ret.Add(dirName);
                    }
                }
                return ret;

            }
        }
        /// <summary>
        ///    получить список полей для справочника.
        /// </summary>
        /// <param name="dirName"> название справочника </param>
        /// <returns></returns>
        public ArrayList GetFrontDirFields(string dirName)
        {
            // Lookup is by the FrontDirs key; an unknown name raises MaskException rather than
            // returning an empty list.
            MaskDataset.FrontDirsRow dirRow  = mask.FrontDirs.FindByFrontDirName(dirName);

            if (dirRow == null)
            {
                string msg  = string.Format(CultureStrings.DirNotFound, dirName);
                throw new MaskException(msg);
            }

            ArrayList retVal = new ArrayList();

            // Names come in the child-row order of the directory, the same order
            // CreateEmptyDirForRead uses for its columns.
            foreach(MaskDataset.FrontFieldsRow rowIt in dirRow.GetFrontFieldsRows())
            {
                retVal.Add(rowIt.FieldName);
            }

            return retVal;
        }
        /// <summary>
        ///    признак того, что есть поле есть по умолчанию среди передаваемых данных,
        ///    либо нет.
        /// </summary>
        /// <param name="dirName"></param>
        /// <param name="fieldName"></param>
        public bool IsUseDefaultField(string dirName, string fieldName)
        {
            // Looks up the directory first; an unknown directory and an unknown field both throw,
            // so false always means the field exists without a default.
            MaskDataset.FrontDirsRow dirRow  = mask.FrontDirs.FindByFrontDirName(dirName);
            string msg                       = "";

            if (dirRow == null)
            {
                msg = string.Format(CultureStrings.DirNotFound, dirName);
                throw new MaskException(msg);
            }

            // ищем поле
            foreach(MaskDataset.FrontFieldsRow rowIt in dirRow.GetFrontFieldsRows())
            {
                if (rowIt.FieldName == fieldName)
                {
                    // Only the first field with a matching name decides, and a null UseDefault
                    // counts as false.
                    if (!rowIt.IsUseDefaultNull() && rowIt.UseDefault)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            // Reached only when no field of the directory has this name, which is reported as an
            // error instead of returning false.
            msg = string.Format(CultureStrings.FieldNotFound, fieldName, dirName);
            throw new MaskException(msg);
        }
        /// <summary>
        ///    загрузить маску из файла.
        /// </summary>
        /// <param name="fileName"></param>
        public void Open(string fileName)
        {
            // A null or empty name is ignored silently, and both the current mask and the
            // remembered file stay unchanged.
            if (fileName != null && fileName != "")
            {
                // Clearing first keeps ReadXml from merging the file into rows already in memory,
                // where it could clash on duplicate keys or mix two masks.
                mask.Clear();
                mask.ReadXml(fileName);
                this.fileName = fileName;
                // Marks the loaded rows Unchanged, so RowState afterwards reflects only edits made
                // through this parser or the Mask property.
                mask.AcceptChanges();
            }
        }
        /// <summary>
        ///    сохранить маску в файл.
        /// </summary>
        /// <param name="fileName"></param>
        public void Save(string fileName)
        {
            if (fileName != null && fileName != "")
            {
                // WriteXml writes the current rows. AcceptChanges then turns rows deleted by
                // DeleteBackDir or DeleteBackField into real removals and resets the rest to
                // Unchanged.
                mask.WriteXml(fileName);
                this.fileName = fileName;
                mask.AcceptChanges();
            }
        }
        /// <summary>
        ///    сохранить маску в файл.
        /// </summary>
        public void Save()
        {
            // Uses the name from the last Open or Save; before either call it is null, and the
            // overload writes nothing.
            Save(this.fileName);
        }
        /// <summary>    
        ///    добавляет каталог MarketPlus в маску.
        /// </summary>
        /// <param name="dirName"> название каталога MarketPlus </param>
        /// <param name="sales"> признак обмена данными </param>    
        public void AddBackDir(string dirName, bool sales)
        {
            // The row is created from the table so it carries the table's columns, and it is
            // filled before it is added.
            MaskDataset.BackDirsRow dirRow  = this.mask.BackDirs.NewBackDirsRow();

            dirRow.BackDirName              = dirName;
            dirRow.Description              = "";
            // New back directories start with code page 1251 and an empty description;
            // GetCodePages and GetCodePage later cast this number to DBConst.CodePages.
            dirRow.CodePage                 = 1251;
            dirRow.Sales                    = sales;

            // A name that already exists violates the BackDirs key, and the dataset throws a
            // ConstraintException; nothing here checks for it first.
            this.mask.BackDirs.AddBackDirsRow(dirRow);
        }
        /// <summary>
        ///    удаляет каталог MarketPlus из маски.
        /// </summary>
        /// <param name="dirName"> название каталога </param>
        public void DeleteBackDir(string dirName)
        {
            // An unknown name is ignored without error.
            MaskDataset.BackDirsRow dirRow  = this.mask.BackDirs.FindByBackDirName(dirName);

            if (dirRow != null)
            {
                // Delete only marks the row Deleted; it leaves the table at the next
                // AcceptChanges, which Save performs.
                dirRow.Delete();
            }
        }
        /// <summary>
        ///    удаляет поле из справочника MarketPlus из маски.
        /// </summary>
        /// <param name="fieldId"> идентификатор поля </param>
        public void DeleteBackField(int fieldId)
        {
            // An unknown id is ignored without error.
            MaskDataset.BackFieldsRow fieldRow = this.mask.BackFields.FindByBackFieldId(fieldId);

            if (fieldRow != null)
            {
                // As with directories, the row is only marked Deleted until the next
                // AcceptChanges.
                fieldRow.Delete();
            }
        }
        /// <summary>
        ///    добавляет новое поле в справочник MarketPlus в маску.
        /// </summary>
        /// <param name="dirName"> название справочника MarketPlus </param>
        public MaskDataset.BackFieldsRow NewBackField(string dirName)
        {
            MaskDataset.BackDirsRow dirRow  = this.mask.BackDirs.FindByBackDirName(dirName);
            MaskDataset.BackFieldsRow fieldRow;

            // The directory must exist so the new field has a valid parent; otherwise a warning is
            // logged and MaskException is thrown.
            if (dirRow == null)
            {
                string msg = string.Format(CultureStrings.DirNotFound, dirName);
                Log.Write(msg, Log.MessageType.Warning, this);
                throw new MaskException(msg);
            }

            // The row is detached and not added to BackFields here, so the caller fills it and
            // hands it to AddBackField. It starts as a string field with empty name, mask and
            // description.
            fieldRow                        = this.mask.BackFields.NewBackFieldsRow();
            fieldRow.BackDirName            = dirName;
            fieldRow.FieldType              = (int)MaskParser.FieldTypes.FieldString;
            fieldRow.Description            = "";
            fieldRow.FieldName              = "";
            fieldRow.Mask                   = "";

            return fieldRow;
        }
        /// <summary>
        ///    добавляет новое поле в справочник MarketPlus в маску.
        /// </summary>
        /// <param name="fieldRow"> строка поля справочника MarketPlus </param>
        public void AddBackField(MaskDataset.BackFieldsRow fieldRow)
        {
            MaskDataset.BackFieldsRow tmpFieldRow   = this.mask.BackFields.FindByBackFieldId(fieldRow.BackFieldId);

            // The row is added only when no row with its BackFieldId is in the table yet.
            if (tmpFieldRow == null)
            {
                this.mask.BackFields.AddBackFieldsRow(fieldRow);
            }
            else
            {
                tmpFieldRow = fieldRow;
            }

        }
        /// <summary>
        ///    устанавливает каталог источника данных для таблицы Front-office.
        /// </summary>
        /// <param name="frontDir"> название каталога в Front-office </param>
        /// <param name="backDir"> каталог в MarketPlus-е, который будет источником данных </param>
        public void SetFrontSourceDir(string frontDir, string backDir)
        {
            // An unknown front directory is ignored without error.
            MaskDataset.FrontDirsRow dirRow  = this.mask.FrontDirs.FindByFrontDirName(frontDir);

            if (dirRow == null)
            {
                return;
            }

            // Relinking to the same back directory returns early so the existing field mappings
            // survive; only a real change goes on to clear them.
            if (dirRow.IsBackDirNameNull() || dirRow.BackDirName != backDir)
            {
                dirRow.BackDirName    = backDir;
            }
            else
            {
                return;
            }

            // Every field of this front directory loses its BackFieldId, because those ids point
            // at fields of the previous back directory. CheckMask reports these fields until they
            // are remapped.
            foreach (MaskDataset.FrontFieldsRow fieldRow in this.mask.FrontFields)
            {
                if (fieldRow.FrontDirName == frontDir)
                {
                    fieldRow.SetBackFieldIdNull();
                }
            }
        }
        /// <summary>
        ///    устанавливает каталог источника данных для таблицы Back-office.
        /// </summary>
        /// <param name="backDir"> название каталога в Back-office </param>
        /// <param name="frontDir"> каталог в MarketPlus-е, который будет источником данных </param>
        public void SetBackSourceDir(string backDir, string frontDir)
        {
            // An unknown back directory is ignored without error.
            MaskDataset.BackDirsRow dirRow  = this.mask.BackDirs.FindByBackDirName(backDir);

            if (dirRow == null)
            {
                return;
            }

            // Setting the same front directory again returns early and keeps the field mappings.
            if (dirRow.IsFrontDirNameNull() || dirRow.FrontDirName != frontDir)
            {
                dirRow.FrontDirName    = frontDir;
            }
            else
            {
                return;
            }

            // Every field of this back directory loses its FrontFieldId, because those ids belong
            // to the previous front directory.
            foreach (MaskDataset.BackFieldsRow fieldRow in this.mask.BackFields)
            {
                if (fieldRow.BackDirName == backDir)
                {
                    fieldRow.SetFrontFieldIdNull();
                }
            }

        }
        /// <summary>    
        ///    устанавливает значения фиксированных данных для справочника.
        /// </summary>
        /// <param name="dirName"> название справочника </param>
        /// <param name="fixedValues"> статический набор данных для загрузки </param>
        public void SetFixedValues(string dirName, DataTable fixedValues)
        {
            // An unknown directory throws MaskException before anything is serialized.
            MaskDataset.FrontDirsRow dirRow  = this.mask.FrontDirs.FindByFrontDirName(dirName);

            if (dirRow == null)
            {
                string msg = string.Format(CultureStrings.DirNotFound, dirName);
                Log.Write(msg, Log.MessageType.Error, this);
                throw new MaskException(msg);
            }


            MemoryStream memStream               = new MemoryStream();
            BinaryFormatter binFormatter         = new BinaryFormatter();

            // The whole DataTable, schema and rows, is serialized with BinaryFormatter;
            // GetFixedValues reverses this with the same formatter.
            binFormatter.Serialize(memStream, fixedValues);

            // The bytes go into the FixedValues column of the directory row and stay in memory
            // until Save writes the mask.
            dirRow.FixedValues                   = memStream.GetBuffer();

        }
        /// <summary>    
        ///    проверяет корректность маски.
        /// </summary>
        /// <returns> список проблем </returns>
        public string CheckMask()
        {
            // Builds a plain-text report instead of throwing. Each of the two sections lists one
            // line per problem and ends with Ok. when it found none.
            StringBuilder checkResults                = new StringBuilder();
            bool problemsFound                        = false;

            checkResults.Append(Environment.NewLine + CultureStrings.MarketPlusDir);
            checkResults.Append(Environment.NewLine + "------------------------------------------");

            // front-office directories
            foreach (MaskDataset.FrontDirsRow dirRow in mask.FrontDirs)
            {
                // не обмен данными, фиксированный справочник или обновления накладных
                if (!dirRow.IsSalesNull() && dirRow.Sales || !dirRow.IsFixedNull() && dirRow.Fixed)
                {
                    // Sales and Fixed front directories are not read through a back link (fixed
                    // ones are served by GetFixedValues), so they are not checked.
                    continue;
                }

                // A checked directory without a back directory gets one message, and its fields
                // are not inspected.
                if (dirRow.IsBackDirNameNull())
                {
                    checkResults.Append(Environment.NewLine + 
                                        string.Format(CultureStrings.CheckMessage1, dirRow.FrontDirName));
                    problemsFound = true;
                }
                else
                {
                    // поля справочника
                    foreach (MaskDataset.FrontFieldsRow fieldRow in dirRow.GetFrontFieldsRows())
                    {
                        // сообщение об ошибке
                        string errMes = string.Format(CultureStrings.CheckMessage2, 
                                                      dirRow.FrontDirName, fieldRow.FieldName);

                        // A default-filled field is acceptable unless its default is empty and the
                        // field does not allow nulls; GetSQLForRead throws in that same case.
                        if (!fieldRow.IsUseDefaultNull() && fieldRow.UseDefault)
                        {
                            if (fieldRow.IsDefaultNull() && (fieldRow.IsNullableNull() || !fieldRow.Nullable))
                            {
                                checkResults.Append(Environment.NewLine + errMes + CultureStrings.EmptyValue);
                                problemsFound  = true;
                            }
                        }
                        else if (fieldRow.IsBackFieldIdNull())
                        {
                            // Without a default, the field needs a back field mapping, or the read
                            // select would have no source for it.
                            checkResults.Append(Environment.NewLine + errMes + CultureStrings.EmptyValue);
                            problemsFound      = true;
                        }
                        else if (fieldRow.BackFieldsRow.FieldType != fieldRow.FieldType)
                        {
                            // A mapped field must have exactly the same type code as its back
                            // field; no conversion is accepted here.
                            checkResults.Append(Environment.NewLine + errMes + CultureStrings.InvalidTypeReference);
                            problemsFound      = true;
                        }
                    }
                }
            }

            if (!problemsFound)
            {
                checkResults.Append(Environment.NewLine + "Ok.");
            }
            // The flag is reset so the back section prints its own Ok. regardless of problems in
            // the front section.
            problemsFound = false;

            checkResults.Append(Environment.NewLine);
            checkResults.Append(Environment.NewLine + CultureStrings.BackOfficeDir);
            checkResults.Append(Environment.NewLine + "------------------------------------------");
            // back-office directories
            foreach (MaskDataset.BackDirsRow dirRow in mask.BackDirs)
            {
                // обмен данными
                if (dirRow.IsSalesNull() || !dirRow.Sales)
                {
                    // Only Sales back directories are written from the front office, so only they
                    // are checked.
                    continue;
                }

                if (dirRow.IsFrontDirNameNull())
                {
                    // A Sales back directory must name its front source directory; otherwise its
                    // fields are skipped.
                    checkResults.Append(Environment.NewLine + 
                                        string.Format(CultureStrings.CheckMessage3, dirRow.BackDirName));
                    problemsFound = true;
                }
                else
                {
                    // поля справочника
                    foreach (MaskDataset.BackFieldsRow fieldRow in dirRow.GetBackFieldsRows())
                    {
                        // значение по умолчанию
                        if (!fieldRow.IsUseDefaultNull() && fieldRow.UseDefault)
                        {
                            // Default-filled fields need no front mapping and no type match, so
                            // they are skipped before any message is built.
                            continue;
                        }
                        // сообщение об ошибке
                        string errMes = string.Format(CultureStrings.CheckMessage2, 
                                                      dirRow.BackDirName, fieldRow.FieldName);

                        if (fieldRow.IsFrontFieldIdNull())
                        {
                            // A non-default back field without a front mapping would leave its
                            // column unfilled by ParseTableForWrite.
                            checkResults.Append(Environment.NewLine + errMes + CultureStrings.EmptyValue);
                            problemsFound = true;
                        }
                        else if (fieldRow.FieldType != fieldRow.FrontFieldsRow.FieldType)
                        {
                            // A mapped back field must have the same type code as its front field.
                            checkResults.Append(Environment.NewLine + errMes + CultureStrings.InvalidTypeReference);
                            problemsFound = true;
                        }
                    }  
                }
            }

            if (!problemsFound)
            {
                checkResults.Append(Environment.NewLine + "Ok.");
            }
            
            return checkResults.ToString();
        }
        /// <summary>
        ///    генерирует все sql запросы для данной маски.
        /// </summary>
        /// <returns> sql запросы </returns>
        public string GetSQLForAllTables()
        {
            // Builds a readable listing of every query the mask produces. Each block starts with a
            // directory name and ends with a dashed separator.
            StringBuilder retVal                  = new StringBuilder();

            // front-office
            foreach (MaskDataset.FrontDirsRow dirRow in mask.FrontDirs)
            {
                // Fixed directories are served from stored tables and Sales ones appear in the
                // back-office part below, so neither gets a read query here.
                if (IsContainFixedValues(dirRow.FrontDirName))
                {
                    continue;
                }
                // проверяем: не является ли справочник обновлением накладных
                if (!dirRow.IsSalesNull() && dirRow.Sales)
                {
                    continue;
                }

                retVal.Append(Environment.NewLine + dirRow.FrontDirName + ":  ");
                // Every read query gets the three update-number parameters with value 0, so
                // GetSQLForRead emits the full range condition; its rule that UpdateNumTo needs
                // UpdateNumFrom is always met here.
                QueryParamCollection queryParams      = new QueryParamCollection();
                queryParams.Add(new QueryParam(dirRow.FrontDirName, SyncConst.UpdateNumField,
                                            DBConst.UpdateNumKey, 0));
                queryParams.Add(new QueryParam(dirRow.FrontDirName, SyncConst.UpdateNumField,
                                            DBConst.UpdateNumFromKey, 0));
                queryParams.Add(new QueryParam(dirRow.FrontDirName, SyncConst.UpdateNumField,
                                            DBConst.UpdateNumToKey, 0));
        
                // Directories listed in PrcLevelDirs, SAreaDirs or SDeptDirs also get that filter
                // parameter. GetSQLForRead throws if more than one of the three is present, so a
                // directory is expected in at most one of these dictionaries.
                if (DBConst.PrcLevelDirs().ContainsKey(dirRow.FrontDirName))
                {
                    queryParams.Add(new QueryParam(dirRow.FrontDirName, SyncConst.UpdateNumField,
                                                   DBConst.PrcLevelIDKey, 0));
                }
                if (DBConst.SAreaDirs().ContainsKey(dirRow.FrontDirName))
                {
                    queryParams.Add(new QueryParam(dirRow.FrontDirName, SyncConst.UpdateNumField,
                                                   DBConst.SAreaIDKey, 0));
                }
                if (DBConst.SDeptDirs().ContainsKey(dirRow.FrontDirName))
                {
                    queryParams.Add(new QueryParam(dirRow.FrontDirName, SyncConst.UpdateNumField,
                                                   DBConst.SDeptIDKey, 0));
                }

                // The directory name travels as the query text, which GetSQLForRead reads as the
                // front directory name.
                PrepQuery queryForRead       = new PrepQuery(dirRow.FrontDirName, queryParams);

                // false asks for no cast and true asks for the update number as a parameter
                // instead of a literal.
                PrepQuery queryForReadResult = GetSQLForRead(queryForRead, false, true);
                string queryText             = queryForReadResult.QueryText;
                // The parameter prefix character is swapped for '@' only in this listing, so the
                // text reads like a conventional parameterised statement.
                retVal.Append(queryText.Replace(QueryParam.ParamsPref, '@'));
                retVal.Append(Environment.NewLine);
                retVal.Append("-------------------------------------------------");
                retVal.Append(Environment.NewLine);
            }

            // back-office
            foreach (MaskDataset.BackDirsRow dirRow in mask.BackDirs)
            {
                // Only Sales back directories have a write query.
                if (dirRow.IsSalesNull() || !dirRow.Sales)
                {
                    continue;
                }

                retVal.Append(Environment.NewLine + dirRow.BackDirName + ":  ");
                // GetSQLForWrite throws MaskException if a directory lacks its front link, so the
                // listing stops at the first such directory.
                retVal.Append(GetSQLForWrite(dirRow.BackDirName));
                retVal.Append(Environment.NewLine);
                retVal.Append("-------------------------------------------------");
                retVal.Append(Environment.NewLine);
            }

            return retVal.ToString();
        }
        /// <summary>
        ///    проверяет, содержатся ли в InFox фиксированные данные для данного справочника.
        /// </summary>
        /// <param name="dirName"> название справочника </param>
        /// <returns> результат </returns>
        public bool IsContainFixedValues(string dirName)
        {
            MaskDataset.FrontDirsRow dirRow  = this.mask.FrontDirs.FindByFrontDirName(dirName);

            if (dirRow == null)
            {
                string msg = string.Format(CultureStrings.DirNotFound, dirName);
                Log.Write(msg, Log.MessageType.Error, this);
                throw new MaskException(msg);
            }

            // Reads only the Fixed flag and treats null as false; it does not check whether any
            // FixedValues bytes are stored, and an unknown name throws.
            return ((!dirRow.IsFixedNull()) && dirRow.Fixed);

        }
        /// <summary>    
        ///    возвращает фиксированные данные для справочника.
        /// </summary>
        /// <param name="dirName"> название справочника </param>
        /// <param name="updateNum"> номер обновления </param>
        /// <returns> набор данных </returns>
        public DataTable GetFixedValues(string dirName, int updateNum)
        {
            MaskDataset.FrontDirsRow dirRow  = this.mask.FrontDirs.FindByFrontDirName(dirName);

            if (dirRow == null)
            {
                string msg = string.Format(CultureStrings.DirNotFound, dirName);
                Log.Write(msg, Log.MessageType.Error, this);
                throw new MaskException(msg);
            }

            if (dirRow.IsFixedValuesNull())
            {
                // With no stored table, the caller still gets an empty table shaped by the mask,
                // so a fixed directory never yields null.
                return this.CreateEmptyDirForRead(dirName);
            }

            MemoryStream memStream           = new MemoryStream(dirRow.FixedValues);
            BinaryFormatter binFormatter     = new BinaryFormatter();

            // The cast relies on the bytes having been written by SetFixedValues from a DataTable.
            DataTable dt                     = (DataTable)binFormatter.Deserialize(memStream);

            // устанавливаем номер обновления для каждого обновления
            foreach (DataRow row in dt.Rows)
            {
                // Every row is stamped with the requested update number, so the stored table must
                // contain the SyncConst.UpdateNumField column. The stored bytes are unchanged, so
                // each call starts again from the saved table.
                row[SyncConst.UpdateNumField] = updateNum;
            }

            return dt;
        }
        /// <summary>    
        ///    возвращает список источников сведений по справочникам для back-office.
        /// </summary>
        /// <returns></returns>
        public Hashtable GetDirsForWrite()
        {
            // каталоги back-office для обновлений
            Hashtable retVal           = new Hashtable();

            for (int i = 0; i < mask.BackDirs.Count; i++)
            {
                // пропустить не обновляемые каталоги
                if (mask.BackDirs[i].IsSalesNull() || !mask.BackDirs[i].Sales)
                {
                    // Non-Sales back directories, including those whose Sales is null, are left
                    // out.
                    continue;
                }

                // проверим, что каталог не пустой
                if (mask.BackDirs[i].IsFrontDirNameNull())
                {
                    // A Sales directory without a front source aborts the whole call rather than
                    // being skipped, so the result is either complete or not returned.
                    string msg = string.Format(CultureStrings.BackDirReferenceEmpty, 
                        mask.BackDirs[i].BackDirName);
                    Log.Write(msg, Log.MessageType.Error, this);
                    throw new MaskException(msg);
                }

                // Maps the back directory name to the linked front directory name, read through
                // the relation row. Keys are unique because BackDirName is the table key, so
                // Hashtable.Add cannot collide.
                retVal.Add(mask.BackDirs[i].BackDirName, mask.BackDirs[i].FrontDirsRow.FrontDirName);
            }

            return retVal;
        }
        /// <summary>    
        ///    возвращает список каталогов для чтения из back-office.
        /// </summary>
        /// <returns></returns>
        public ArrayList GetDirsForRead()
        {
            // каталоги front-office для обновлений
            ArrayList retVal                           = new ArrayList();

            for (int i = 0; i < mask.BackDirs.Count; i ++)
            {
                // пропустить обновляемые каталоги (они считываются по другому запросу)
                if (!mask.BackDirs[i].IsSalesNull() && mask.BackDirs[i].Sales)
                {
                    // Sales back directories are excluded here, since GetDirsForWrite and
                    // GetSQLForWrite handle them.
                    continue;
                }

                // Returns the names of non-Sales back directories, including those with a null
                // Sales flag, in table order.
                retVal.Add(mask.BackDirs[i].BackDirName);
            }

            return retVal;
        }
        /// <summary>    
        ///    возвращает словарь кодовых страниц для back-office таблиц.
        /// </summary>
        /// <returns></returns>
        public Hashtable GetCodePages()
        {
            Hashtable retVal = new Hashtable();

            foreach (MaskDataset.BackDirsRow dirRow in mask.BackDirs)
            {
                // Every back directory is included whatever its Sales flag, and the stored integer
                // is cast to DBConst.CodePages without checking that it is a defined member.
                retVal.Add(dirRow.BackDirName, (DBConst.CodePages)dirRow.CodePage);
            }

            return retVal;
        }
        /// <summary>
        ///    получить кодовую страницу для указанного в параметру каталога в back-office.
        /// </summary>
        /// <param name="dirName"> название каталога </param>
        /// <returns> кодовая страница </returns>
        public DBConst.CodePages GetCodePage(string dirName)
        {
            // front dir
            MaskDataset.FrontDirsRow frontDir  = this.mask.FrontDirs.FindByFrontDirName(dirName);

            if (frontDir == null)
            {
                string msg = string.Format(CultureStrings.DirNotFound, dirName);
                Log.Write(msg, Log.MessageType.Error, this);
                throw new MaskException(msg);
            }

            // A front directory without a back link has no code page to report and is treated as
            // an error.
            if (frontDir.IsBackDirNameNull())
            {
                string msg = string.Format(CultureStrings.MPDirReferenceEmpty, dirName);
                Log.Write(msg, Log.MessageType.Error, this);
                throw new MaskException(msg);
            }

            // The code page comes from the back directory that the front one links to, not from
            // the front row.
            return (DBConst.CodePages)frontDir.BackDirsRow.CodePage;
        }
        /// <summary>    
        ///    конвертирует данные из back-office в форму для front-office.
        /// </summary>
        /// <param name="backTable"> набор данных из Marlet+ </param>
        /// <param name="frontTableName"> название справочника в InFox </param>
        /// <returns></returns>
        public System.Data.DataTable ParseTableForRead(System.Data.DataTable backTable, string frontTableName)
        {
            // The result starts from the mask layout of the front directory, so its columns and
            // types follow the front fields.
            DataTable retVal                           = this.CreateEmptyDirForRead(frontTableName);

            ArrayList primaryKeys                      = new ArrayList(retVal.PrimaryKey);
            // The primary key is dropped so incoming rows with repeated or null key values can be
            // added without constraint errors; the key columns stay in the table.
            retVal.PrimaryKey                          = new DataColumn[0];

            // названия полей таблиц
            MaskDataset.FrontDirsRow dirRow  = this.mask.FrontDirs.FindByFrontDirName(frontTableName);

            if (dirRow == null)
            {
                string msg = string.Format(CultureStrings.DirNotFound, frontTableName);
                Log.Write(msg, Log.MessageType.Error, this);
                throw new MaskException(msg);
            }
            // This field order matches the column order CreateEmptyDirForRead produced, since both
            // come from GetFrontFieldsRows.
            MaskDataset.FrontFieldsRow[] frontFieldsArray = dirRow.GetFrontFieldsRows();

            // ключевые поля (их в коллекции одно или ни одного)
            ArrayList uniqueFields    = new ArrayList();

            // индексы полей для конвернтации
            int[,] fieldsIndices    = new int[frontFieldsArray.Length, 2];

            for (int i = 0; i < frontFieldsArray.Length; i ++)
            {
                // уникальное поле
                if (!frontFieldsArray[i].IsUniqueNull() && frontFieldsArray[i].Unique)
                {
                    uniqueFields.Add(frontFieldsArray[i].FieldName);
                }

                // Each front field gets two ordinals: [i,0] in the result and [i,1] in backTable.
                // Both are found by the front field name, so backTable must already use front
                // names, as the aliases from GetSQLForRead do.
                fieldsIndices[i, 0]   = retVal.Columns[frontFieldsArray[i].FieldName].Ordinal;
                // A missing column returns null here and the Ordinal access throws; backTable must
                // also contain the SyncConst.DelFlagField column, looked up just below.
                fieldsIndices[i, 1]   = backTable.Columns[frontFieldsArray[i].FieldName].Ordinal;
            }

            // флаг удаления
            int deleteFlagBackIndex   = backTable.Columns[SyncConst.DelFlagField].Ordinal;

            // устаналиваем типы полей
            foreach (DataRow dataRowIt in backTable.Rows)
            {
                // One result row is built per back row and added only after all its fields
                // convert, so a failure throws before retVal is returned.
                DataRow newRow               = retVal.NewRow();
                for (int i = 0; i < frontFieldsArray.Length; i++)
                {
                    try
                    {
                        // конвертация типов
                        if (retVal.Columns[fieldsIndices[i, 0]].DataType == backTable.Columns[fieldsIndices[i, 1]].DataType)
                        {
                            // With equal column types, the value is copied as is.
                            newRow[fieldsIndices[i, 0]] = dataRowIt[fieldsIndices[i, 1]];
                        }
                        else if (dataRowIt[fieldsIndices[i, 1]] is DBNull || frontFieldsArray[i].FieldType == (int)FieldTypes.FieldBinary)
                        {
                            // DBNull and binary values are copied without conversion.
                            newRow[fieldsIndices[i, 0]] = dataRowIt[fieldsIndices[i, 1]];
                        }
                        else
                        {
                            // формат
                            if (frontFieldsArray[i].FieldType == (int)FieldTypes.FieldString)
                            {
                                // A string target given a value of another type is treated as a
                                // format error and reported by the FormatException handler below.
                                throw new FormatException();
                            }
                            else if (frontFieldsArray[i].FieldType == (int)FieldTypes.FieldInteger)
                            {
                                // Convert.ToInt32 rounds to the nearest integer, with halves going
                                // to even, while the decimal keeps the fraction: 12.7 gives 13 and
                                // 12.7, and 2.5 gives 2 and 2.5. Text such as "12.7" throws
                                // FormatException instead.
                                int integerValue    = Convert.ToInt32(dataRowIt[fieldsIndices[i, 1]]);
                                decimal floatValue  = Convert.ToDecimal(dataRowIt[fieldsIndices[i, 1]]);

                                // The warning is logged only when a role was given; the stored
                                // value is the rounded integer either way.
                                if (roleType.HasValue && floatValue != (decimal)integerValue)
                                {
                                    string mes = string.Format(CultureStrings.FractPartLost, floatValue, frontTableName, newRow[fieldsIndices[i, 0]]);
                                    Log.Write(mes, Log.MessageType.Warning, MPLogInfoHolder.GetLogInfo(this.WrnCommon));
                                }

                                // The integer is stored even when the fraction was lost.
                                newRow[fieldsIndices[i, 0]]   = integerValue;
                            }
                            else if (frontFieldsArray[i].FieldType == (int)FieldTypes.FieldFloat)
                            {
                                    // Float fields are stored as decimal, matching the column type
                                    // that GetFieldType produces.
                                    newRow[fieldsIndices[i, 0]]    = Convert.ToDecimal(dataRowIt[fieldsIndices[i, 1]]);
                            }
                            else
                            {
                                // Unknown type codes stop the conversion. This MaskException is
                                // not one of the caught types, so it passes straight out.
                                string msg = string.Format(CultureStrings.FieldTypeInvalid, frontFieldsArray[i].FieldName, frontTableName);
                                Log.Write(msg, Log.MessageType.Error, this);
                                throw new MaskException(msg);
                            }
                        }
                    }
                    catch (OverflowException e)
                    {
                        // Overflow, format and null-argument errors are rewrapped as
                        // MaskException, carrying the field, the table, the raw source value and
                        // the original as inner exception. Other exceptions, such as
                        // InvalidCastException, pass through unwrapped.
                        string msg = string.Format(CultureStrings.ErrFieldConversion,
                                                   frontFieldsArray[i].FieldName, frontTableName, dataRowIt[fieldsIndices[i, 1]]);
                        Log.Write(msg, Log.MessageType.Error, this);
                        throw new MaskException(msg, e);
                    }
                    catch (FormatException e)
                    {
                        string msg = string.Format(CultureStrings.ErrFieldConversion,
                                                   frontFieldsArray[i].FieldName, frontTableName, dataRowIt[fieldsIndices[i, 1]]);
                        Log.Write(msg, Log.MessageType.Error, this);
                        throw new MaskException(msg, e);
                    }
                    catch (ArgumentNullException e)
                    {
                        string msg = string.Format(CultureStrings.ErrFieldConversion,
                                                   frontFieldsArray[i].FieldName, frontTableName, dataRowIt[fieldsIndices[i, 1]]);
                        Log.Write(msg, Log.MessageType.Error, this);
                        throw new MaskException(msg, e);
                    }
                }
                // The row joins the keyless result table, so duplicate keys from the back data are
                // kept.
                retVal.Rows.Add(newRow);
            }
            return retVal;
        }
        /// <summary>    
        ///    конвертирует данные из front-office в форму для back-office.
        /// </summary>
        /// <param name="frontTable"> набор данных из InFox </param>
        /// <param name="backTableName"> название справочника </param>
        /// <returns></returns>
        public System.Data.DataTable ParseTableForWrite(System.Data.DataTable frontTable, string backTableName)
        {
            // The back table is shaped first, using the front table to size string columns; its
            // lookup already throws for an unknown directory.
            DataTable retVal           = this.CreateEmptyDirForWrite(backTableName, frontTable);

            MaskDataset.BackDirsRow dirRow  = this.mask.BackDirs.FindByBackDirName(backTableName);

            if (dirRow == null)
            {
                string msg = string.Format(CultureStrings.DirNotFound, backTableName);
                Log.Write(msg, Log.MessageType.Error, this);
                throw new MaskException(msg);
            }

            // названия полей таблиц
            MaskDataset.BackFieldsRow[] backFieldsArray = dirRow.GetBackFieldsRows();

            // Each front row becomes one back row, and every back field of the directory is filled
            // either from its default or from its mapped front column.
            foreach (DataRow frontRowIt in frontTable.Rows)
            {   
                DataRow newRow         = retVal.NewRow();

                foreach (MaskDataset.BackFieldsRow backFieldsIt in backFieldsArray)
                {
                    if (!backFieldsIt.IsUseDefaultNull() && backFieldsIt.UseDefault)
                    {
                        if (backFieldsIt.IsDefaultNull())
                        {
                            // A default-filled field with no default value is written as DBNull.
                            newRow[backFieldsIt.FieldName] = DBNull.Value;
                        }
                        else if (backFieldsIt.FieldType == (int)FieldTypes.FieldString)
                        {
                            // String defaults are stored as their text.
                            newRow[backFieldsIt.FieldName] = backFieldsIt.Default;
                        }
                        else if (backFieldsIt.FieldType == (int)FieldTypes.FieldInteger)
                        {
                            // Int32.Parse and Decimal.Parse read the default text with the current
                            // culture, so a float default such as 1.5 parses only where the
                            // decimal separator is a point. Bad text throws FormatException, not
                            // MaskException.
                            newRow[backFieldsIt.FieldName] = Int32.Parse(backFieldsIt.Default);
                        }
                        else if (backFieldsIt.FieldType == (int)FieldTypes.FieldFloat)
                        {
                            // A binary field with a default matches none of these branches and
                            // keeps the DBNull a new row starts with.
                            newRow[backFieldsIt.FieldName] = Decimal.Parse(backFieldsIt.Default);
                        }
                    }
                    else
                    {
                        if (backFieldsIt.IsFrontFieldIdNull())
                        {
                            // A non-default field without a front mapping cannot be filled, and it
                            // aborts the whole conversion.
                            string msg = string.Format(CultureStrings.FieldEmpty, backFieldsIt.FieldName, backTableName);
                            Log.Write(msg, Log.MessageType.Error, this);
                            throw new MaskException(msg);
                        }
                        
                        // конвертация типов
                        if (backFieldsIt.FieldType != backFieldsIt.FrontFieldsRow.FieldType)
                        {
                            FieldTypes fieldToType     = (FieldTypes)backFieldsIt.FieldType;
                            FieldTypes fieldFromType   = (FieldTypes)backFieldsIt.FrontFieldsRow.FieldType;

                            // Of mismatched types, only an integer front field into a float back
                            // field is accepted, and the decimal column takes the integer value.
                            if (fieldToType == FieldTypes.FieldFloat && fieldFromType == FieldTypes.FieldInteger)
                            {
                                newRow[backFieldsIt.FieldName]  = frontRowIt[backFieldsIt.FrontFieldsRow.FieldName];
                            }
                            else
                            {
                                // Any other pairing, such as string into integer, throws
                                // MaskException naming the field and the offending value.
                                string msg = string.Format(CultureStrings.ErrFieldConversion, 
                                    backFieldsIt.FieldName, backTableName, 
                                    frontRowIt[backFieldsIt.FrontFieldsRow.FieldName]);
                                Log.Write(msg, Log.MessageType.Error, this);
                                throw new MaskException(msg);
                            }
                        }

                        // Values are read by the mapped front field's name, so frontTable must
                        // carry the front field names as columns.
                        newRow[backFieldsIt.FieldName]  = frontRowIt[backFieldsIt.FrontFieldsRow.FieldName];
                    }
                }

                retVal.Rows.Add(newRow);
            }

            return retVal;
        }
        /// <summary>
        ///     получить пустую таблицу для чтения данных из Front-office.
        /// </summary>
        /// <param name="dirName"> название справочника </param>
        /// <returns></returns>
        public DataTable CreateEmptyDirForRead(string dirName)
        {
            // The table is named after the directory exactly as passed.
            DataTable retVal                           = new DataTable(dirName);

            MaskDataset.FrontDirsRow dirRow  = this.mask.FrontDirs.FindByFrontDirName(dirName);

            // An unknown directory throws MaskException before any column is created.
            if (dirRow == null)
            {
                string msg = string.Format(CultureStrings.DirNotFound, dirName);
                Log.Write(msg, Log.MessageType.Error, this);
                throw new MaskException(msg);
            }

            ArrayList primaryKeyCollection  = new ArrayList();

            // конвертация данных по полям
            foreach (MaskDataset.FrontFieldsRow dirFieldsRow in dirRow.GetFrontFieldsRows())
            {
                // создание колонок
                DataColumn newCol = retVal.Columns.Add(dirFieldsRow.FieldName, GetFieldType((MaskParser.FieldTypes)dirFieldsRow.FieldType));
                
                // Nullable is read without an IsNullableNull check, so every front field row must
                // have it set or the typed accessor throws. A false value makes the column reject
                // DBNull.
                newCol.AllowDBNull = dirFieldsRow.Nullable;
                
                // ключевое поле
                if (!dirFieldsRow.IsPrimaryKeyNull() && dirFieldsRow.PrimaryKey)
                {
                    // Key columns are collected in field order, so a key may span several columns.
                    primaryKeyCollection.Add(newCol);
                }
            }

            if (primaryKeyCollection.Count > 0)
            {
                // With no key field, the table simply has no primary key.
                retVal.PrimaryKey              = (DataColumn[])primaryKeyCollection.ToArray(typeof(DataColumn));
            }

            return retVal;
        }
        /// <summary>
        ///     получить пустую таблицу для записи данных в Back-office.
        /// </summary>
        /// <param name="dirName"> название справочника </param>
        /// <param name="frontTableSchema"> структура таблицы в InFox </param>
        /// <returns></returns>
        public DataTable CreateEmptyDirForWrite(string dirName, DataTable frontTableSchema)
        {
            // The table is named after the back directory exactly as passed.
            DataTable retVal           = new DataTable(dirName);

            MaskDataset.BackDirsRow dirRow  = this.mask.BackDirs.FindByBackDirName(dirName);

            if (dirRow == null)
            {
                string msg = string.Format(CultureStrings.DirNotFound, dirName);
                Log.Write(msg, Log.MessageType.Error, this);
                throw new MaskException(msg);
            }

            ArrayList primaryKeyCollection  = new ArrayList();

            // конвертация данных по полям
            foreach (MaskDataset.BackFieldsRow dirFieldsRow in dirRow.GetBackFieldsRows())
            {
                // создание колонок
                DataColumn newCol = retVal.Columns.Add(dirFieldsRow.FieldName, GetFieldType((MaskParser.FieldTypes)dirFieldsRow.FieldType));
                // Only string columns get a length limit, and other types keep their defaults.
                if (dirFieldsRow.FieldType == (int)MaskParser.FieldTypes.FieldString)
                {
                    if (dirFieldsRow.IsFrontFieldIdNull())
                    {
                        // An unmapped string field gets a limit of 100 characters.
                        newCol.MaxLength  = 100;
                    }
                    else
                    {
                        // A mapped string field copies the front column's MaxLength, so a front
                        // column without a limit (-1) leaves the back column unlimited.
                        // frontTableSchema must contain the mapped front field by name, or the
                        // lookup returns null and throws.
                        newCol.MaxLength  = frontTableSchema.Columns[dirFieldsRow.FrontFieldsRow.FieldName].MaxLength;
                    }
                }

                // ключевое поле
                if (!dirFieldsRow.IsPrimaryKeyNull() && dirFieldsRow.PrimaryKey)
                {
                    // Back key columns are collected in field order, just as on the read side.
                    primaryKeyCollection.Add(newCol);
                }
            }

            if (primaryKeyCollection.Count > 0)
            {
                // The key is set only when at least one field is marked as a key.
                retVal.PrimaryKey              = (DataColumn[])primaryKeyCollection.ToArray(typeof(DataColumn));
            }

            return retVal;
        }
        /// <summary>    
        ///    возвращает sql запрос для чтения данных из Маркет+.
        /// </summary>
        /// <param name="prepQuery"> параметры запроса в допустимом формате </param>
        /// <param name="frontUpdateNumAsParameter"> признак преобразовывать ли номер обновления 
        /// во front-office в обычный параметр вместо числа </param>
        /// <returns> запрос </returns>
        public PrepQuery GetSQLForRead(PrepQuery prepQuery, bool useQueryTypeCast, bool frontUpdateNumAsParameter)
        {
            // Suffixes that turn the back update-number field name into the names of the lower and
            // upper range parameters; a field UPD gives UPD_FROM and UPD_TO.
            const string fromKeyDelim                 = "_FROM";
            const string toKeyDelim                   = "_TO";

            // список параметров запроса
            QueryParamCollection queryParams          = new QueryParamCollection();
            // полученный запрос
            string query                              = "";

            // получение имени справочника
            query                                     = prepQuery.QueryText;
            // The query text carries only the front directory name. It is upper-cased and trimmed,
            // and this form is used for the mask lookup, the DBConst dictionary lookups and error
            // messages.
            query                                     = query.ToUpper().Trim();

            // получение номера обновления            
            int updateNum                             = Convert.ToInt32(prepQuery.Parameters.GetValue(DBConst.UpdateNumKey));
            // номер обновления, с которого разрешается взять данные
            int updateNumFrom                         = DBConst.UpdateNumToIngnore;
            // номер обновления, с которого запрещается брать данные
            int updateNumTo                           = DBConst.UpdateNumToIngnore;

            // получить номер обновления
            if (prepQuery.Parameters.HasParameter(DBConst.UpdateNumFromKey))
            {
                // A missing UpdateNumFrom leaves the sentinel DBConst.UpdateNumToIngnore, which
                // later means no range condition at all.
                updateNumFrom                         = Convert.ToInt32(
                                                            prepQuery.Parameters.GetValue(DBConst.UpdateNumFromKey));
            }
            // получить номер обновления "не ранее т."
            if (prepQuery.Parameters.HasParameter(DBConst.UpdateNumToKey))
            {
                // An upper bound is accepted only together with a lower bound, and a lower bound
                // equal to the sentinel also counts as missing here.
                if (updateNumFrom == DBConst.UpdateNumToIngnore)
                {
                    string msg  = CultureStrings.ParamNotFound + DBConst.UpdateNumFromKey;
                    Log.Write(msg, Log.MessageType.Error, this);
                    throw new MaskException(msg);
                }
                updateNumTo                         = Convert.ToInt32(
                                                          prepQuery.Parameters.GetValue(DBConst.UpdateNumToKey));
            }

            int siteAreaID                             = 0;
            int prcLevelID                             = 0;
            int siteDeptID                             = 0;

            // At most one of the three row filters may be given. SAreaIDKey is read first,
            // PrcLevelIDKey is refused alongside it, and SDeptIDKey is refused alongside either,
            // each time with MaskException.
            bool selectBySiteAreaID                    = false;
            bool selectByPrcLevelID                    = false;
            bool selectBySiteDeptID                    = false;

            // These receive the back column name for the requested filter while the fields are
            // walked. An empty name after the loop means the directory has no such field, and that
            // filter is then left out.
            string prcLevelField                       = "";
            string sAreaField                          = "";
            string sDeptField                          = "";

            // получить код участника
            if (prepQuery.Parameters.HasParameter(DBConst.SAreaIDKey))
            {
                siteAreaID                             = Convert.ToInt32(
                                                            prepQuery.Parameters.GetValue(DBConst.SAreaIDKey));
                selectBySiteAreaID                     = true;
            }
            // получить код уровня цены
            if (prepQuery.Parameters.HasParameter(DBConst.PrcLevelIDKey))
            {
                if (selectBySiteAreaID)
                {
                    string msg                         = CultureStrings.SAreaParamInvalid;
                    Log.Write(msg, Log.MessageType.Error, this);
                    throw new MaskException(msg);
                }
                prcLevelID                             = Convert.ToInt32(
                                                            prepQuery.Parameters.GetValue(DBConst.PrcLevelIDKey));
                selectByPrcLevelID                     = true;
            }

            // получить код подразделения
            if (prepQuery.Parameters.HasParameter(DBConst.SDeptIDKey))
            {
                if (selectBySiteAreaID || selectByPrcLevelID)
                {
                    string msg                         = CultureStrings.SAreaParamInvalid;
                    Log.Write(msg, Log.MessageType.Error, this);
                    throw new MaskException(msg);
                }
                siteDeptID                             = Convert.ToInt32(prepQuery.Parameters.GetValue(DBConst.SDeptIDKey));
                selectBySiteDeptID                     = true;
            }

            // sql строки запроса
            StringBuilder queryColumns                = new StringBuilder("select ");  // имена полей после SELECT
            // Starts empty. The update-number range may set it inside the loop, and the filters
            // after the loop extend it, choosing WHERE or AND by whether it is still blank.
            string queryCond                          = "";    // условие WHERE

            // получение названий полей в back-office
            MaskDataset.FrontDirsRow dirRow           = this.mask.FrontDirs.FindByFrontDirName(query);
            if (dirRow == null)
            {
                string msg = string.Format(CultureStrings.DirNotFound, query);
                Log.Write(msg, Log.MessageType.Error, this);
                throw new MaskException(msg);
            }

            // Fixed directories have no back source and must be read through GetFixedValues
            // instead.
            if (!dirRow.IsFixedNull() && dirRow.Fixed)
            {
                string msg = string.Format(CultureStrings.DirHasFixedData, query);
                Log.Write(msg, Log.MessageType.Error, this);
                throw new MaskException(msg);
            }

            // Without a back directory there is no table to select from.
            if (dirRow.IsBackDirNameNull())
            {
                string msg = string.Format(CultureStrings.DirReferenceIsEmpty, query);
                Log.Write(msg, Log.MessageType.Error, this);
                throw new MaskException(msg);
            }

            foreach (MaskDataset.FrontFieldsRow fieldRow in dirRow.GetFrontFieldsRows())
            {
                // Every select item ends in a comma, and the last one is stripped after the loop.
                string fieldAlias             = String.Format(" as {0},", fieldRow.FieldName);

                //---------------------------------------------------
                // если это uf, то нужно использовать параметр,        иначе нужно использовать число!!!
                // иначе, если запрос по типам, то:
                // если это uf, то нужно использовать параметр,        иначе cast( as integer))
                if (fieldRow.FieldName == SyncConst.UpdateNumField)
                {
                    // With frontUpdateNumAsParameter, the update-number column is a parameter
                    // named after the field, optionally wrapped in cast(... as integer). Otherwise
                    // the number is written into the SQL as a literal, such as " 17 as" followed
                    // by the field name.
                    if (frontUpdateNumAsParameter)
                    {
                        string fieldName  = String.Format("{0}{1} as {1},", QueryParam.ParamsPref, 
                                                          fieldRow.FieldName);
                        if (useQueryTypeCast)
                        {
                            fieldName     = String.Format("cast({0}{1} as integer) as {1},", QueryParam.ParamsPref, 
                                                          fieldRow.FieldName);
                        }

                        queryColumns.Append(fieldName);
                        // The parameter holds the requested update number with DbType Int32,
                        // whatever the field's mask type.
                        QueryParam paramToAdd = new QueryParam(fieldRow.FieldName, DbType.Int32, 0, 0, 0, updateNum);
                        queryParams.Add(paramToAdd);
                    }
                    else
                    {
                        string fieldName  =     String.Format(" {0} as {1},", updateNum, fieldRow.FieldName);

                        queryColumns.Append(fieldName);
                    }
                    // условие выборки
                    if (updateNumFrom != DBConst.UpdateNumToIngnore)
                    {
                        // The range condition filters on the back field mapped to the
                        // update-number field, so that mapping is required once a lower bound is
                        // requested.
                        if (fieldRow.IsBackFieldIdNull())
                        {
                            string msg = string.Format(CultureStrings.FieldReferenceIsEmpty, fieldRow.FieldName, query);
                            Log.Write(msg, Log.MessageType.Error, this);
                            throw new MaskException(msg);
                        }

                        // за:
                        QueryParam updateNumFromParam   = new QueryParam(dirRow.BackDirName, 
                                                                        fieldRow.BackFieldsRow.FieldName, 
                                                                        fieldRow.BackFieldsRow.FieldName + fromKeyDelim, 
                                                                        updateNumFrom);
                        queryParams.Add(updateNumFromParam);

                        // Assigned rather than appended: this is the first condition, and it
                        // supplies the leading WHERE, using the parameter built from the back
                        // field name plus _FROM.
                        queryCond       = string.Format(" WHERE {0} > {1}{2}", updateNumFromParam.FieldName,
                                                        QueryParam.ParamsPref, updateNumFromParam.ParamName);
                        // по:
                        if (updateNumTo != DBConst.UpdateNumToIngnore)
                        {
                            // The upper bound is passed as updateNumTo + 1 with a strict
                            // less-than, so it is inclusive while the lower bound stays exclusive:
                            // from 5 to 8 selects the values 6, 7 and 8.
                            QueryParam updateNumToParam   = new QueryParam(dirRow.BackDirName, 
                                                                          fieldRow.BackFieldsRow.FieldName, 
                                                                          fieldRow.BackFieldsRow.FieldName + toKeyDelim, 
                                                                          updateNumTo + 1);
                            queryParams.Add(updateNumToParam);

                            queryCond        = queryCond + string.Format(" and {0} < {1}{2}", updateNumToParam.FieldName,
                                                        QueryParam.ParamsPref, updateNumToParam.ParamName);
                        }
                    }
                }
                else if (!fieldRow.IsUseDefaultNull() && fieldRow.UseDefault)
                {
                    if (fieldRow.IsDefaultNull())
                    {
                        // A default-filled field with no default value becomes a literal null
                        // column when Nullable is set. Otherwise MaskException is thrown, the same
                        // case CheckMask reports.
                        if (!fieldRow.IsNullableNull() && fieldRow.Nullable)
                        {
                            queryColumns.Append("null" + fieldAlias);
                        }
                        else
                        {
                            string msg = string.Format(CultureStrings.DefaulNullIsinvalid, fieldRow.FieldName, query);
                            Log.Write(msg, Log.MessageType.Error, this);
                            throw new MaskException(msg);
                        }
                    }
                    else if (fieldRow.FieldType == (int)FieldTypes.FieldString)
                    {
                        // String defaults are quoted with their apostrophes doubled, so the text
                        // it's becomes 'it''s'.
                        string defaultValue = fieldRow.Default.Replace("'", "''");
                        queryColumns.Append(
                            string.Format("'{0}'{1}", defaultValue, fieldAlias));
                    }
                    else if (fieldRow.FieldType == (int)FieldTypes.FieldInteger || 
                             fieldRow.FieldType == (int)FieldTypes.FieldFloat)
                    {
                        // Numeric defaults are inserted verbatim, so their text must already be
                        // valid SQL number syntax.
                        queryColumns.Append(
                            string.Format("{0}{1}", fieldRow.Default, fieldAlias));
                    }
                    else
                    {
                        // Binary or unknown type codes cannot be written as a literal default and
                        // abort the query.
                        string msg = string.Format(CultureStrings.DefaultFieldTypeConvertUnknown, fieldRow.Default, fieldRow.FieldType.ToString(), query, fieldRow.FieldName);
                        Log.Write(msg, Log.MessageType.Error, this);
                        throw new MaskException(msg);
                    }
                }
                else if (!fieldRow.IsBackFieldIdNull())
                {
                    // Mapped fields select the back column aliased to the front name, which is the
                    // name ParseTableForRead looks up.
                    queryColumns.Append(
                        string.Format("{0} as {1},", fieldRow.BackFieldsRow.FieldName, fieldRow.FieldName)
                        );

                    // Remembers the back column behind the PrcLevelDirs entry for this directory
                    // by comparing front field names case-insensitively; SAreaDirs and SDeptDirs
                    // follow the same pattern below.
                    if (selectByPrcLevelID
                        && DBConst.PrcLevelDirs().ContainsKey(query)
                        && String.Compare(fieldRow.FieldName, Convert.ToString(DBConst.PrcLevelDirs()[query]), true) == 0)
                    {
                        prcLevelField     = fieldRow.BackFieldsRow.FieldName;
                    }

                    if (selectBySiteAreaID
                        && DBConst.SAreaDirs().ContainsKey(query)
                        && String.Compare(fieldRow.FieldName, Convert.ToString(DBConst.SAreaDirs()[query]), true) == 0)
                    {
                        sAreaField        = fieldRow.BackFieldsRow.FieldName;
                    }

                    if (selectBySiteDeptID
                        && DBConst.SDeptDirs().ContainsKey(query)
                        && String.Compare(fieldRow.FieldName, Convert.ToString(DBConst.SDeptDirs()[query]), true) == 0)
                    {
                        sDeptField        = fieldRow.BackFieldsRow.FieldName;
                    }
                }
                else
                {
                    // A field that is neither the update number, nor default-filled, nor mapped
                    // has no source and aborts the query.
                    string msg = string.Format(CultureStrings.FieldEmpty, fieldRow.FieldName, query);
                    Log.Write(msg, Log.MessageType.Error, this);
                    throw new MaskException(msg);
                }
            }

            // Drops the trailing comma of the last select item before the from clause is added.
            queryColumns.Remove(queryColumns.Length - 1, 1);
            // The source table is the linked back directory name as stored in the mask.
            queryColumns.Append(string.Format(" from {0}", dirRow.BackDirName));

            if (selectByPrcLevelID && prcLevelField.Length > 0)
            {
                // Each filter is an equality on the back column, with the parameter named after
                // that column.
                QueryParam prcParam         = new QueryParam(dirRow.BackDirName, prcLevelField, 
                                                             prcLevelField, prcLevelID);
                queryParams.Add(prcParam);

                // With no range condition this filter opens the WHERE; otherwise it is joined with
                // AND.
                if (queryCond.Trim().Length == 0)
                {
                    queryCond               = string.Format(" WHERE {0}={1}{2}",
                                                            prcParam.FieldName, QueryParam.ParamsPref, 
                                                            prcParam.ParamName);
                }
                else
                {
                    queryCond              += string.Format(" AND {0}={1}{2}",
                                                            prcParam.FieldName, QueryParam.ParamsPref, 
                                                            prcParam.ParamName);
                }
            }
            if (selectBySiteAreaID && sAreaField.Length > 0)
            {
                // Same pattern as the PrcLevel filter, for the site-area column.
                QueryParam sAreaParam       = new QueryParam(dirRow.BackDirName, sAreaField, 
                                                             sAreaField, siteAreaID);
                queryParams.Add(sAreaParam);

                if (queryCond.Trim().Length == 0)
                {
                    queryCond               = string.Format(" WHERE {0}={1}{2}",
                        sAreaParam.FieldName, QueryParam.ParamsPref, 
                        sAreaParam.ParamName);
                }
                else
                {
                    queryCond              += string.Format(" AND {0}={1}{2}",
                        sAreaParam.FieldName, QueryParam.ParamsPref, 
                        sAreaParam.ParamName);
                }                    
            }
            if (selectBySiteDeptID && sDeptField.Length > 0)
            {
                // Same pattern again, for the SDept column.
                QueryParam sDeptParam       = new QueryParam(dirRow.BackDirName, sDeptField, 
                                                             sDeptField, siteDeptID);
                queryParams.Add(sDeptParam);

                if (queryCond.Trim().Length == 0)
                {
                    queryCond               = string.Format(" WHERE {0}={1}{2}",
                        sDeptParam.FieldName, QueryParam.ParamsPref, 
                        sDeptParam.ParamName);
                }
                else
                {
                    queryCond              += string.Format(" AND {0}={1}{2}",
                        sDeptParam.FieldName, QueryParam.ParamsPref, 
                        sDeptParam.ParamName);
                }                    
            }

            // The returned PrepQuery pairs the SQL text with every parameter it references, in the
            // order they were added.
            return new PrepQuery(queryColumns.ToString() + queryCond, queryParams);
        }
        /// <summary>    
        ///    возвращает sql запрос для записи данных в Маркет+.
        /// </summary>
        /// <param name="dirName"> название каталога </param>
        /// <returns></returns>
        public string GetSQLForWrite(string dirName)
        {
            // sql строка запроса
            StringBuilder    retVal = new StringBuilder("select ");  

            MaskDataset.BackDirsRow    dirRow = this.mask.BackDirs.FindByBackDirName(dirName);
            // An unknown back directory throws MaskException before any SQL is built.
            if (dirRow == null)
            {
                string msg = string.Format(CultureStrings.DirNotFound, dirName);
                Log.Write(msg, Log.MessageType.Error, this);
                throw new MaskException(msg);
            }

            // A back directory without a front source has no table to select from.
            if (dirRow.IsFrontDirNameNull())
            {
                string msg = string.Format(CultureStrings.DirReferenceIsEmpty, dirName);
                Log.Write(msg, Log.MessageType.Error, this);
                throw new MaskException(msg);
            }

            // получение полей
            MaskDataset.BackFieldsRow[] backFieldsArray    = dirRow.GetBackFieldsRows();
            for (int i = 0; i < backFieldsArray.Length; i++)
            {
                // Select items read from the front directory, each aliased to the back field name,
                // so the result columns match the back table by name.
                string fieldAlias     = String.Format(" as {0},", backFieldsArray[i].FieldName);

                if (!backFieldsArray[i].IsUseDefaultNull() && backFieldsArray[i].UseDefault)
                {
                    // Default-filled fields become literals: null when no default is set, and a
                    // quoted string with doubled apostrophes for string fields.
                    if (backFieldsArray[i].IsDefaultNull())
                    {
                        retVal.Append(
                            String.Format("null{0}", fieldAlias)
                            );
                    }
                    else if (backFieldsArray[i].FieldType == (int)FieldTypes.FieldString)
                    {
                        retVal.Append(
                            String.Format("'{0}'{1}", backFieldsArray[i].Default.Replace("'", "''"), fieldAlias)
                            );
                    }
                    else
                    {
                        // Every other type with a default, binary included, inserts the raw
                        // default text.
                        retVal.Append(
                            String.Format("{0}{1}", backFieldsArray[i].Default, fieldAlias)
                            );
                    }

                }
                else if (!backFieldsArray[i].IsFrontFieldIdNull())
                {
                    // Mapped fields read the front column by its name.
                    retVal.Append(
                        String.Format("{0}{1}", backFieldsArray[i].FrontFieldsRow.FieldName, fieldAlias)
                        );
                }
                else
                {
                    // A field with neither a default nor a mapping aborts the query.
                    string msg = string.Format(CultureStrings.FieldEmpty, backFieldsArray[i].FieldName, dirName);
                    Log.Write(msg, Log.MessageType.Error, this);
                    throw new MaskException(msg);
                }

            }

            // Drops the trailing comma, then selects from the linked front directory.
            retVal.Remove(retVal.Length - 1, 1);
            retVal.Append(string.Format(" from {0}", dirRow.FrontDirName));

            return retVal.ToString();
        }
        /// <summary>
        ///    преобразовать таблицу DataPumpDirs для front в данные для back.
        /// </summary>
        /// <param name="backDataPumpDirs"> таблица DataPumpDirs в back </param>
        /// <returns> посчитанные числа обновлений </returns>
        public DataTable ParseDataPumpDirs(DataTable backDataPumpDirs)
        {
            // устанавливаем ключ
            backDataPumpDirs.PrimaryKey    = new DataColumn[] {backDataPumpDirs.Columns[SyncConst.DataPump.DirName]};

            // создаем таблицу для записи в front
            DataTable retVal               = new DataTable(SyncConst.DataPumpDirs.TableName);
            // The caller's table has just been keyed on its directory-name column so Rows.Find
            // works; this changes the argument and throws if its names are not unique. The result
            // holds one record count per front directory.
            retVal.Columns.Add(SyncConst.DataPump.DirName, typeof(string));
            retVal.Columns.Add(SyncConst.DataPump.RecordNum, typeof(int));
            // The result is keyed by front directory name, and these names are already unique as
            // the FrontDirs key.
            retVal.PrimaryKey              = new DataColumn[] {retVal.Columns[SyncConst.DataPump.DirName]};

            // цикл по именам каталогов в маске для front
            foreach (MaskDataset.FrontDirsRow frontDirIt in mask.FrontDirs)
            {
                // фиксированные справочники и справочники, предназначенные для обмена данными, не рассматриваются
                if (!frontDirIt.IsSalesNull() && frontDirIt.Sales || 
                    !frontDirIt.IsFixedNull() && frontDirIt.Fixed)
                {
                    // Fixed and Sales front directories are left out, the same ones CheckMask
                    // skips.
                    continue;
                }

                // создаем новую запись для front
                DataRow frontRow           = retVal.NewRow();

                // выставляем название справочника
                frontRow[SyncConst.DataPump.DirName]       = frontDirIt.FrontDirName;
                // если задано название в маске MarketPlus
                if (frontDirIt.IsBackDirNameNull())
                {
                    // Every remaining front directory must link to a back directory; one without a
                    // link aborts the whole conversion.
                    string msg = string.Format(CultureStrings.MPDirReferenceEmpty, frontDirIt.FrontDirName);
                    Log.Write(msg, Log.MessageType.Error, this);
                    throw new MaskException(msg);
                }
                // The name is taken through the relation row, that is, from the linked BackDirs
                // row.
                string backDirName                         = frontDirIt.BackDirsRow.BackDirName;

                // конвертируем
                DataRow backMatch                          = backDataPumpDirs.Rows.Find(backDirName);
                // The back table must describe every linked back directory. If two front
                // directories share one back directory, both receive its count.
                if (backMatch == null)
                {
                    string msg = string.Format(CultureStrings.DirDescriptionEmpty, SyncConst.DataPump.TableName,
                        backDirName);
                    Log.Write(msg, Log.MessageType.Error, this);
                    throw new MaskException(msg);
                }

                // Convert.ToInt32 of a DBNull count throws InvalidCastException.
                frontRow[SyncConst.DataPump.RecordNum]     = Convert.ToInt32(
                                                                 backMatch[SyncConst.DataPump.RecordNum]);
                retVal.Rows.Add(frontRow);
            }

            return retVal;
        }
        /// <summary>    
        ///    по названию справочника для записи определяет нужное название справочника
        ///    в back.
        /// </summary>
        /// <param name="frontDirName">название справочника для записи</param>
        /// <returns></returns>
        public string GetDirNameForDataPumpDirs(string frontDirName)
        {
            MaskDataset.FrontDirsRow    dirRow = this.mask.FrontDirs.FindByFrontDirName(frontDirName);
            if (dirRow == null)
            {
                // An unknown front directory is an error, unlike a fixed one.
                string msg = string.Format(CultureStrings.DirNotFound, frontDirName);
                Log.Write(msg, Log.MessageType.Error, this);
                throw new MaskException(msg);
            }

            // фиксированный справочник
            if (!dirRow.IsFixedNull() && dirRow.Fixed)
            {
                // Fixed directories have no back counterpart, so an empty string is returned
                // instead of throwing.
                return "";
            }

            if (dirRow.IsBackDirNameNull())
            {
                // A non-fixed directory without a back link is an error.
                string msg = string.Format(CultureStrings.DirIsEmpty, frontDirName);
                Log.Write(msg, Log.MessageType.Error, this);
                throw new MaskException(msg);
            }

            // The name is read through the relation to the linked back directory row.
            return dirRow.BackDirsRow.BackDirName;
        }

        /// <summary>
        ///    конвертировать строку магазина в строку удаления.
        /// </summary>
        /// <param name="newRow">конверт. строка</param>
        /// <param name="primaryKey">список ключевых полей</param>
        /// <param name="unique">список функц. уникальных полей</param>
        private void AddDeleteRow(DataRow newRow, ArrayList primaryKey, ArrayList unique)
        {
            foreach (DataColumn col in newRow.Table.Columns)
            {
                // Fills every column except the update-number and delete-flag columns, which keep
                // the values already in the row.
                if (col.ColumnName == SyncConst.UpdateNumField || col.ColumnName == SyncConst.DelFlagField)
                {
                    continue;
                }

                // недопустимо выставлять значение в ключевом поле по умолчанию
                if (!primaryKey.Contains(col) || newRow[col] is DBNull)
                {
                    // string
                    if (col.DataType == typeof(string))
                    {
                        // уникальное поле
                        if (unique.Contains(col.ColumnName))
                        {
                            // A unique string column copies the first key column's value as text,
                            // so key 42 gives "42". This needs primaryKey to hold at least one
                            // DataColumn, while unique holds column names.
                            newRow[col]   = Convert.ToString(newRow[(DataColumn)primaryKey[0]]);
                        }
                        else
                        {
                            // Other string columns get the text 0.
                            newRow[col]   = "0";
                        }
                    }
                    else
                    {
                        // числовое функционально-уникальное поле
                        if (unique.Contains(col.ColumnName))
                        {
                            // Convert.ToInt32 needs a numeric key or numeric text; a key such as
                            // A1 throws FormatException.
                            newRow[col]   = Convert.ToInt32(newRow[(DataColumn)primaryKey[0]]);
                        }
                        else
                        {
                            // Other non-string columns get 0.
                            newRow[col]   = 0;
                        }
                    }
                }
            }
        }

        /// <summary>    
        ///    по типу поля возвращает тип данных для DataColumn.
        /// </summary>
        /// <param name="type"> тип поля </param>
        /// <returns></returns>
        private Type GetFieldType(FieldTypes type)
        {
            // Maps mask type codes to DataColumn types. Float uses decimal rather than double, and
            // any unknown code falls back to string.
            switch (type)
            {
                case FieldTypes.FieldFloat:
                    return typeof(decimal);
                case FieldTypes.FieldInteger:
                    return typeof(int);
                case FieldTypes.FieldString:
                    return typeof(string);
                case FieldTypes.FieldBinary:
                    return typeof(byte[]);
                default:
                    return typeof(string);
            }
        }

        /// <summary>
        ///    обновить маску из другой маски.
        /// </summary>
        /// <param name="source"> маска, из которой берются данные </param>
        /// <param name="target"> маска, которая будет обновлена в результате </param>
        public static string[] UpdateMask(MaskDataset source, MaskDataset target)
        {
            // The log lists only additions and removals of directories, fields and fixed data.
            // Refreshing an existing field's type or flags adds no line, so IsMaskEquals treats
            // such masks as equal.
            ArrayList log  = new ArrayList();
            // Only front directories and front fields are merged; back directories, back fields
            // and links in target are left as they are.
            foreach (MaskDataset.FrontDirsRow frontDirRowIt in source.FrontDirs)
            {
                MaskDataset.FrontDirsRow targetDirRow = target.FrontDirs.FindByFrontDirName(frontDirRowIt.FrontDirName);

                // добавляем новый справочник
                if (targetDirRow == null)
                {
                    log.Add(String.Format("{0} {1}", CultureStrings.DirAdded, frontDirRowIt.FrontDirName));
                    // New directories copy the name, the description and the Sales and Fixed
                    // flags, while BackDirName and FixedValues stay null in target.
                    targetDirRow = target.FrontDirs.NewFrontDirsRow();
                    targetDirRow.FrontDirName = frontDirRowIt.FrontDirName;
                    if (!frontDirRowIt.IsDescriptionNull())
                    {
                        targetDirRow.Description = frontDirRowIt.Description;
                    }
                    targetDirRow.Sales        = frontDirRowIt.Sales;
                    targetDirRow.Fixed        = frontDirRowIt.Fixed;
                    target.FrontDirs.AddFrontDirsRow(targetDirRow);
                }

                if (!frontDirRowIt.IsDescriptionNull())
                {
                    targetDirRow.Description  = frontDirRowIt.Description;
                }
                // For directories that already existed, only Description and Sales are refreshed,
                // and target keeps its Fixed flag.
                targetDirRow.Sales        = frontDirRowIt.Sales;

                // добавляем новые поля
                foreach (MaskDataset.FrontFieldsRow frontFieldRowIt in frontDirRowIt.GetFrontFieldsRows())
                {
                    bool fieldFound           = false;
                    // Matching is by exact, case-sensitive field name within the directory. A
                    // match copies the type, nullability, key and unique flags onto the target
                    // field.
                    foreach (MaskDataset.FrontFieldsRow targetFieldRowIt in targetDirRow.GetFrontFieldsRows())
                    {
                        if (targetFieldRowIt.FieldName == frontFieldRowIt.FieldName)
                        {
                            if (!frontFieldRowIt.IsDescriptionNull()) 
                                targetFieldRowIt.Description  = frontFieldRowIt.Description;
                            targetFieldRowIt.FieldType        = frontFieldRowIt.FieldType;
                            targetFieldRowIt.Nullable         = frontFieldRowIt.Nullable;
                            targetFieldRowIt.PrimaryKey       = frontFieldRowIt.PrimaryKey;
                            targetFieldRowIt.Unique           = frontFieldRowIt.Unique;

                            fieldFound        = true;
                        }
                    }

                    // добавляем новое поле!!
                    if (!fieldFound)
                    {
                        log.Add(String.Format("{0} {1}({2} {3})", 
                            CultureStrings.FieldAdded, frontFieldRowIt.FieldName, "справочник", frontFieldRowIt.FrontDirName));
                        // A new field gets no BackFieldId, UseDefault or Default, so it stays
                        // unmapped in target until edited.
                        MaskDataset.FrontFieldsRow newFrontFieldRow    = target.FrontFields.NewFrontFieldsRow();
                        newFrontFieldRow.FrontDirName = frontFieldRowIt.FrontDirName;
                        newFrontFieldRow.FieldName    = frontFieldRowIt.FieldName;
                        if (!frontFieldRowIt.IsDescriptionNull()) 
                            newFrontFieldRow.Description  = frontFieldRowIt.Description;
                        newFrontFieldRow.FieldType    = frontFieldRowIt.FieldType;

                        newFrontFieldRow.Nullable     = frontFieldRowIt.Nullable;
                        newFrontFieldRow.PrimaryKey   = frontFieldRowIt.PrimaryKey;
                        newFrontFieldRow.Unique       = frontFieldRowIt.Unique;

                        // удаляем фиксированные данные!!
                        if (!targetDirRow.IsFixedValuesNull())
                        {
                            log.Add(String.Format("{0} {1}", CultureStrings.FixedDataDeleted, 
                                targetDirRow.FrontDirName));
                            // Fixed data stored for the directory was serialized with the old
                            // column set, so adding a field discards it and logs the removal.
                            targetDirRow.SetFixedValuesNull();
                        }

                        target.FrontFields.AddFrontFieldsRow(newFrontFieldRow);
                    }
                }
            }

            // находим справочники и поля, которые необходимо удалить
            ArrayList dirsForDelete    = new ArrayList();
            // Directories to remove are collected here and removed after the loop, since removing
            // rows from FrontDirs while enumerating it would break the enumeration.
            foreach (MaskDataset.FrontDirsRow targetDirRowIt in target.FrontDirs)
            {
                MaskDataset.FrontDirsRow sourceDirRow = source.FrontDirs.FindByFrontDirName(
                    targetDirRowIt.FrontDirName);

                // удаляем целиком справочник
                if (sourceDirRow == null)
                {
                    dirsForDelete.Add(targetDirRowIt);
                }
                // ищем поля, которые необходимо удалить
                else
                {
                    // Fields can be removed inside this loop because GetFrontFieldsRows returns an
                    // array snapshot.
                    foreach (MaskDataset.FrontFieldsRow targetFieldRowIt in 
                                 targetDirRowIt.GetFrontFieldsRows())
                    {
                        bool fieldFound           = false;
                        foreach (MaskDataset.FrontFieldsRow sourceFieldRowIt in 
                                     sourceDirRow.GetFrontFieldsRows())
                        {
                            if (targetFieldRowIt.FieldName == sourceFieldRowIt.FieldName)
                            {
                                fieldFound        = true;
                            }
                        }

                        // удаляем поле
                        if (!fieldFound)
                        {
                            log.Add(String.Format("{0} {1}({2} {3})", 
                                CultureStrings.FieldDeleted, targetFieldRowIt.FieldName, CultureStrings.Dir, 
                                targetFieldRowIt.FrontDirName));
                            // RemoveFrontFieldsRow takes the row out at once rather than marking
                            // it Deleted, so WriteXml no longer sees it.
                            target.FrontFields.RemoveFrontFieldsRow(targetFieldRowIt);

                            // удаляем фиксированные данные!!
                            if (!targetDirRowIt.IsFixedValuesNull())
                            {
                                log.Add(String.Format("{0} {1}", CultureStrings.FixedDataDeleted, 
                                    targetDirRowIt.FrontDirName));
                                // Removing a field also changes the layout of any stored fixed
                                // table, so that table is discarded as well.
                                targetDirRowIt.SetFixedValuesNull();
                            }
                        }
                    }
                }
            }

            // удаляем справочники
            foreach (MaskDataset.FrontDirsRow frontDirRowIt in dirsForDelete)
            {
                log.Add(String.Format("{0} {1}", CultureStrings.DirDeleted, frontDirRowIt.FrontDirName));
                // The directory row is removed at once, not just marked Deleted.
                target.FrontDirs.RemoveFrontDirsRow(frontDirRowIt);
            }

            // The log is returned in the order the changes were made: additions first, then field
            // removals, then directory removals.
            return (string[])log.ToArray(typeof(string));
        }

        /// <summary>
        ///    обновить маску из другой маски.
        /// </summary>
        /// <param name="source"> маска, из которой берутся данные </param>
        /// <param name="targetFileName"> имя файла, который будет обновлен </param>
        public static string[] UpdateMask(MaskDataset source, string targetFileName)
        {
            MaskDataset targ = new MaskDataset();
            // The target is read into a fresh dataset, so nothing already in memory is merged with
            // it.
            targ.ReadXml(targetFileName);

            string[] retVal  = UpdateMask(source, targ);

            // The file is written back even when the log is empty, so it is always overwritten
            // with the merged content.
            targ.WriteXml(targetFileName);

            return retVal;
        }

        /// <summary>
        ///    проверить соответствие масок.
        /// </summary>
        /// <param name="source">основная маска</param>
        /// <param name="targetFileName">файл сравниваемой маски</param>
        public static bool IsMaskEquals(MaskDataset source, string targetFileName)
        {
            MaskDataset targ = new MaskDataset();
            targ.ReadXml(targetFileName);
            // The merge runs on an in-memory copy that is then discarded, so the file is
            // unchanged; equal means the merge found nothing to add or remove.
            return (UpdateMask(source, targ).Length == 0);
            
        }
        /// <summary>
        ///    проверить соответствие масок.
        /// </summary>
        /// <param name="source">основная маска</param>
        /// <param name="target">сравниваемая маска</param>
        public static bool IsMaskEquals(MaskDataset source, MaskDataset target)
        {
            // Unlike the file overload, this merges source into target in place, so a false result
            // leaves target already updated.
            return (UpdateMask(source, target).Length == 0);
            
        }

        /// <summary> код события ошибки </summary>
        private int ErrCommon
        {
            // Casting the nullable role throws InvalidOperationException when the parser was built
            // without a role.
            get { return LogEventCodes.ErrCommon((RoleType)roleType); }
        }
        /// <summary> код события предупреждения </summary>
        private int WrnCommon
        {
            // ParseTableForRead reads this only after checking roleType.HasValue.
            get { return LogEventCodes.WrnCommon((RoleType)roleType); }
        }
        /// <summary> код события сообщения </summary>
        private int MsgCommon
        {
            // Same cast as the other two event codes, with the same requirement that a role was
            // given.
            get { return LogEventCodes.MsgCommon((RoleType)roleType); }
        }

        #endregion
    }
}
