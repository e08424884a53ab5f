/*
 * Drives a Digi label scale through a TDigiSMClass object from the DigiSM library over TCP,
 * turning rows of two tables into scale records. Open creates that object, gives it the address
 * and connects, and the directory operations check IsOpened before they do anything. WriteDir
 * picks a handler from the row's table name. SCALEETXT rows become ingredient records, and
 * SCALEART rows become PLU records with price, a weighed flag, a 13-digit EAN, shelf life, rounded
 * tare, name lines and a link to an ingredient record. The four settings in Parameters are shared
 * state read while PLU records are built, so they must be set before articles are written.
 */
using System;
using System.Collections.Generic;
using System.Text;
using QuaneRen.Globals.Units;
using QuaneRen.Globals;
using DigiSM;
using QuaneRen.Devices;
using System.Collections;

namespace QuaneRen.Devices.Scales.Digi
{
    public class DigiScale : ILabelPrintScale
    {

        /// <summary>
        /// Keys that identify each setting in the Parameter arrays; numbering starts at 1, so
        /// Precision is 1 and LabelNumber is 4.
        /// </summary>
        enum ParametersKey
        {
            Precision = 1,
            BarCodePrefix,
            BarCodeArtCodeLength,
            LabelNumber
        }

        /// <summary>
        /// Table numbers passed to the DigiSM delete calls: 58 holds the records written from
        /// SCALEETXT rows and 37 those written from SCALEART rows.
        /// </summary>
        const int IngredientTable = 58;
        const int PluTable = 37;

        /// <summary>
        /// Current settings; the initial values match GetDefaultParameters and change only through
        /// the Parameters setter.
        /// </summary>
        int precision = 2;
        String barCodePrefix = "22";
        int barCodeArtCodeLength = 5;
        int labelNumber = 17;

        /// <summary>
        /// A new instance is created on each Open; isOpen turns true only after connecting
        /// succeeds.
        /// </summary>
        TDigiSMClass scale;
        bool isOpen = false;

        public event ScaleMessageEventHandler ScaleMessage;

        protected void OnScaleMessage(string message)
        {
            if (ScaleMessage != null)
                ScaleMessage(this, new ScaleMessageArgs(message));
        }        

        /// <summary>
        /// Only TCP is accepted; the array returned carries the current setting values, not the
        /// defaults.
        /// </summary>
        public Parameter[] GetParameters(PortType portType)
        {
            switch (portType)
            {
                case PortType.Tcp:
                    return Parameters;
                default:
                    throw new ScaleException(CultureStrings.PortTypeCorrupt);
            }

        }

        public Parameter[] GetDefaultParameters(PortType portType)
        {
            // The list is built before the port type is checked, so a non-TCP port still throws
            // and nothing is returned.
            List<Parameter> ret = new List<Parameter>();
            ret.Add(new Parameter((int)ParametersKey.Precision, 2, new int[] { 2, 5 }, CultureStrings.Precision));
            ret.Add(new Parameter((int)ParametersKey.BarCodePrefix, "22", 1, 2, CultureStrings.BarCodePrefix));
            ret.Add(new Parameter((int)ParametersKey.BarCodeArtCodeLength, 5, new int[] { 4, 5, 6, 7 }, CultureStrings.BarCodeArtCodeLength));
            ret.Add(new Parameter((int)ParametersKey.LabelNumber, 17, 1, 20, CultureStrings.LabelNumber));

            switch (portType)
            {
                case PortType.Tcp:
                    break;
                default:
                    throw new ScaleException(CultureStrings.PortTypeCorrupt);
            }

            return ret.ToArray();
        }



        /// <summary>
        /// Linear search over PortTypes, which holds only Tcp.
        /// </summary>
        public bool IsPortSupported(PortType portType)
        {
            foreach (PortType pt in PortTypes)
                if (pt == portType)
                    return true;
            return false;
        }

        public bool IsOpened
        { get { return isOpen; } }



        /// <summary>
        /// Table names accepted by WriteDir and ClearDir; they must match the case labels there,
        /// and HasDir searches this list. A new array is built on each read.
        /// </summary>
        public string[] NomDirsList
        {
            get
            {
                ArrayList ret = new ArrayList();
                ret.Add("SCALEETXT");
                ret.Add("SCALEART");

                return (string[])ret.ToArray(typeof(string));
            }
        }


        /// <summary>
        /// Always empty, so HasDir matches only the two names above and ClearReports has nothing to
        /// clear.
        /// </summary>
        public string[] ReportDirsList
        {
            get
            {
                ArrayList ret = new ArrayList();

                return (string[])ret.ToArray(typeof(string));
            }
        }

        /// <summary>
        /// The handlers read row values by column name, so the row's table must have the columns
        /// they use.
        /// </summary>
        public void WriteDir(System.Data.DataRow record)
        {
            #region Check

            if (!IsOpened)
                throw new ScaleException(CultureStrings.DeviceNotOpen);

            if (!HasDir(record.Table.TableName))
                throw new ScaleException(String.Format(CultureStrings.DirNotSupported, record.Table.TableName));


            #endregion

            // Every failure inside, including a ScaleException from CheckWriteResult or from the
            // default case, is logged and rewrapped with the same message and the original as the
            // inner exception.
            try
            {
                switch (record.Table.TableName)
                {
                    case "SCALEETXT":
                        WriteExtendedText(record);
                        break;
                    case "SCALEART":
                        WriteArticle(record);
                        break;
                    default:
                        throw new ScaleException(String.Format(CultureStrings.DirNotSupported, record.Table.TableName));
                }
            }
            catch (Exception ex)
            {
                Log.Write(ex, this);
                throw new ScaleException(ex.Message, ex);
            }

        }

        /// <summary>
        /// After the open check this always throws DirNotSupported, since no directory can be read
        /// back.
        /// </summary>
        public System.Data.DataTable ReadDir(string dirName)
        {
            #region Check

            if (!IsOpened)
                throw new ScaleException(CultureStrings.DeviceNotOpen);

            #endregion


            throw new ScaleException(String.Format(CultureStrings.DirNotSupported, dirName));

        }

        /// <summary>
        /// Plain string equality, so the match is exact and case-sensitive.
        /// </summary>
        public bool HasDir(string dirName)
        {
            foreach (string dir in NomDirsList)
                if (dir == dirName)
                    return true;

            foreach (string dir in ReportDirsList)
                if (dir == dirName)
                    return true;

            return false;
        }

        /// <summary>
        /// Articles are cleared before ingredients; if the first ClearDir throws, the second is not
        /// run.
        /// </summary>
        public void ClearAllDirs()
        {
            ClearDir("SCALEART");
            ClearDir("SCALEETXT");
        }

        /// <summary>
        /// Only the open check runs; with ReportDirsList empty there is no report table to clear.
        /// </summary>
        public void ClearReports()
        {
            #region Check

            if (!IsOpened)
                throw new ScaleException(CultureStrings.DeviceNotOpen);

            #endregion

        }

        public void ClearDir(string dirName)
        {
            #region Check

            if (!IsOpened)
                throw new ScaleException(CultureStrings.DeviceNotOpen);

            if (!HasDir(dirName))
                throw new ScaleException(String.Format(CultureStrings.DirNotSupported, dirName));

            #endregion

            try
            {
                switch (dirName)
                {
                    case "SCALEETXT":
                        scale.DeleteTable(IngredientTable);
                        break;
                    case "SCALEART":
                        scale.DeleteTable(PluTable);
                        break;
                    default:
                        throw new ScaleException(String.Format(CultureStrings.DirNotSupported, dirName));
                }
            }
            catch (Exception ex)
            {
                Log.Write(ex, this);
                throw new ScaleException(ex.Message, ex);
            }
        }

        #region IDevice Members

        /// <summary>
        /// Fixed identifier string for this device type, unrelated to the connection.
        /// </summary>
        public string DeviceName
        {
            get { return "2228AD9F-FC49-4e7d-B86E-273EA80B0D92"; }
        }

        public string DeviceFriendlyName
        {
            get { return CultureStrings.DeviceFriendlyName; }
        }

        public Port DefaultPort
        {
            get
            {
                // The default target is port 2003 on the local host; Open uses only the address
                // from it.
                return new Port(PortType.Tcp, 2003, "127.0.0.1");
            }
        }

        public PortType[] PortTypes
        {
            get
            {
                return new PortType[] { PortType.Tcp };                
            }
        }


        /// <summary>
        /// The getter reports current values and passes the same extra arguments per key as
        /// GetDefaultParameters.
        /// </summary>
        public Parameter[] Parameters
        {
            get
            {
                List<Parameter> ret = new List<Parameter>();
                ret.Add(new Parameter((int)ParametersKey.Precision, precision, new int[] { 2, 5 }, CultureStrings.Precision));
                ret.Add(new Parameter((int)ParametersKey.BarCodePrefix, barCodePrefix, 1, 2, CultureStrings.BarCodePrefix));
                ret.Add(new Parameter((int)ParametersKey.BarCodeArtCodeLength, barCodeArtCodeLength, new int[] { 4, 5, 6, 7 }, CultureStrings.BarCodeArtCodeLength));
                ret.Add(new Parameter((int)ParametersKey.LabelNumber, labelNumber, 1, 20, CultureStrings.LabelNumber));

                return ret.ToArray();
            }
            // Keys outside ParametersKey are ignored, settings absent from the array keep their
            // values, a repeated key keeps its last value, and no range check is made here.
            set
            {
                foreach (Parameter pr in value)
                    switch (pr.Key)
                    {
                        case (int)ParametersKey.Precision:
                            precision = pr.IntValue;
                            break;
                        case (int)ParametersKey.BarCodePrefix:
                            barCodePrefix = pr.StringValue;
                            break;
                        case (int)ParametersKey.BarCodeArtCodeLength:
                            barCodeArtCodeLength = pr.IntValue;
                            break;
                        case (int)ParametersKey.LabelNumber:
                            labelNumber = pr.IntValue;
                            break;
                    }

            }
        }

        /// <summary>
        /// Only the address from port is given to the scale object; port's number is not used here.
        /// </summary>
        public void Open(Port port)
        {
            if (port.Type != PortType.Tcp)
                throw new ScaleException(CultureStrings.PortTypeCorrupt);

            try
            {
                scale = new TDigiSMClass();
                scale.IPAddress = port.IPAddress;
                // If connecting throws, the exception is logged and rewrapped and isOpen stays
                // false.
                scale.Connect = true;
            }
            catch (Exception ex)
            {
                Log.Write(ex, this);
                throw new ScaleException(ex.Message, ex);
            }

            isOpen = true;
        }

        /// <summary>
        /// When setting Connect to false throws, the method rethrows before isOpen is cleared, so
        /// the device still reports open.
        /// </summary>
        public void Close()
        {
            try
            {
                if (isOpen)
                    scale.Connect = false;
            }
            catch (Exception ex)
            {
                Log.Write(ex, this);
                throw new ScaleException(ex.Message, ex);
            }

            isOpen = false;
        }


        #endregion


        #region Private



        /// <summary>
        /// InitIngredient runs before the delete check, so the ingredient buffer is reset on both
        /// paths.
        /// </summary>
        void WriteExtendedText(System.Data.DataRow record)
        {
            //Clear ingredient area
            scale.InitIngredient();

            int etxtId = Convert.ToInt32(record["ETXTID"]);

            // A DELFLAG of 1 removes the record numbered ETXTID from IngredientTable instead of
            // writing it.
            if (Convert.ToInt32(record["DELFLAG"]) == 1)
            {
                CheckWriteResult(scale.DeleteRecord(IngredientTable, etxtId));
                return;
            }

            //Set strings
            if (!(record["ETXTTEXT"] is DBNull))
            {
                string strToWrite = (string)record["ETXTTEXT"];
                string[] strs = GetStrings(strToWrite, 15, 34);

                for (int i = 0; i < strs.Length; i++)
                {
                    // NumLine selects the 1-based line that the next Ingredient assignment fills,
                    // so it must be set first; with null text the record is written with no lines
                    // set here.
                    scale.NumLine = i + 1;
                    scale.Ingredient = strs[i];
                }
            }

            //Write ingredient to scale
            CheckWriteResult(scale.WriteIngredient(etxtId));
        }

        /// <summary>
        /// InitPLU and the label format are applied before the delete check, so they also run for
        /// deletions.
        /// </summary>
        void WriteArticle(System.Data.DataRow record)
        {
            //Clear PLU area
            scale.InitPLU();
            scale.LabelFormat1 = labelNumber;

            // ARTNUM is the PLU record number used both for deletion and for WritePLU.
            int artNum = Convert.ToInt32(record["ARTNUM"]);

            if (Convert.ToInt32(record["DELFLAG"]) == 1)
            {
                CheckWriteResult(scale.DeleteRecord(PluTable, artNum));
                return;
            }

            #region Units


            //Price
            scale.UnitPrice = new Money(Convert.ToInt32(record["ARTPRICE"])).ToString("F");

            //Type
            Quantity.QuantityTypes priceType = (Quantity.QuantityTypes)Convert.ToInt32(record["ARTTYPE"]);
            // Every price type other than Pieces marks the article as weighed.
            scale.Weighed = priceType != Quantity.QuantityTypes.Pieces;

            //Barcode
            string strToWrite = Convert.ToInt32(record["ARTCODE"]).ToString();

            // ARTCODE goes through Convert.ToInt32, so leading zeros are dropped before the length
            // check; a code with more digits than barCodeArtCodeLength is rejected.
            if (strToWrite.Length > barCodeArtCodeLength)
                throw new ScaleException(String.Format(CultureStrings.ArtCodeToMuch, barCodeArtCodeLength));

            // The prefix comes first, then the code left-padded with zeros to
            // barCodeArtCodeLength; with prefix 22, length 5 and code 123 this gives 2200123.
            strToWrite = String.Format("{0}{1}{2}", barCodePrefix, new String('0', barCodeArtCodeLength - strToWrite.Length), strToWrite);

            // The result is right-padded with zeros to 13 characters, so 2200123 becomes
            // 2200123000000; a longer string is passed on unchanged.
            if (strToWrite.Length < 13)
                strToWrite += new String('0', 13 - strToWrite.Length);

            scale.EANData = strToWrite;

            //ExpContent = Срок годности в днях
            if (!(record["SHELFLIFE"] is DBNull))
            {
                // Sent as a decimal string; when the column is null, SellByDate is not set here.
                int shelfLife = Convert.ToInt32(record["SHELFLIFE"]);
                scale.SellByDate = shelfLife.ToString();
            }

            //Сохранить = дата упаковки
            scale.PackedDate = "0";

            //Tare
            if (!(record["TAREWEIGHT"] is DBNull))
            {
                // Tare is rounded to the precision setting before it is sent.
                int tareWeigth = Convert.ToInt32(record["TAREWEIGHT"]);
                scale.PLUTare = RoundTare(tareWeigth);
            }

            #endregion

            #region Strings


            // The short name ARTSNAME is used when it is non-empty; otherwise ARTNAME is used and
            // must not be null, since it is cast to string.
            string strData;
            if ((record["ARTSNAME"] is DBNull) || (((string)record["ARTSNAME"]).Length == 0))
                strData = (string)record["ARTNAME"];
            else
                strData = (string)record["ARTSNAME"];

            //Convert to DOS converion ... very funny 
            strData = Encoding.GetEncoding(1251).GetString(Encoding.GetEncoding(866).GetBytes(strData));

            //Name
            string[] strs = GetStrings(strData, 2, 24);


            // Before this step each character of the name became its code page 866 byte, and each
            // byte was read back as a code page 1251 character; the result is then split into at
            // most 2 lines of 24 characters.
            for (int i = 0; i < strs.Length; i++)
            {
                // As with ingredients, NumLine must be set before the PLUName it selects.
                scale.NumLine = i + 1;
                scale.PLUName = strs[i];
            }

            //Extended Text
            if (!(record["ETXTID"] is DBNull))
            {
                int etxtID = Convert.ToInt32(record["ETXTID"]);
                // Links this PLU to the ingredient record written from SCALEETXT under the same
                // ETXTID.
                scale.PLUIngredientNum = etxtID;
            }

            #endregion

            //Write plu to scale
            CheckWriteResult(scale.WritePLU(artNum));
        }


        void WriteFixedKey(System.Data.DataRow record)
        {
        }


        string[] GetStrings(string strData, int stringCount, int stringLength)
        {
            List<String> ret = new List<string>();

            for (int i = 0; i < stringCount; i++)
            {
                if (strData.Length < (i * stringLength))
                    break;

                string str = strData.Substring(i * stringLength, strData.Length - i * stringLength);

                if (str.Length > stringLength)
                    str = str.Substring(0, stringLength);

                ret.Add(str);
            }

            return ret.ToArray();
        }

        /// <summary>
        /// Maps the DigiSM result code to an exception; codes 0 and 3 count as success, and codes 1
        /// and 5 share WriteError.
        /// </summary>
        void CheckWriteResult(int result)
        {

            switch (result)
            {
                case 0:
                case 3:  //Успешно
                    return;
                case 1:  //При попытке добавить адрес магазина запись оказалась дефектной
                    throw new ScaleException(CultureStrings.WriteError);  
                case 4:  //Запись не найдена
                    throw new ScaleException(CultureStrings.DeleteError);
                case 5:  //При удалении записи произошла ошибка
                    throw new ScaleException(CultureStrings.WriteError);
                case 6:  //Недостаточно памяти для добавления записи
                    throw new ScaleException(CultureStrings.WriteMemoryError);
                default:
                    throw new ScaleException(CultureStrings.UnknownWriteError);
            }
        }

        /// <summary>
        /// coef is the remainder of tareWeigth divided by precision; adding precision first leaves
        /// that remainder unchanged for non-negative weights. With precision 5 and tare 13, coef is
        /// 3 and precision / coef is 1, so 3 is subtracted and 10 is returned. A tare already
        /// divisible by precision is returned as it is.
        /// </summary>
        int RoundTare(int tareWeigth)
        {
            int coef;
            //Округлить до Precision

            if ((coef = (precision + tareWeigth) % precision) != 0)
            {
                if ((precision / coef) > 0)
                    tareWeigth -= coef;
                else
                    tareWeigth += (precision - coef);
            }

            return tareWeigth;
        }

        #endregion
    }


}
