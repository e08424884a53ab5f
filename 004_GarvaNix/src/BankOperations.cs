/*
 * Sends one card operation to the native terminal library as XML and turns the XML reply into a
 * ResultOperation. ExecuteBankOperation drives the sequence: GenerateXml writes an OperationDataRq
 * request into a shared memory stream and reads it back as a string, and CardOperation passes that
 * string to the native entry point and fills _xmlOut. ParseResult then trims or replaces the reply
 * through ValidateXmlResult and pulls fields out by element name. Any exception along the way is
 * wrapped into the returned result rather than thrown, with a compact text description of the
 * request attached.
 */
#region using

using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Xml;
using GarvaNix.BaseTypes;

#endregion

namespace GarvaNix
{
    /// <summary>
    /// Holds one set of buffers per instance; GtBank creates a fresh instance for every call, so
    /// the stream and reply builder never carry data from one operation into the next.
    /// </summary>
    internal class BankOperations
    {
        #region Fields

        /// <summary>
        /// Backing store for both _xmlWriter and _xmlReader; writing leaves the position at the
        /// end, so the stream has to be rewound before it is read.
        /// </summary>
        private readonly MemoryStream _memoryStream;
        private readonly StreamReader _xmlReader;

        private readonly XmlTextWriter _xmlWriter;
        /// <summary>
        /// Not readonly because the native call's out parameter replaces this builder with the
        /// reply; ParseResult reads whatever the last CardOperation left here.
        /// </summary>
        private StringBuilder _xmlOut;

        /// <summary>
        /// Relative path, so it resolves against the process working directory; it is read only on
        /// Unix, when the in-memory reply lacks its closing tag.
        /// </summary>
        private const String FileResult = "EPOSRS.XML";

        #endregion

        #region Constructors

        internal BankOperations()
        {
            // Starts with one mebibyte of capacity; the stream still grows if a request is longer.
            _memoryStream = new MemoryStream(1048576);
            _memoryStream.SetLength(0);
            _memoryStream.Seek(0, SeekOrigin.Begin);
            // Writer and reader wrap the same stream with the system default encoding, so the
            // bytes written are decoded with that same encoding when they are read back.
            _xmlWriter = new XmlTextWriter(_memoryStream, Encoding.Default);
            _xmlReader = new StreamReader(_memoryStream, Encoding.Default);
            _xmlOut = new StringBuilder(1048576);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Truncates the shared stream to zero length and puts the position back at the start.
        /// </summary>
        private void ClearCache()
        {
            _memoryStream.SetLength(0);
            _memoryStream.Seek(0, SeekOrigin.Begin);
        }

        private String GenerateXml(Operation op)
        {
            // Without the reset, ReadToEnd would also return the text of earlier requests written
            // to the same stream.
            ClearCache();

            // WriteStartDocument is never called, so no XML declaration is written and the request
            // is the bare root element.
            _xmlWriter.WriteStartElement("OperationDataRq");

            // A scenario whose enum value is 0 is sent under its enum name; any other value is
            // sent as the literal text 2Step.
            _xmlWriter.WriteElementString("Scenary", (Int32) op.Scenary == 0 ? op.Scenary.ToString() : "2Step");

            _xmlWriter.WriteElementString("OperationType", op.OperationType.ToString());

            // Optional elements are written only when set, so requests such as a day close carry
            // just the scenario and the type.
            if (op.Amount.HasValue)
            {
                // The 0.## format drops trailing zeros and rounds to two decimals in the current
                // culture, e.g. 100m becomes 100 and 12.345m becomes 12.35.
                _xmlWriter.WriteElementString("Amount", op.Amount.Value.ToString("0.##"));
            }
            if (!String.IsNullOrEmpty(op.Currency))
            {
                _xmlWriter.WriteElementString("Currency", op.Currency);
            }
            if (op.OriginalCode.HasValue)
            {
                _xmlWriter.WriteElementString("OriginalCode", op.OriginalCode.Value.ToString("D"));
            }
            if (op.DetailReport.HasValue)
            {
                _xmlWriter.WriteElementString("DetailReport", op.DetailReport.Value.ToString());
            }
            _xmlWriter.WriteEndElement();

            // Flush pushes the writer's buffered text into the stream before the stream is rewound
            // and read.
            _xmlWriter.Flush();

            _memoryStream.Seek(0, SeekOrigin.Begin);

            return _xmlReader.ReadToEnd();
        }

        /// <summary>
        /// Builds the comma-separated request summary used in the exception message. A missing
        /// amount, original code or detail report becomes -1 and an empty currency becomes a fixed
        /// placeholder word, so a reverse-last request reads as
        /// scenario,ReverseLast,-1,placeholder,-1,-1.
        /// </summary>
        private static String GetOperationDescription(Operation op)
        {
            var defaultValue = -1;
            return String.Format("{0},{1},{2},{3},{4},{5}",
                                 op.Scenary.ToString(),
                                 op.OperationType.ToString(),
                                 op.Amount.HasValue ? op.Amount : defaultValue,
                                 String.IsNullOrEmpty(op.Currency) ? "пусто" : op.Currency,
                                 op.OriginalCode.HasValue ? op.OriginalCode : defaultValue,
                                 op.DetailReport.HasValue ? (Int32) op.DetailReport.Value : defaultValue);
        }

        /// <summary>
        /// Cuts the reply right after the first closing OperationResultRs tag, discarding any bytes
        /// the native buffer holds beyond it.
        /// </summary>
        private String ValidateXmlResult(String xml)
        {
            if (!String.IsNullOrEmpty(xml) && xml.Contains("</OperationResultRs>"))
            {
                return xml.Substring(0, xml.IndexOf("</OperationResultRs>", StringComparison.Ordinal) + "</OperationResultRs>".Length);
            }

            // Without that tag, Unix waits half a second and reads the result file instead; if
            // that read fails the exception is swallowed and the original text is returned, so
            // LoadXml then fails on it.
            if (Environment.OSVersion.Platform == PlatformID.Unix)
            {
                try
                {
                    Thread.Sleep(500);
                    return File.ReadAllText(FileResult);
                }
                catch (Exception)
                {
                }
            }

            return xml;
        }

        private ResultOperation ParseResult()
        {
            var xmlDoc = new XmlDocument();
            String result = _xmlOut.ToString();
            // LoadXml throws on empty or malformed text, and that exception propagates to the
            // catch in ExecuteBankOperation.
            xmlDoc.LoadXml(ValidateXmlResult(result));
            var resultOp = new ResultOperation();

            // Each double-slash query takes the first matching element anywhere in the reply, and
            // a missing element leaves the result's default in place; Int32.Parse throws on
            // non-numeric text.
            XmlNode xmlNode = xmlDoc.SelectSingleNode("//ResultCode");
            if (xmlNode != null)
            {
                resultOp.ResultCode = Int32.Parse(xmlNode.InnerText);
            }

            xmlNode = xmlDoc.SelectSingleNode("//ResultText");
            if (xmlNode != null)
            {
                resultOp.ResultText = xmlNode.InnerText;
            }

            xmlNode = xmlDoc.SelectSingleNode("//ChequeText");
            if (xmlNode != null)
            {
                resultOp.ChequeText = xmlNode.InnerText;
            }

            xmlNode = xmlDoc.SelectSingleNode("//ChequeCount");
            if (xmlNode != null)
            {
                resultOp.ChequeCount = Int32.Parse(xmlNode.InnerText);
            }

            xmlNode = xmlDoc.SelectSingleNode("//OriginalCode");
            if (xmlNode != null)
            {
                resultOp.OriginalCode = Int32.Parse(xmlNode.InnerText);
            }

            xmlNode = xmlDoc.SelectSingleNode("//CardNumber");
            if (xmlNode != null)
            {
                resultOp.CardNumber = xmlNode.InnerText;
            }

            xmlNode = xmlDoc.SelectSingleNode("//AuthCode");
            if (xmlNode != null)
            {
                resultOp.AuthCode = xmlNode.InnerText;
            }

            xmlNode = xmlDoc.SelectSingleNode("//Totals");
            if (xmlNode != null)
            {
                var total = new Totals();

                // Because the path starts at the document root rather than under Totals, the first
                // SaleAmt anywhere in the reply is taken; the same holds for the other totals
                // below.
                XmlNode totalNode = xmlNode.SelectSingleNode("//SaleAmt");
                if (totalNode != null)
                {
                    // decimal.Parse reads the text with the current culture's number format.
                    total.SaleAmt = decimal.Parse(totalNode.InnerText);
                }

                totalNode = xmlNode.SelectSingleNode("//SaleCount");
                if (totalNode != null)
                {
                    total.SaleCount = decimal.Parse(totalNode.InnerText);
                }

                totalNode = xmlNode.SelectSingleNode("//ReversalAmt");
                if (totalNode != null)
                {
                    total.ReversalAmt = decimal.Parse(totalNode.InnerText);
                }

                totalNode = xmlNode.SelectSingleNode("//ReversalCount");
                if (totalNode != null)
                {
                    total.ReversalCount = decimal.Parse(totalNode.InnerText);
                }

                totalNode = xmlNode.SelectSingleNode("//ReturnAmt");
                if (totalNode != null)
                {
                    total.ReturnAmt = decimal.Parse(totalNode.InnerText);
                }

                totalNode = xmlNode.SelectSingleNode("//ReturnCount");
                if (totalNode != null)
                {
                    total.ReturnCount = decimal.Parse(totalNode.InnerText);
                }

                totalNode = xmlNode.SelectSingleNode("//TotalAmt");
                if (totalNode != null)
                {
                    total.TotalAmt = decimal.Parse(totalNode.InnerText);
                }

                totalNode = xmlNode.SelectSingleNode("//TotalCount");
                if (totalNode != null)
                {
                    total.TotalCount = decimal.Parse(totalNode.InnerText);
                }

                resultOp.Total = total;
            }
            return resultOp;
        }

        #endregion

        #region Internal methods

        /// <summary>
        /// Runs one operation end to end and never throws. On success the result type follows the
        /// terminal's code; on any exception the result is marked IsException and carries a
        /// BankOperationException whose message names the request.
        /// </summary>
        internal ResultOperation ExecuteBankOperation(Operation op)
        {
            try
            {
                CardOperation(GenerateXml(op), out _xmlOut);

                ResultOperation operation = ParseResult();

                // Only a ResultCode of 0 counts as success; a reply without a ResultCode element
                // keeps ResultOperation's default code.
                operation.OperationResultType = operation.ResultCode == 0 ? ResultType.Success : ResultType.Error;
                return operation;
            }
            catch (Exception ex)
            {
                // OperationResultType is not set on this path, so callers need IsException to
                // recognise it.
                return new ResultOperation
                           {
                               IsException = true,
                               Exception =
                                   new BankOperationException(
                                   String.Format("Ошибка при выполнении банковской операции ({0})",
                                                 GetOperationDescription(op)), ex)
                           };
            }
        }

        #endregion

        #region Dll imports

        /// <summary>
        /// Native entry point in the epos library, called with stdcall and ANSI strings; the reply
        /// comes back through the out builder, which replaces _xmlOut.
        /// </summary>
        [DllImport(@"epos", EntryPoint = "PerformCardOperation", CharSet = CharSet.Ansi,
            CallingConvention = CallingConvention.StdCall)]
        static extern void CardOperation([MarshalAs(UnmanagedType.LPStr)] String xmlIn,
                                         [MarshalAs(UnmanagedType.LPStr)] out StringBuilder xmlOut);

        #endregion
    }
}
