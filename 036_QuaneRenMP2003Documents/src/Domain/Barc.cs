/*
 * Represents a barcode mask record read through ArticleGateway and decodes scanned barcodes
 * against such masks. A mask string has the form "TYPE:PATTERN". The constructor reads the type
 * name before the colon into BarcType. ParseBarcode uses the pattern after the colon: its first
 * PrefixLength characters must match the barcode literally, and its runs of 'A' and 'Q' mark where
 * the article code and quantity digits sit. Find, Load and LoadAll build instances from rows
 * fetched by ID or in bulk, and IsMaskedBarcode loads every mask and tries each one in turn.
 */
using System;
using System.Collections.Generic;

using QuaneRen.MP2003.Documents.Gateways;
using QuaneRen.MP2003.Documents.Services;
using QuaneRen.MP2003.Globals;
using QuaneRen.Globals;

namespace QuaneRen.MP2003.Documents.Domain
{
    /// <summary>
    /// Класс штрих-кодов
    /// </summary>
    public class Barc : SessionContextObject
    {
        /// <summary>
        /// Type named in the mask before the colon; Unknown (0) stays when the mask has no colon or
        /// that text names no member.
        /// </summary>
        public enum BarcodeType
        {
            Unknown = 0,
            EAN13 = 1,
            EAN13B = 2,
            EAN128 = 3
        }

        /// <summary>
        /// Pattern letters for the article code digits and the quantity digits, and the separator
        /// between the type name and the pattern.
        /// </summary>
        private const char CH_CODE = 'A';
        private const char CH_QUANTITY = 'Q';
        private const char CH_DELIMITER = ':';


        /// <summary>
        /// Copies the row's fields, turning a null name into an empty string. The type is set only
        /// when the mask holds a colon and the trimmed text before it is exactly a member name.
        /// Enum.IsDefined with a string is case-sensitive and accepts no numbers, so "ean13" or "1"
        /// leave BarcType as Unknown, even though Enum.Parse is told to ignore case.
        /// </summary>
        internal Barc(ArticleDataSet.BARCRow row, Session session)
            : base(session)
        {
            barcID = row.BARCID;
            barcName = (row.IsBARCNAMENull() == true) ? "" : row.BARCNAME;
            barcMask = row.BARCMASK;
            prefixLen = row.PREFIXLEN;

            string[] items = row.BARCMASK.Split(CH_DELIMITER);

            if (items.Length > 1)
            {
                items[0] = items[0].Trim();
                if (Enum.IsDefined(typeof(BarcodeType), items[0]))
                {
                    barcodeType = (BarcodeType)Enum.Parse(typeof(BarcodeType), items[0], true);
                }
            }
        }

        /// <summary>
        /// Загрузить штрих-код
        /// </summary>
        /// <param name="barcID">ID штрих-кода</param>
        /// <param name="session">Текущая сессия</param>
        /// <returns></returns>
        public static Barc Load(int barcID, Session session)
        {
            // Same lookup as Find, but a missing ID raises NotFoundException instead of returning
            // null. Not-found and permission errors are logged as alerts, any other exception as
            // an error, and each is rethrown unchanged.
            try
            {
                if (session == null)
                    throw new ArgumentNullException(CultureStrings.SessionIsNull);

                Barc barcode = Find(barcID, session);
                if (barcode == null)
                    throw new NotFoundException(string.Format(CultureStrings.BarcNotFound, barcID));

                return barcode;
            }
            catch (NotFoundException ex)
            {
                Log.Write(ex, Log.MessageType.Alert, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.SQLKeyNotFoundInRegistry, session.CurUser.UserID));
                throw;
            }
            catch (PermissionException ex)
            {
                Log.Write(ex, Log.MessageType.Alert, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.SQLKeyNotFoundInRegistry, session.CurUser.UserID));
                throw;
            }
            catch (Exception ex)
            {
                Log.Write(ex, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.GetPDTExchange_Error, session.CurUser.UserID));
                throw;
            }
        }


        /// <summary>
        /// Загрузить все доступные объекты класса Barc
        /// </summary>
        /// <param name="session">Текущая сессия менеджера документов</param>
        /// <returns>Массив загруженных объектов</returns>
        public static Barc[] LoadAll(Session session)
        {
            // Reads the whole BARC table through the gateway and wraps each row; an empty table
            // gives an empty array, not null.
            try
            {
                if (session == null)
                    throw new ArgumentNullException(CultureStrings.SessionIsNull);
                ArticleGateway gateway = new ArticleGateway(session.DataProvider);

                ArticleDataSet.BARCDataTable data = new ArticleDataSet.BARCDataTable();
                List<Barc> arLst = new List<Barc>();

                gateway.LoadAllBarc(data);

                foreach (ArticleDataSet.BARCRow row in data.Rows)
                {
                    arLst.Add(new Barc(row, session));
                }

                return arLst.ToArray();
            }
            catch (NotFoundException ex)
            {
                Log.Write(ex, Log.MessageType.Alert, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.SQLKeyNotFoundInRegistry, session.CurUser.UserID));
                throw;
            }
            catch (PermissionException ex)
            {
                Log.Write(ex, Log.MessageType.Alert, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.SQLKeyNotFoundInRegistry, session.CurUser.UserID));
                throw;
            }
            catch (Exception ex)
            {
                Log.Write(ex, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.GetPDTExchange_Error, session.CurUser.UserID));
                throw;
            }
        }

        /// <summary>
        /// Поиск объекта класса Barc по ID массива
        /// </summary>
        /// <param name="barcID">ID массива</param>
        /// <param name="session">Текущая сессия менеджера документов</param>
        /// <returns>Объект Barc</returns>
        public static Barc Find(int barcID, Session session)
        {
            try
            {
                if (session == null)
                    throw new ArgumentNullException(CultureStrings.SessionIsNull);

                ArticleGateway gateway = new ArticleGateway(session.DataProvider);
                ArticleDataSet.BARCDataTable data = new ArticleDataSet.BARCDataTable();

                gateway.LoadBarcByID(barcID, data);

                // Only the first returned row is used; no rows gives null, which Load turns into
                // an exception.
                if (data.Rows.Count == 0)
                    return null;

                return new Barc((ArticleDataSet.BARCRow)data.Rows[0], session);
            }
            catch (PermissionException ex)
            {
                Log.Write(ex, Log.MessageType.Alert, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.SQLKeyNotFoundInRegistry, session.CurUser.UserID));
                throw;
            }
            catch (Exception ex)
            {
                Log.Write(ex, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.GetPDTExchange_Error, session.CurUser.UserID));
                throw;
            }
        }


        /// <summary>
        /// Equal only when the exact runtime types match and the BarcID values match; name, mask
        /// and prefix length are not compared.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            if (this.GetType() != obj.GetType()) return false;

            Barc barc = (Barc)obj;

            if (this.BarcID != barc.BarcID) return false;

            return true;
        }

        /// <summary>
        /// object.Equals settles nulls first: two nulls are equal, and one null is unequal;
        /// otherwise the Equals override decides.
        /// </summary>
        public static bool operator ==(Barc obj1, Barc obj2)
        {
            return object.Equals(obj1, obj2);
        }

        public static bool operator !=(Barc obj1, Barc obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Hashes BarcID alone, matching what Equals compares.
        /// </summary>
        public override int GetHashCode()
        {
            return this.BarcID.GetHashCode();
        }


        /// <summary>
        /// ID ШК
        /// </summary>
        public int BarcID
        {
            get { return barcID; }
        }

        private int barcID;


        /// <summary>
        /// Имя ШК
        /// </summary>
        public string BarcName
        {
            get { return barcName; }
        }

        private string barcName;


        /// <summary>
        /// Длина префикса ШК
        /// </summary>
        public int PrefixLength
        {
            get { return prefixLen; }
        }

        private int prefixLen;


        /// <summary>
        /// Тип ШК
        /// </summary>
        public BarcodeType BarcType
        {
            get { return barcodeType; }
        }

        private BarcodeType barcodeType;



        /// <summary>
        /// Маска ШК
        /// </summary>
        public string BarcMask
        {
            get { return barcMask; }
        }

        private string barcMask;

        



        /// <summary>
        /// Определяет, соответствует ли штрих-код одной из масок ШК
        /// </summary>
        /// <param name="barcode"></param>
        /// <param name="session"></param>
        /// <returns></returns>
        public static bool IsMaskedBarcode(string barcode, Session session)
        {
            // Each call reloads all masks from the database and returns true at the first mask
            // ParseBarcode accepts, discarding the decoded values; with no masks the result is
            // false.
            try
            {
                int dummy, dummy2;

                barcode = barcode.Trim();

                Barc[] barcs = LoadAll(session);

                foreach (Barc item in barcs)
                {
                    if (ParseBarcode(item.BarcMask, barcode, item.PrefixLength, out dummy, out dummy2))
                        return true;
                }

                return false;
            }
            catch (PermissionException ex)
            {
                Log.Write(ex, Log.MessageType.Alert, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.SQLKeyNotFoundInRegistry, session.CurUser.UserID));
                throw;
            }
            catch (Exception ex)
            {
                Log.Write(ex, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.GetPDTExchange_Error, session.CurUser.UserID));
                throw;
            }
        }

        /// <summary>
        /// Определяет, соответствует ли штрих-код маске, и разбирает его, если да
        /// </summary>
        /// <param name="barcode"></param>
        /// <returns></returns>
        public static bool ParseBarcode(string barcMask, string barcode, int prefixLen, out int artCode, out int quantity)
        {
            // Early returns leave both outs at 0; if only the quantity fails to parse, artCode may
            // already hold the parsed code.
            artCode = 0;
            quantity = 0;

            barcMask = barcMask.Trim();
            barcode = barcode.Trim();


            // The type name before the first colon is not checked here; the pattern is the second
            // piece, and any further colon-separated pieces are ignored.
            string[] aMask = barcMask.Split(CH_DELIMITER);

            if (aMask.Length < 2) return false;

            aMask[0] = aMask[0].Trim();
            aMask[1] = aMask[1].Trim();

            // The pattern must be longer than the prefix so that characters remain for the code
            // and quantity runs; a negative prefix length is rejected before Substring could
            // throw.
            if (aMask[1].Length <= prefixLen || prefixLen < 0)
                return false;

            // Equal lengths keep every barcode[i + prefixLen] index below in range.
            if (barcode.Length != aMask[1].Length) return false;

            string maskPrefix = aMask[1].Substring(0, prefixLen);
            string maskArt = aMask[1].Substring(prefixLen);

            // Only the first 'A' and the first 'Q' after the prefix are located; both must be
            // present.
            int indCode = maskArt.IndexOf(CH_CODE);
            int indQuant = maskArt.IndexOf(CH_QUANTITY);

            if (indCode < 0 || indQuant < 0) return false;

            if (maskPrefix.Length >= barcode.Length) return false;

            string mainPart = barcode.Substring(0, maskPrefix.Length);

            string artCodeStrID = "";
            string quantityStrID = "";
           
            if (mainPart != maskPrefix) return false;

            // Each loop collects the contiguous run that starts at the first marker. It stops at
            // the first other character, so a later run of the same letter is ignored, and barcode
            // positions outside both runs are not compared. Example: pattern "22AAAAAQQQQQ",
            // prefix length 2, barcode "221234500042". The prefix is "22", the code digits are
            // "12345" (positions 2-6) and the quantity digits are "00042" (positions 7-11).
            for (int i = indCode; i < maskArt.Length; i++)
            {
                if (maskArt[i] != CH_CODE) break;
                artCodeStrID += barcode[i + prefixLen];
            }

            for (int i = indQuant; i < maskArt.Length; i++)
            {
                if (maskArt[i] != CH_QUANTITY) break;
                quantityStrID += barcode[i + prefixLen];
            }

            // Both runs must pass TypeConverter.TInt32.TryParse; read as decimal integers, the
            // example gives artCode 12345 and quantity 42.
            if (!TypeConverter.TInt32.TryParse(artCodeStrID, out artCode)) return false;
            if (!TypeConverter.TInt32.TryParse(quantityStrID, out quantity)) return false;

            return true;
        }


        /// <summary>
        /// Uses this record's mask and prefix length; BarcType is not consulted.
        /// </summary>
        public bool ParseBarcode(string barcode, out int artCode, out int quantity)
        {
            return ParseBarcode(this.barcMask, barcode, this.prefixLen, out artCode, out quantity);
        }
    }
}
