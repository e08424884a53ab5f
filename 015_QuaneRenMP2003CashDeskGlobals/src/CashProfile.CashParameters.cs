/*
 * Exposes the settings of one cash profile as read-only properties. Each property looks up a
 * single row by a parameter key and cashProfileId in one of three keyed tables: iPvgTable holds
 * integers, sPvgTable holds strings and bPvgTable holds byte arrays. Getters fall back to a fixed
 * default, which is null for some, when the table is absent, the row is missing or the value fails
 * that getter's own emptiness or range check. Byte values become FastReport reports, cheque body
 * templates, a deserialized calculator object or UTF-16 strings, and the two FastReport reports
 * are cached in fields and reused. Receipt header and footer lines prefer sareaRow over the
 * profile table and are split on ';'.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.IO;
using System.Text;
using System.Runtime.Serialization.Formatters.Binary;
using FastReport;
using QuaneRen.Globals.Units;
using QuaneRen.Globals.PrintService.Templates;
using QuaneRen.Globals.PrintService.Templates.Cheque;
using QuaneRen.MP2003.Globals.CashDesk;

namespace QuaneRen.MP2003.CashDesk.Globals
{
    public sealed partial class CashProfile
    {
        public partial class CashParameters
        {
            /// <summary>
            /// The first successful call loads the report stored under CashBPvg.AvansOutTemplate
            /// into a new TfrxReportClass and keeps it in avansOutTemplate. Later calls return that
            /// same instance. When the table, the row or its value is missing, null is returned and
            /// nothing is cached, so the lookup is tried again on the next call.
            /// </summary>
            public TfrxReportClass AvansOutTemplate
            {
                get
                {
                    if (null != avansOutTemplate)
                    {
                        // Datasets are cleared on each reuse, so datasets registered for an
                        // earlier print do not carry over. Callers must register their datasets
                        // after reading the property, and every holder of the returned instance
                        // shares it.
                        avansOutTemplate.ClearDatasets();
                        return avansOutTemplate;
                    }

                    TfrxReportClass result = null;
                    if (null == bPvgTable) return result;
                    CashProfileDataSet.CASHPROFILEBPVGRow cashProfileBpvgRow;
                    cashProfileBpvgRow = bPvgTable.FindByCASHPROFILEBPVGKEYCASHPROFILEID(
                        (int)CashBPvg.AvansOutTemplate, cashProfileId
                        );
                    if (null == cashProfileBpvgRow || cashProfileBpvgRow.IsCASHPROFILEBPVGVALUENull()) return result;
                    avansOutTemplate = new TfrxReportClass();
                    // The new report object is emptied of report content and datasets before
                    // LoadReportFromStream fills it from the stored bytes.
                    avansOutTemplate.ClearReport();
                    avansOutTemplate.ClearDatasets();
                    // The MemoryStream wraps the row's byte array and is closed once the report
                    // has been read from it.
                    MemoryStream stream = new MemoryStream(cashProfileBpvgRow.CASHPROFILEBPVGVALUE);
                    avansOutTemplate.LoadReportFromStream(stream);
                    stream.Close();
                    return avansOutTemplate;
                }
            }

            /// <summary>
            /// Uses the same caching scheme as AvansOutTemplate, keyed by CashBPvg.WarrantyTemplate
            /// and cached in warrantyTemplate. A missing value gives null and leaves the field
            /// unset.
            /// </summary>
            public TfrxReportClass WarrantyTemplate
            {
                get
                {
                    if (null != warrantyTemplate)
                    {
                        warrantyTemplate.ClearDatasets();
                        return warrantyTemplate;
                    }
                    TfrxReportClass result = null;
                    if (null == bPvgTable) return result;
                    CashProfileDataSet.CASHPROFILEBPVGRow cashProfileBpvgRow;
                    cashProfileBpvgRow = bPvgTable.FindByCASHPROFILEBPVGKEYCASHPROFILEID(
                        (int)CashBPvg.WarrantyTemplate, cashProfileId);
                    if (null == cashProfileBpvgRow || cashProfileBpvgRow.IsCASHPROFILEBPVGVALUENull()) return result;
                    warrantyTemplate = new TfrxReportClass();
                    warrantyTemplate.ClearReport();
                    warrantyTemplate.ClearDatasets();
                    MemoryStream stream = new MemoryStream(cashProfileBpvgRow.CASHPROFILEBPVGVALUE);
                    warrantyTemplate.LoadReportFromStream(stream);
                    stream.Close();
                    return warrantyTemplate;
                }
            }

            /// <summary>
            /// Unlike the two FastReport templates, this builds a new ChequeBodyTemplate on every
            /// call. With nothing stored it returns an empty Ticket-type template; otherwise
            /// LoadState fills a Ticket-type template from the stored bytes. Changes a caller makes
            /// to the returned object do not affect later reads.
            /// </summary>
            public ChequeBodyTemplate TicketTemplate
            {
                get
                {
                    ChequeBodyTemplate result = new ChequeBodyTemplate(TemplateType.Ticket);
                    if (null == bPvgTable) return result;
                    CashProfileDataSet.CASHPROFILEBPVGRow cashProfileBpvgRow;
                    cashProfileBpvgRow = bPvgTable.FindByCASHPROFILEBPVGKEYCASHPROFILEID(
                        (int)CashBPvg.TicketTemplate, cashProfileId);
                    if (null == cashProfileBpvgRow || cashProfileBpvgRow.IsCASHPROFILEBPVGVALUENull()) return result;
                    MemoryStream stream = new MemoryStream(cashProfileBpvgRow.CASHPROFILEBPVGVALUE);
                    ChequeBodyTemplate template = new ChequeBodyTemplate(TemplateType.Ticket);
                    template.LoadState(stream);
                    stream.Close();
                    return template;
                }
            }

            /// <summary>
            /// Works like TicketTemplate but uses TemplateType.Cheque and the
            /// CashBPvg.OrderTemplate key. It also returns a new instance on each call.
            /// </summary>
            public ChequeBodyTemplate OrderTemplate
            {
                get
                {
                    ChequeBodyTemplate result = new ChequeBodyTemplate(TemplateType.Cheque);
                    if (null == bPvgTable) return result;
                    CashProfileDataSet.CASHPROFILEBPVGRow cashProfileBpvgRow;
                    cashProfileBpvgRow = bPvgTable.FindByCASHPROFILEBPVGKEYCASHPROFILEID(
                        (int)CashBPvg.OrderTemplate, cashProfileId);
                    if (null == cashProfileBpvgRow || cashProfileBpvgRow.IsCASHPROFILEBPVGVALUENull()) return result;
                    MemoryStream stream = new MemoryStream(cashProfileBpvgRow.CASHPROFILEBPVGVALUE);
                    ChequeBodyTemplate template = new ChequeBodyTemplate(TemplateType.Cheque);
                    template.LoadState(stream);
                    stream.Close();
                    return template;
                }
            }

            /// <summary>
            /// Works like OrderTemplate, with the same Cheque template type, but reads the
            /// CashBPvg.PrintOnlineTemplate key.
            /// </summary>
            public ChequeBodyTemplate PrintOnlineTemplate
            {
                get
                {
                    ChequeBodyTemplate result = new ChequeBodyTemplate(TemplateType.Cheque);
                    if (null == bPvgTable) return result;
                    CashProfileDataSet.CASHPROFILEBPVGRow cashProfileBpvgRow;
                    cashProfileBpvgRow = bPvgTable.FindByCASHPROFILEBPVGKEYCASHPROFILEID(
                        (int)CashBPvg.PrintOnlineTemplate, cashProfileId);
                    if (null == cashProfileBpvgRow || cashProfileBpvgRow.IsCASHPROFILEBPVGVALUENull()) return result;
                    MemoryStream stream = new MemoryStream(cashProfileBpvgRow.CASHPROFILEBPVGVALUE);
                    ChequeBodyTemplate template = new ChequeBodyTemplate(TemplateType.Cheque);
                    template.LoadState(stream);
                    stream.Close();
                    return template;
                }
            }

            /// <summary>
            /// When nothing is stored, returns a new CashCalculatorData set up by SetDefault.
            /// Otherwise the stored bytes are deserialized with BinaryFormatter, and the defaulted
            /// object is not used.
            /// </summary>
            public CashCalculatorData CashCalculatorData
            {
                get
                {
                    CashCalculatorData result = new CashCalculatorData();
                    result.SetDefault();
                    if (null == bPvgTable) return result;
                    CashProfileDataSet.CASHPROFILEBPVGRow cashProfileBpvgRow;
                    cashProfileBpvgRow = bPvgTable.FindByCASHPROFILEBPVGKEYCASHPROFILEID(
                        (int)CashBPvg.CashCalculatorInfo, cashProfileId);
                    if (null == cashProfileBpvgRow || cashProfileBpvgRow.IsCASHPROFILEBPVGVALUENull()) return result;
                    MemoryStream stream = new MemoryStream(cashProfileBpvgRow.CASHPROFILEBPVGVALUE);
                    BinaryFormatter formatter = new BinaryFormatter();
                    // The cast throws InvalidCastException if the root of the stored object graph
                    // is another type. A deserialization error propagates to the caller instead of
                    // falling back to the default.
                    return (CashCalculatorData)formatter.Deserialize(stream);
                }
            }

            /// <summary>
            /// The default of 3 applies only when the table or the row is missing. A stored value
            /// is returned as it is, zero and negatives included, unlike the getters here that
            /// reject values below 1.
            /// </summary>
            public Int32 SlotCount
            {
                get
                {
                    Int32 result = 3;
                    if (null == iPvgTable) return result;
                    CashProfileDataSet.CASHPROFILEPVGRow cashProfileIpvgRow;
                    cashProfileIpvgRow = iPvgTable.FindByCASHPROFILEPVGKEYCASHPROFILEID(
                        (int)CashPvg.SlotCount, cashProfileId);
                    if (null == cashProfileIpvgRow) return result;
                    return cashProfileIpvgRow.CASHPROFILEPVGVALUE;
                }
            }

            /// <summary>
            /// Defaults to 5 when there is no table or row. Any stored integer, including zero or a
            /// negative number, is returned unchanged.
            /// </summary>
            public Int32 DeleteRecordPeriod
            {
                get
                {
                    Int32 result = 5;
                    if (null == iPvgTable) return result;
                    CashProfileDataSet.CASHPROFILEPVGRow cashProfileIpvgRow;
                    cashProfileIpvgRow = iPvgTable.FindByCASHPROFILEPVGKEYCASHPROFILEID(
                        (int)CashPvg.DeleteRecordPeriod, cashProfileId);
                    if (null == cashProfileIpvgRow) return result;
                    return cashProfileIpvgRow.CASHPROFILEPVGVALUE;
                }
            }

            /// <summary>
            /// Returns null, not an empty string, when the row is missing, its value is null or its
            /// value is empty. A caller can therefore test for null alone to see whether a password
            /// is configured.
            /// </summary>
            public String AdminPassword
            {
                get
                {
                    String result = null;
                    if (null == sPvgTable) return result;
                    CashProfileDataSet.CASHPROFILESPVGRow cashProfileSpvgRow;
                    cashProfileSpvgRow = sPvgTable.FindByCASHPROFILESPVGKEYCASHPROFILEID(
                        (int)CashSPvg.AdminPassword, cashProfileId);
                    if (null == cashProfileSpvgRow || cashProfileSpvgRow.IsCASHPROFILESPVGVALUENull() ||
                        cashProfileSpvgRow.CASHPROFILESPVGVALUE.Length == 0) return result;
                    return cashProfileSpvgRow.CASHPROFILESPVGVALUE;
                }
            }

            /// <summary>
            /// Falls back to "" when there is no table, no row or a null value. Unlike most string
            /// getters here it has no length check, but a stored empty string gives the same ""
            /// anyway.
            /// </summary>
            public String BarCodePrefix
            {
                get
                {
                    String result = "";

                    if (null == sPvgTable) return result;
                    CashProfileDataSet.CASHPROFILESPVGRow cashProfileSpvgRow;
                    cashProfileSpvgRow = sPvgTable.FindByCASHPROFILESPVGKEYCASHPROFILEID(
                        (int)CashSPvg.BarCodePrefix, cashProfileId);
                    if (null == cashProfileSpvgRow || cashProfileSpvgRow.IsCASHPROFILESPVGVALUENull()) return result;
                    return cashProfileSpvgRow.CASHPROFILESPVGVALUE;
                }
            }

            /// <summary>
            /// Clamps the result to at least 1: a stored 0 or -3 yields 1, and a stored 4 yields 4.
            /// </summary>
            public Int32 NullRecCount
            {
                get
                {
                    Int32 result = 1;

                    if (null == iPvgTable) return result;
                    CashProfileDataSet.CASHPROFILEPVGRow cashProfileIpvgRow;
                    cashProfileIpvgRow = iPvgTable.FindByCASHPROFILEPVGKEYCASHPROFILEID(
                        (int)CashPvg.NullRecCount, cashProfileId);
                    if (null == cashProfileIpvgRow || cashProfileIpvgRow.CASHPROFILEPVGVALUE < 1) return result;
                    return cashProfileIpvgRow.CASHPROFILEPVGVALUE;
                }
            }

            /// <summary>
            /// A null or empty stored name falls back to the built-in discount name. Because of
            /// this check the result is never an empty string.
            /// </summary>
            public String DiscountName
            {
                get
                {
                    String result = "Стандартная скидка";
                    if (null == sPvgTable) return result;
                    CashProfileDataSet.CASHPROFILESPVGRow cashProfileSpvgRow;
                    cashProfileSpvgRow = sPvgTable.FindByCASHPROFILESPVGKEYCASHPROFILEID(
                        (int)CashSPvg.DiscountName, cashProfileId);
                    if (null == cashProfileSpvgRow || cashProfileSpvgRow.IsCASHPROFILESPVGVALUENull() ||
                        cashProfileSpvgRow.CASHPROFILESPVGVALUE.Length == 0) return result;
                    return cashProfileSpvgRow.CASHPROFILESPVGVALUE;
                }
            }

            /// <summary>
            /// Returns "" when the table or row is missing or the stored value is null or empty.
            /// </summary>
            public String CurrencyName
            {
                get
                {
                    String result = "";
                    if (null == sPvgTable) return result;
                    CashProfileDataSet.CASHPROFILESPVGRow cashProfileSpvgRow;
                    cashProfileSpvgRow = sPvgTable.FindByCASHPROFILESPVGKEYCASHPROFILEID(
                        (int)CashSPvg.CurrencyName, cashProfileId);
                    if (null == cashProfileSpvgRow || cashProfileSpvgRow.IsCASHPROFILESPVGVALUENull() ||
                        cashProfileSpvgRow.CASHPROFILESPVGVALUE.Length == 0) return result;
                    return cashProfileSpvgRow.CASHPROFILESPVGVALUE;
                }
            }

            /// <summary>
            /// Lines come from sareaRow's RECEIPTFOOTER when that row exists and the field is
            /// non-empty. Otherwise they come from the profile's string under
            /// CashSPvg.ReceiptFooter, and failing both an empty array is returned. Splitting on
            /// ';' keeps empty entries, so "Thanks;;See you;" gives four elements, the second and
            /// last being empty.
            /// </summary>
            public String[] ReceiptFooter
            {
                get
                {
                    if (null != sareaRow && !sareaRow.IsRECEIPTFOOTERNull() &&
                        !String.IsNullOrEmpty(sareaRow.RECEIPTFOOTER))
                    {
                        return sareaRow.RECEIPTFOOTER.Split(new Char[] { ';' });
                    }

                    String[] result = new String[] { };
                    if (null == sPvgTable) return result;
                    CashProfileDataSet.CASHPROFILESPVGRow cashProfileSpvgRow;
                    cashProfileSpvgRow = sPvgTable.FindByCASHPROFILESPVGKEYCASHPROFILEID(
                        (int)CashSPvg.ReceiptFooter, cashProfileId);
                    if (null == cashProfileSpvgRow || cashProfileSpvgRow.IsCASHPROFILESPVGVALUENull() ||
                        cashProfileSpvgRow.CASHPROFILESPVGVALUE.Length == 0) return result;
                    return cashProfileSpvgRow.CASHPROFILESPVGVALUE.Split(new Char[] { ';' });
                }
            }

            /// <summary>
            /// Uses the same precedence as ReceiptFooter: sareaRow's RECEIPTHEADER first, then the
            /// CashSPvg.ReceiptHeader string, then an empty array. Each ';' starts a new line.
            /// </summary>
            public String[] ReceiptHeader
            {
                get
                {
                    if (null != sareaRow && !sareaRow.IsRECEIPTHEADERNull() &&
                        !String.IsNullOrEmpty(sareaRow.RECEIPTHEADER))
                    {
                        return sareaRow.RECEIPTHEADER.Split(new Char[] { ';' });
                    }

                    String[] result = new String[] { };
                    if (null == sPvgTable) return result;
                    CashProfileDataSet.CASHPROFILESPVGRow cashProfileSpvgRow;
                    cashProfileSpvgRow = sPvgTable.FindByCASHPROFILESPVGKEYCASHPROFILEID(
                        (int)CashSPvg.ReceiptHeader, cashProfileId);
                    if (null == cashProfileSpvgRow || cashProfileSpvgRow.IsCASHPROFILESPVGVALUENull() ||
                        cashProfileSpvgRow.CASHPROFILESPVGVALUE.Length == 0) return result;
                    return cashProfileSpvgRow.CASHPROFILESPVGVALUE.Split(new Char[] { ';' });
                }
            }

            /// <summary>
            /// The stored integer is taken as whole hours, so 3 becomes a TimeSpan of 03:00:00.
            /// Values below 1 or a missing row give the one-hour default.
            /// </summary>
            public TimeSpan PostponedReceiptTime
            {
                get
                {
                    TimeSpan result = new TimeSpan(1, 0, 0);
                    if (null == iPvgTable) return result;
                    CashProfileDataSet.CASHPROFILEPVGRow cashProfileIpvgRow;
                    cashProfileIpvgRow = iPvgTable.FindByCASHPROFILEPVGKEYCASHPROFILEID(
                        (Int32)CashPvg.PostponedReceiptTime, cashProfileId);
                    if (null == cashProfileIpvgRow || cashProfileIpvgRow.CASHPROFILEPVGVALUE < 1) return result;
                    return new TimeSpan(cashProfileIpvgRow.CASHPROFILEPVGVALUE, 0, 0);
                }
            }

            /// <summary>
            /// Defaults to 4. A stored value below 1 is rejected and also gives 4.
            /// </summary>
            public Int32 PlaceSelectWidth
            {
                get
                {
                    Int32 result = 4;
                    if (null == iPvgTable) return result;
                    CashProfileDataSet.CASHPROFILEPVGRow cashProfileIpvgRow;
                    cashProfileIpvgRow = iPvgTable.FindByCASHPROFILEPVGKEYCASHPROFILEID(
                        (int)CashPvg.PlaceSelectWidth, cashProfileId);
                    if (null == cashProfileIpvgRow || cashProfileIpvgRow.CASHPROFILEPVGVALUE < 1) return result;
                    return cashProfileIpvgRow.CASHPROFILEPVGVALUE;
                }
            }

            /// <summary>
            /// The default is a host:port string for the local machine. An empty stored value also
            /// falls back to it instead of being returned.
            /// </summary>
            public String AppServerPath
            {
                get
                {
                    // Resulting string
                    String result = "127.0.0.1:2011";

                    if (null == sPvgTable) return result;
                    CashProfileDataSet.CASHPROFILESPVGRow cashProfileSpvgRow;
                    cashProfileSpvgRow = sPvgTable.FindByCASHPROFILESPVGKEYCASHPROFILEID(
                        (int)CashSPvg.AppServerPath, cashProfileId);
                    if (null == cashProfileSpvgRow || cashProfileSpvgRow.IsCASHPROFILESPVGVALUENull() ||
                        cashProfileSpvgRow.CASHPROFILESPVGVALUE.Length == 0) return result;
                    return cashProfileSpvgRow.CASHPROFILESPVGVALUE;
                }
            }

            /// <summary>
            /// Stored values below 2, including 1, fall back to 5. Values of 2 and above are
            /// returned as stored.
            /// </summary>
            public Int32 UpdatePlaceStatusTime
            {
                get
                {
                    Int32 result = 5;

                    if (null == iPvgTable) return result;
                    CashProfileDataSet.CASHPROFILEPVGRow cashProfileIpvgRow;
                    cashProfileIpvgRow = iPvgTable.FindByCASHPROFILEPVGKEYCASHPROFILEID(
                        (Int32)CashPvg.NullRecCount, cashProfileId);
                    if (null == cashProfileIpvgRow || cashProfileIpvgRow.CASHPROFILEPVGVALUE < 2) return result;
                    return cashProfileIpvgRow.CASHPROFILEPVGVALUE;
                }
            }

            /// <summary>
            /// Returns "" unless a non-empty mask string is stored.
            /// </summary>
            public String DiscountMask
            {
                get
                {
                    String result = "";
                    if (null == sPvgTable) return result;
                    CashProfileDataSet.CASHPROFILESPVGRow cashProfileSpvgRow;
                    cashProfileSpvgRow = sPvgTable.FindByCASHPROFILESPVGKEYCASHPROFILEID(
                        (int)CashSPvg.DiscountMask, cashProfileId);
                    if (null == cashProfileSpvgRow || cashProfileSpvgRow.IsCASHPROFILESPVGVALUENull() ||
                        cashProfileSpvgRow.CASHPROFILESPVGVALUE.Length == 0) return result;
                    return cashProfileSpvgRow.CASHPROFILESPVGVALUE;
                }
            }

            /// <summary>
            /// The value is kept as text in the string table and parsed with Int32.TryParse. Text
            /// that is not an integer, such as "3a", yields 0, while a negative number that parses,
            /// such as "-2", is returned as it is.
            /// </summary>
            public Int32 DiscountMaskPrefixCount
            {
                get
                {
                    Int32 result = 0;
                    if (null == sPvgTable) return result;
                    CashProfileDataSet.CASHPROFILESPVGRow cashProfileSpvgRow;
                    int value;
                    cashProfileSpvgRow = sPvgTable.FindByCASHPROFILESPVGKEYCASHPROFILEID(
                        (int)CashSPvg.DiscountMaskPrefixCount, cashProfileId);
                    if (null == cashProfileSpvgRow || cashProfileSpvgRow.IsCASHPROFILESPVGVALUENull() ||
                        cashProfileSpvgRow.CASHPROFILESPVGVALUE.Length == 0 ||
                        !Int32.TryParse(cashProfileSpvgRow.CASHPROFILESPVGVALUE, out value)) return result;
                    return value;
                }
            }

            /// <summary>
            /// Defaults to 15. A missing row or a stored value below 1 gives the default.
            /// </summary>
            public Int32 TimeErrorForWorkDayStatus
            {
                get
                {
                    Int32 result = 15;
                    if (null == iPvgTable) return result;
                    CashProfileDataSet.CASHPROFILEPVGRow cashProfileIpvgRow;
                    cashProfileIpvgRow = iPvgTable.FindByCASHPROFILEPVGKEYCASHPROFILEID(
                        (Int32)CashPvg.TimeErrorForWorkDayStatus, cashProfileId);
                    if (null == cashProfileIpvgRow || cashProfileIpvgRow.CASHPROFILEPVGVALUE < 1) return result;
                    return cashProfileIpvgRow.CASHPROFILEPVGVALUE;
                }
            }

            /// <summary>
            /// Values below 1 give 0, so the UInt32 cast only ever sees positive numbers. A stored
            /// 2 yields 2u.
            /// </summary>
            public UInt32 NumberCountForRoundDiscount
            {
                get
                {
                    UInt32 result = 0;
                    if (null == iPvgTable) return result;
                    CashProfileDataSet.CASHPROFILEPVGRow cashProfileIpvgRow;
                    cashProfileIpvgRow = iPvgTable.FindByCASHPROFILEPVGKEYCASHPROFILEID(
                        (Int32)CashPvg.NumberCountForRoundDiscount, cashProfileId);
                    if (null == cashProfileIpvgRow || cashProfileIpvgRow.CASHPROFILEPVGVALUE < 1) return result;
                    return (UInt32)cashProfileIpvgRow.CASHPROFILEPVGVALUE;
                }
            }

            /// <summary>
            /// This getter and the next three timeout getters share the default of 30 and reject
            /// stored values below 1. Each reads its own CashPvg key.
            /// </summary>
            public Int32 PCServerTimeOut
            {
                get
                {
                    Int32 result = 30;
                    if (null == iPvgTable) return result;
                    CashProfileDataSet.CASHPROFILEPVGRow cashProfileIpvgRow;
                    cashProfileIpvgRow = iPvgTable.FindByCASHPROFILEPVGKEYCASHPROFILEID(
                        (Int32)CashPvg.PCServerTimeOut, cashProfileId);
                    if (null == cashProfileIpvgRow || cashProfileIpvgRow.CASHPROFILEPVGVALUE < 1) return result;
                    return cashProfileIpvgRow.CASHPROFILEPVGVALUE;
                }
            }

            /// <summary>
            /// The lookup key is CashPvg.ApplicationServerTimeOut, whose name differs from the
            /// property's name.
            /// </summary>
            public Int32 AppServerTimeOut
            {
                get
                {
                    Int32 result = 30;
                    if (null == iPvgTable) return result;
                    CashProfileDataSet.CASHPROFILEPVGRow cashProfileIpvgRow;
                    cashProfileIpvgRow = iPvgTable.FindByCASHPROFILEPVGKEYCASHPROFILEID(
                        (Int32)CashPvg.ApplicationServerTimeOut, cashProfileId);
                    if (null == cashProfileIpvgRow || cashProfileIpvgRow.CASHPROFILEPVGVALUE < 1) return result;
                    return cashProfileIpvgRow.CASHPROFILEPVGVALUE;
                }
            }

            public Int32 DataServerTimeOut
            {
                get
                {
                    Int32 result = 30;
                    if (null == iPvgTable) return result;
                    CashProfileDataSet.CASHPROFILEPVGRow cashProfileIpvgRow;
                    cashProfileIpvgRow = iPvgTable.FindByCASHPROFILEPVGKEYCASHPROFILEID(
                        (Int32)CashPvg.DataServerTimeOut, cashProfileId);
                    if (null == cashProfileIpvgRow || cashProfileIpvgRow.CASHPROFILEPVGVALUE < 1) return result;
                    return cashProfileIpvgRow.CASHPROFILEPVGVALUE;
                }
            }

            public Int32 PrintServiceTimeOut
            {
                get
                {
                    Int32 result = 30;
                    if (null == iPvgTable) return result;
                    CashProfileDataSet.CASHPROFILEPVGRow cashProfileIpvgRow;
                    cashProfileIpvgRow = iPvgTable.FindByCASHPROFILEPVGKEYCASHPROFILEID(
                        (Int32)CashPvg.PrintServiceTimeOut, cashProfileId);
                    if (null == cashProfileIpvgRow || cashProfileIpvgRow.CASHPROFILEPVGVALUE < 1) return result;
                    return cashProfileIpvgRow.CASHPROFILEPVGVALUE;
                }
            }

            /// <summary>
            /// The result is nullable, and null means no scheme is set. That happens when the table
            /// or row is missing or the row holds 0 or a negative number; only positive ids are
            /// returned.
            /// </summary>
            public Int32? PrintSchemeId
            {
                get
                {
                    Int32? result = null;
                    if (null == iPvgTable) return result;
                    CashProfileDataSet.CASHPROFILEPVGRow printSchemeIdRow;
                    printSchemeIdRow = iPvgTable.FindByCASHPROFILEPVGKEYCASHPROFILEID(
                        (int)CashPvg.PrintSchemeId, cashProfileId);
                    if (null == printSchemeIdRow) return result;
                    if (0 >= printSchemeIdRow.CASHPROFILEPVGVALUE) return null;
                    return printSchemeIdRow.CASHPROFILEPVGVALUE;
                }
            }

            /// <summary>
            /// Follows the same rule as PrintSchemeId: a missing row, zero or a negative value
            /// gives null, and only a positive id is returned.
            /// </summary>
            public Int32? ExtGrpId
            {
                get
                {
                    Int32? result = null;
                    if (null == iPvgTable) return result;
                    CashProfileDataSet.CASHPROFILEPVGRow extGrpIdRow;
                    extGrpIdRow = iPvgTable.FindByCASHPROFILEPVGKEYCASHPROFILEID(
                        (int)CashPvg.ExtGrpId, cashProfileId);
                    if (null == extGrpIdRow) return result;
                    if (0 >= extGrpIdRow.CASHPROFILEPVGVALUE) return null;
                    return extGrpIdRow.CASHPROFILEPVGVALUE;
                }
            }

            /// <summary>
            /// The stored bytes are decoded with Encoding.Unicode, which reads them as UTF-16
            /// little-endian, so 4 bytes give 2 characters. Missing data gives "", whereas
            /// RestBonusPaymentFormMask gives null in the same case.
            /// </summary>
            public String AdditionalPrintInfoMask
            {
                get
                {
                    String result = "";
                    if (null == bPvgTable) return result;
                    CashProfileDataSet.CASHPROFILEBPVGRow cashProfileBpvgRow;
                    cashProfileBpvgRow = bPvgTable.FindByCASHPROFILEBPVGKEYCASHPROFILEID(
                        (int)CashBPvg.AdditionalPrintInfoMask, cashProfileId);
                    if (null == cashProfileBpvgRow || cashProfileBpvgRow.IsCASHPROFILEBPVGVALUENull()) return result;
                    return System.Text.Encoding.Unicode.GetString(cashProfileBpvgRow.CASHPROFILEBPVGVALUE);
                }
            }

            /// <summary>
            /// The stored integer is multiplied by 100 before it becomes a Money, so a stored 50
            /// yields new Money(5000). A negative value falls back to Money(0), and zero passes the
            /// check and also gives Money(0).
            /// </summary>
            public Money MaxBonusSumForPayment
            {
                get
                {
                    Money result = new Money(0);
                    if (null == iPvgTable) return result;
                    CashProfileDataSet.CASHPROFILEPVGRow cashProfileIpvgRow;
                    cashProfileIpvgRow = iPvgTable.FindByCASHPROFILEPVGKEYCASHPROFILEID(
                        (int)CashPvg.MaxBonusSumForPayment, cashProfileId);
                    if (null == cashProfileIpvgRow || cashProfileIpvgRow.CASHPROFILEPVGVALUE < 0) return result;
                    return new Money(cashProfileIpvgRow.CASHPROFILEPVGVALUE * 100);
                }
            }

            /// <summary>
            /// Defaults to 64. A stored value below 1 is rejected and also gives 64.
            /// </summary>
            public Int32 RightIndentForTouchScreen
            {
                get
                {
                    Int32 result = 64;
                    if (null == iPvgTable) return result;
                    CashProfileDataSet.CASHPROFILEPVGRow cashProfileIpvgRow;
                    cashProfileIpvgRow = iPvgTable.FindByCASHPROFILEPVGKEYCASHPROFILEID(
                        (int)CashPvg.RightIndentForTouchScreen, cashProfileId);
                    if (null == cashProfileIpvgRow || cashProfileIpvgRow.CASHPROFILEPVGVALUE < 1) return result;
                    return cashProfileIpvgRow.CASHPROFILEPVGVALUE;
                }
            }

            /// <summary>
            /// Defaults to 20. A stored value below 1 is rejected and also gives 20.
            /// </summary>
            public Int32 ExtButtonWidthForTouchScreen
            {
                get
                {
                    Int32 result = 20;
                    if (null == iPvgTable) return result;
                    CashProfileDataSet.CASHPROFILEPVGRow cashProfileIpvgRow;
                    cashProfileIpvgRow = iPvgTable.FindByCASHPROFILEPVGKEYCASHPROFILEID(
                        (int)CashPvg.ExtButtonWidthForTouchScreen, cashProfileId);
                    if (null == cashProfileIpvgRow || cashProfileIpvgRow.CASHPROFILEPVGVALUE < 1) return result;
                    return cashProfileIpvgRow.CASHPROFILEPVGVALUE;
                }
            }

            /// <summary>
            /// Unlike MaxBonusSumForPayment, the stored value goes to Money without the factor of
            /// 100, so a stored 50 yields new Money(50). Negative values give Money(0).
            /// </summary>
            public Money RestBonusPaymentSumForReceipt
            {
                get
                {
                    Money result = new Money(0);
                    if (null == iPvgTable) return result;
                    CashProfileDataSet.CASHPROFILEPVGRow cashProfileIpvgRow;
                    cashProfileIpvgRow = iPvgTable.FindByCASHPROFILEPVGKEYCASHPROFILEID(
                        (int)CashPvg.RestBonusPaymentSumForReceipt, cashProfileId);
                    if (null == cashProfileIpvgRow || cashProfileIpvgRow.CASHPROFILEPVGVALUE < 0) return result;
                    return new Money(cashProfileIpvgRow.CASHPROFILEPVGVALUE);
                }
            }

            /// <summary>
            /// Returns null when the table, row or value is missing. Otherwise the stored bytes are
            /// decoded as UTF-16 little-endian text.
            /// </summary>
            public String RestBonusPaymentFormMask
            {
                get
                {
                    String result = null;
                    if (null == bPvgTable) return result;
                    CashProfileDataSet.CASHPROFILEBPVGRow cashProfileBpvgRow;
                    cashProfileBpvgRow = bPvgTable.FindByCASHPROFILEBPVGKEYCASHPROFILEID(
                        (int)CashBPvg.RestBonusPaymentFormMask, cashProfileId);
                    if (null == cashProfileBpvgRow || cashProfileBpvgRow.IsCASHPROFILEBPVGVALUENull()) return result;
                    return System.Text.Encoding.Unicode.GetString(cashProfileBpvgRow.CASHPROFILEBPVGVALUE);
                }
            }

            /// <summary>
            /// Defaults to 3 only when the table or row is missing. Any stored integer is returned
            /// without a range check.
            /// </summary>
            public Int32 FindArtSymbol
            {
                get
                {
                    Int32 result = 3;
                    if (null == iPvgTable) return result;
                    CashProfileDataSet.CASHPROFILEPVGRow cashProfileIpvgRow;
                    cashProfileIpvgRow = iPvgTable.FindByCASHPROFILEPVGKEYCASHPROFILEID(
                        (int)CashPvg.FindArtSymbol, cashProfileId);
                    if (null == cashProfileIpvgRow) return result;
                    return cashProfileIpvgRow.CASHPROFILEPVGVALUE;
                }
            }

            /// <summary>
            /// Defaults to 1000 only when the table or row is missing. A stored 0 or a negative
            /// value is returned unchanged.
            /// </summary>
            public Int32 FindArtCount
            {
                get
                {
                    Int32 result = 1000;
                    if (null == iPvgTable) return result;
                    CashProfileDataSet.CASHPROFILEPVGRow cashProfileIpvgRow;
                    cashProfileIpvgRow = iPvgTable.FindByCASHPROFILEPVGKEYCASHPROFILEID(
                        (int)CashPvg.FindArtCount, cashProfileId);
                    if (null == cashProfileIpvgRow) return result;
                    return cashProfileIpvgRow.CASHPROFILEPVGVALUE;
                }
            }

            /// <summary>
            /// The default is a resource string looked up by number from CashDeskGlobalsStings, and
            /// the lookup runs on every call. A non-empty stored value overrides it.
            /// </summary>
            public String BonusPaymentSum
            {
                get
                {
                    String result = CashDeskGlobalsStings.GetString(2638);
                    if (null == sPvgTable) return result;
                    CashProfileDataSet.CASHPROFILESPVGRow cashProfileSpvgRow;
                    cashProfileSpvgRow = sPvgTable.FindByCASHPROFILESPVGKEYCASHPROFILEID(
                        (int)CashSPvg.BonusPaymentSum, cashProfileId);
                    if (null == cashProfileSpvgRow || cashProfileSpvgRow.IsCASHPROFILESPVGVALUENull() ||
                        cashProfileSpvgRow.CASHPROFILESPVGVALUE.Length == 0) return result;
                    return cashProfileSpvgRow.CASHPROFILESPVGVALUE;
                }
            }

            /// <summary>
            /// Follows the same pattern as BonusPaymentSum, with its own resource string as the
            /// default and the CashSPvg.ClientBonuses key.
            /// </summary>
            public String ClientBonuses
            {
                get
                {
                    String result = CashDeskGlobalsStings.GetString(2637);
                    if (null == sPvgTable) return result;
                    CashProfileDataSet.CASHPROFILESPVGRow cashProfileSpvgRow;
                    cashProfileSpvgRow = sPvgTable.FindByCASHPROFILESPVGKEYCASHPROFILEID(
                        (int)CashSPvg.ClientBonuses, cashProfileId);
                    if (null == cashProfileSpvgRow || cashProfileSpvgRow.IsCASHPROFILESPVGVALUENull() ||
                        cashProfileSpvgRow.CASHPROFILESPVGVALUE.Length == 0) return result;
                    return cashProfileSpvgRow.CASHPROFILESPVGVALUE;
                }
            }

            /// <summary>
            /// Follows the same pattern as BonusPaymentSum, with its own resource string as the
            /// default and the CashSPvg.Bonuses key.
            /// </summary>
            public String Bonuses
            {
                get
                {
                    String result = CashDeskGlobalsStings.GetString(2636);
                    if (null == sPvgTable) return result;
                    CashProfileDataSet.CASHPROFILESPVGRow cashProfileSpvgRow;
                    cashProfileSpvgRow = sPvgTable.FindByCASHPROFILESPVGKEYCASHPROFILEID(
                        (int)CashSPvg.Bonuses, cashProfileId);
                    if (null == cashProfileSpvgRow || cashProfileSpvgRow.IsCASHPROFILESPVGVALUENull() ||
                        cashProfileSpvgRow.CASHPROFILESPVGVALUE.Length == 0) return result;
                    return cashProfileSpvgRow.CASHPROFILESPVGVALUE;
                }
            }

            /// <summary>
            /// Uses the same precedence as ReceiptFooter: sareaRow's RECEIPTENDFOOTER first, then
            /// the CashSPvg.ReceiptEndFooter string, then an empty array. Empty segments between
            /// separators are kept as empty lines.
            /// </summary>
            public String[] ReceiptEndFooter
            {
                get
                {
                    if (null != sareaRow && !sareaRow.IsRECEIPTENDFOOTERNull() &&
                        !String.IsNullOrEmpty(sareaRow.RECEIPTENDFOOTER))
                    {
                        return sareaRow.RECEIPTENDFOOTER.Split(new Char[] { ';' });
                    }

                    String[] result = new String[] { };
                    if (null == sPvgTable) return result;
                    CashProfileDataSet.CASHPROFILESPVGRow cashProfileSpvgRow;
                    cashProfileSpvgRow = sPvgTable.FindByCASHPROFILESPVGKEYCASHPROFILEID(
                        (int)CashSPvg.ReceiptEndFooter, cashProfileId);
                    if (null == cashProfileSpvgRow || cashProfileSpvgRow.IsCASHPROFILESPVGVALUENull() ||
                        cashProfileSpvgRow.CASHPROFILESPVGVALUE.Length == 0) return result;
                    return cashProfileSpvgRow.CASHPROFILESPVGVALUE.Split(new Char[] { ';' });
                }
            }

            /// <summary>
            /// Uses the same precedence as ReceiptFooter: sareaRow's RECEIPTFIRSTHEADER first, then
            /// the CashSPvg.ReceiptFirstHeader string, then an empty array. The text is split on
            /// ';'.
            /// </summary>
            public String[] ReceiptFirstHeader
            {
                get
                {
                    if (null != sareaRow && !sareaRow.IsRECEIPTFIRSTHEADERNull() &&
                        !String.IsNullOrEmpty(sareaRow.RECEIPTFIRSTHEADER))
                    {
                        return sareaRow.RECEIPTFIRSTHEADER.Split(new Char[] { ';' });
                    }

                    String[] result = new String[] { };
                    if (null == sPvgTable) return result;
                    CashProfileDataSet.CASHPROFILESPVGRow cashProfileSpvgRow;
                    cashProfileSpvgRow = sPvgTable.FindByCASHPROFILESPVGKEYCASHPROFILEID(
                        (int)CashSPvg.ReceiptFirstHeader, cashProfileId);
                    if (null == cashProfileSpvgRow || cashProfileSpvgRow.IsCASHPROFILESPVGVALUENull() ||
                        cashProfileSpvgRow.CASHPROFILESPVGVALUE.Length == 0) return result;
                    return cashProfileSpvgRow.CASHPROFILESPVGVALUE.Split(new Char[] { ';' });
                }
            }

            /// <summary>
            /// The default is a resource string from CashDeskGlobalsStings. It is replaced only by
            /// a non-empty stored value.
            /// </summary>
            public String ReceiptNumberForNoFiscalReceipt
            {
                get
                {
                    String result = CashDeskGlobalsStings.GetString(2678);
                    if (null == sPvgTable) return result;
                    CashProfileDataSet.CASHPROFILESPVGRow cashProfileSpvgRow;
                    cashProfileSpvgRow = sPvgTable.FindByCASHPROFILESPVGKEYCASHPROFILEID(
                        (int)CashSPvg.ReceiptNumberForNoFiscalReceipt, cashProfileId);
                    if (null == cashProfileSpvgRow || cashProfileSpvgRow.IsCASHPROFILESPVGVALUENull() ||
                        cashProfileSpvgRow.CASHPROFILESPVGVALUE.Length == 0) return result;
                    return cashProfileSpvgRow.CASHPROFILESPVGVALUE;
                }
            }

            /// <summary>
            /// This is the refund counterpart of ReceiptNumberForNoFiscalReceipt. It uses its own
            /// resource string as the default and is replaced only by a non-empty stored value.
            /// </summary>
            public String ReceiptNumberForNoFiscalRefundReceipt
            {
                get
                {
                    String result = CashDeskGlobalsStings.GetString(2679);
                    if (null == sPvgTable) return result;
                    CashProfileDataSet.CASHPROFILESPVGRow cashProfileSpvgRow;
                    cashProfileSpvgRow = sPvgTable.FindByCASHPROFILESPVGKEYCASHPROFILEID(
                        (int)CashSPvg.ReceiptNumberForNoFiscalRefundReceipt, cashProfileId);
                    if (null == cashProfileSpvgRow || cashProfileSpvgRow.IsCASHPROFILESPVGVALUENull() ||
                        cashProfileSpvgRow.CASHPROFILESPVGVALUE.Length == 0) return result;
                    return cashProfileSpvgRow.CASHPROFILESPVGVALUE;
                }
            }

            /// <summary>
            /// Defaults to 2 only when the table or row is missing. A stored value, zero or
            /// negative included, is returned without checks.
            /// </summary>
            public Int32 TimeForForceCloseWorkDay
            {
                get
                {
                    Int32 result = 2;
                    if (null == iPvgTable) return result;
                    CashProfileDataSet.CASHPROFILEPVGRow cashProfileIpvgRow;
                    cashProfileIpvgRow = iPvgTable.FindByCASHPROFILEPVGKEYCASHPROFILEID(
                        (Int32)CashPvg.TimeForForceCloseWorkDay, cashProfileId);
                    if (null == cashProfileIpvgRow) return result;
                    return cashProfileIpvgRow.CASHPROFILEPVGVALUE;
                }
            }

            /// <summary>
            /// Unlike NumberCountForRoundDiscount, zero passes the check here. Only negative values
            /// fall back to 0, so the UInt32 cast never sees a negative number.
            /// </summary>
            public UInt32 RoundAllSumValue
            {
                get
                {
                    UInt32 result = 0;
                    if (null == iPvgTable) return result;
                    CashProfileDataSet.CASHPROFILEPVGRow cashProfileIpvgRow;
                    cashProfileIpvgRow = iPvgTable.FindByCASHPROFILEPVGKEYCASHPROFILEID(
                        (Int32)CashPvg.RoundAllSumValue, cashProfileId);
                    if (null == cashProfileIpvgRow || cashProfileIpvgRow.CASHPROFILEPVGVALUE < 0) return result;
                    return (UInt32)cashProfileIpvgRow.CASHPROFILEPVGVALUE;
                }
            }

            /// <summary>
            /// Defaults to 1 only when the table or row is missing. A stored 0 is returned as 0 and
            /// is not raised to the default.
            /// </summary>
            public Int32 MinPasswordSymbolCount
            {
                get
                {
                    Int32 result = 1;
                    if (null == iPvgTable) return result;
                    CashProfileDataSet.CASHPROFILEPVGRow cashProfileIpvgRow;
                    cashProfileIpvgRow = iPvgTable.FindByCASHPROFILEPVGKEYCASHPROFILEID(
                        (Int32)CashPvg.MinPasswordSymbolCount, cashProfileId);
                    if (null == cashProfileIpvgRow) return result;
                    return cashProfileIpvgRow.CASHPROFILEPVGVALUE;
                }
            }

            /// <summary>
            /// The port is read from the string table, not the integer table, and then parsed.
            /// Missing, empty or non-numeric text gives 8002. A parsed value is returned without a
            /// range check, so "70000" yields 70000.
            /// </summary>
            public int RemoteControlLocalPort
            {
                get
                {
                    int result = 8002;
                    if (null == sPvgTable) return result;
                    int value;
                    CashProfileDataSet.CASHPROFILESPVGRow cashProfileSpvgRow;
                    cashProfileSpvgRow = sPvgTable.FindByCASHPROFILESPVGKEYCASHPROFILEID(
                        (int)CashSPvg.RemouteControlLocalPort, cashProfileId);
                    if (null == cashProfileSpvgRow || cashProfileSpvgRow.IsCASHPROFILESPVGVALUENull() ||
                        cashProfileSpvgRow.CASHPROFILESPVGVALUE.Length == 0 ||
                        !Int32.TryParse(cashProfileSpvgRow.CASHPROFILESPVGVALUE, out value)) return result;
                    return value;
                }
            }

            /// <summary>
            /// The default is a host:port string for the local machine. An empty stored value also
            /// falls back to it.
            /// </summary>
            public String RemoteAdminServicePath
            {
                get
                {
                    // Resulting string
                    String result = "127.0.0.1:8001";

                    if (null == sPvgTable) return result;
                    CashProfileDataSet.CASHPROFILESPVGRow cashProfileSpvgRow;
                    cashProfileSpvgRow = sPvgTable.FindByCASHPROFILESPVGKEYCASHPROFILEID(
                        (int)CashSPvg.RemouteAdminServicePath, cashProfileId);
                    if (null == cashProfileSpvgRow || cashProfileSpvgRow.IsCASHPROFILESPVGVALUENull() ||
                        cashProfileSpvgRow.CASHPROFILESPVGVALUE.Length == 0) return result;
                    return cashProfileSpvgRow.CASHPROFILESPVGVALUE;
                }
            }

            /// <summary>
            /// Defaults to 0 when there is no table or row. Any stored integer is returned as it
            /// is.
            /// </summary>
            public Int32 ArtHotKeySetId
            {
                get
                {
                    Int32 result = 0;
                    if (null == iPvgTable) return result;
                    CashProfileDataSet.CASHPROFILEPVGRow cashProfileIpvgRow;
                    cashProfileIpvgRow = iPvgTable.FindByCASHPROFILEPVGKEYCASHPROFILEID(
                        (int)CashPvg.ArtHotKeySetId, cashProfileId);
                    if (null == cashProfileIpvgRow) return result;
                    return cashProfileIpvgRow.CASHPROFILEPVGVALUE;
                }
            }
        }

        public partial class FastKey
        {

            /// <summary>
            /// Casting the integer to FastKeys accepts any value, including values that match no
            /// named member. The two description strings are stored as passed in, and
            /// shortDescription is derived from the key argument by GetShortDescription instead of
            /// being supplied by the caller.
            /// </summary>
            public FastKey(Int32 fastKey, Keys key, string description, string extDescription)
            {
                this.key = key;
                this.fastKeyValue = (FastKeys)fastKey;
                this.description = description;
                this.extDescription = extDescription;
                this.shortDescription = GetShortDescription(key);
            }
        }
    }
}
