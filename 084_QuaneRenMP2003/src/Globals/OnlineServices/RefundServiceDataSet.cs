using System;
using System.Collections;
using System.Data;
using System.Runtime.Serialization;

namespace QuaneRen.MP2003.Globals.OnlineServices
{
    /// <summary>
    /// A receipt as the refund service describes it for printing and refunds: the header, its payments,
    /// its sold positions and its refunded positions, joined by the receipt key.
    /// </summary>
    [Serializable]
    public class RefundServiceDataSet : DataSet
    {
        private ReceiptHeaderDataTable tableReceiptHeader;
        private ReceiptPaymentDataTable tableReceiptPayment;
        private ReceiptPositionDataTable tableReceiptPosition;
        private ReceiptRefundPositionDataTable tableReceiptRefundPosition;

        public RefundServiceDataSet()
        {
            InitClass();
        }

        /// <summary>
        /// Rebuilds the typed tables and reads the rows back after remoting.
        /// </summary>
        protected RefundServiceDataSet(SerializationInfo info, StreamingContext context) : base(info, context, false)
        {
            InitClass();
            GetSerializationData(info, context);
        }

        public ReceiptHeaderDataTable ReceiptHeader
        {
            get { return tableReceiptHeader; }
        }

        public ReceiptPaymentDataTable ReceiptPayment
        {
            get { return tableReceiptPayment; }
        }

        public ReceiptPositionDataTable ReceiptPosition
        {
            get { return tableReceiptPosition; }
        }

        public ReceiptRefundPositionDataTable ReceiptRefundPosition
        {
            get { return tableReceiptRefundPosition; }
        }

        private void InitClass()
        {
            DataSetName = "RefundServiceDataSet";
            tableReceiptHeader = new ReceiptHeaderDataTable();
            Tables.Add(tableReceiptHeader);
            tableReceiptPayment = new ReceiptPaymentDataTable();
            Tables.Add(tableReceiptPayment);
            tableReceiptPosition = new ReceiptPositionDataTable();
            Tables.Add(tableReceiptPosition);
            tableReceiptRefundPosition = new ReceiptRefundPositionDataTable();
            Tables.Add(tableReceiptRefundPosition);
            Relations.Add(new DataRelation("ReceiptHeader_ReceiptPayment", new DataColumn[] { tableReceiptHeader.Columns["SareaId"], tableReceiptHeader.Columns["SystemId"], tableReceiptHeader.Columns["SessId"], tableReceiptHeader.Columns["SRecNum"] }, new DataColumn[] { tableReceiptPayment.Columns["SareaId"], tableReceiptPayment.Columns["SystemId"], tableReceiptPayment.Columns["SessId"], tableReceiptPayment.Columns["SRecNum"] }, false));
            Relations.Add(new DataRelation("ReceiptHeader_ReceiptPosition", new DataColumn[] { tableReceiptHeader.Columns["SareaId"], tableReceiptHeader.Columns["SystemId"], tableReceiptHeader.Columns["SessId"], tableReceiptHeader.Columns["SRecNum"] }, new DataColumn[] { tableReceiptPosition.Columns["SareaId"], tableReceiptPosition.Columns["SystemId"], tableReceiptPosition.Columns["SessId"], tableReceiptPosition.Columns["SRecNum"] }, false));
            Relations.Add(new DataRelation("ReceiptHeader_ReceiptRefundPosition", new DataColumn[] { tableReceiptHeader.Columns["SareaId"], tableReceiptHeader.Columns["SystemId"], tableReceiptHeader.Columns["SessId"], tableReceiptHeader.Columns["SRecNum"] }, new DataColumn[] { tableReceiptRefundPosition.Columns["SareaId"], tableReceiptRefundPosition.Columns["SystemId"], tableReceiptRefundPosition.Columns["SessId"], tableReceiptRefundPosition.Columns["SRecNum"] }, false));
        }

        [Serializable]
        public class ReceiptHeaderDataTable : DataTable, IEnumerable
        {
            public ReceiptHeaderDataTable() : base("ReceiptHeader")
            {
                Columns.Add("SareaId", typeof(int));
                Columns.Add("SystemId", typeof(int));
                Columns.Add("SessId", typeof(int));
                Columns.Add("SRecNum", typeof(int));
                Columns.Add("FRecNum", typeof(string));
                Columns.Add("ReceiptTime", typeof(System.DateTime));
                Columns.Add("ReceiptSum", typeof(decimal));
                Columns.Add("ReceiptDisc", typeof(decimal));
                Columns.Add("PrinterSerialNum", typeof(string));
                Columns.Add("DCardId", typeof(string));
                Columns.Add("ClientId", typeof(int));
                Columns.Add("ClientName", typeof(string));
                Columns.Add("CashierId", typeof(int));
                Columns.Add("CashierName", typeof(string));
                PrimaryKey = new DataColumn[] { Columns["SareaId"], Columns["SystemId"], Columns["SessId"], Columns["SRecNum"] };
            }

            protected ReceiptHeaderDataTable(SerializationInfo info, StreamingContext context) : base(info, context)
            {
            }

            public ReceiptHeaderRow NewReceiptHeaderRow()
            {
                return (ReceiptHeaderRow)NewRow();
            }

            public void AddReceiptHeaderRow(ReceiptHeaderRow row)
            {
                Rows.Add(row);
            }

            public IEnumerator GetEnumerator()
            {
                return Rows.GetEnumerator();
            }

            protected override Type GetRowType()
            {
                return typeof(ReceiptHeaderRow);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new ReceiptHeaderRow(builder);
            }
        }

        public class ReceiptHeaderRow : DataRow
        {
            internal ReceiptHeaderRow(DataRowBuilder builder) : base(builder)
            {
            }

            public int SareaId { get { return (int)this["SareaId"]; } set { this["SareaId"] = value; } }
            public int SystemId { get { return (int)this["SystemId"]; } set { this["SystemId"] = value; } }
            public int SessId { get { return (int)this["SessId"]; } set { this["SessId"] = value; } }
            public int SRecNum { get { return (int)this["SRecNum"]; } set { this["SRecNum"] = value; } }
            public string FRecNum { get { return (string)this["FRecNum"]; } set { this["FRecNum"] = value; } }
            public System.DateTime ReceiptTime { get { return (System.DateTime)this["ReceiptTime"]; } set { this["ReceiptTime"] = value; } }
            public decimal ReceiptSum { get { return (decimal)this["ReceiptSum"]; } set { this["ReceiptSum"] = value; } }
            public decimal ReceiptDisc { get { return (decimal)this["ReceiptDisc"]; } set { this["ReceiptDisc"] = value; } }
            public string PrinterSerialNum { get { return (string)this["PrinterSerialNum"]; } set { this["PrinterSerialNum"] = value; } }
            public string DCardId { get { return (string)this["DCardId"]; } set { this["DCardId"] = value; } }
            public int ClientId { get { return (int)this["ClientId"]; } set { this["ClientId"] = value; } }
            public string ClientName { get { return (string)this["ClientName"]; } set { this["ClientName"] = value; } }
            public int CashierId { get { return (int)this["CashierId"]; } set { this["CashierId"] = value; } }
            public string CashierName { get { return (string)this["CashierName"]; } set { this["CashierName"] = value; } }

            public ReceiptPaymentRow[] GetReceiptPaymentRows()
            {
                return (ReceiptPaymentRow[])GetChildRows(Table.DataSet.Relations["ReceiptHeader_ReceiptPayment"]);
            }

            public ReceiptPositionRow[] GetReceiptPositionRows()
            {
                return (ReceiptPositionRow[])GetChildRows(Table.DataSet.Relations["ReceiptHeader_ReceiptPosition"]);
            }

            public ReceiptRefundPositionRow[] GetReceiptRefundPositionRows()
            {
                return (ReceiptRefundPositionRow[])GetChildRows(Table.DataSet.Relations["ReceiptHeader_ReceiptRefundPosition"]);
            }

        }

        [Serializable]
        public class ReceiptPaymentDataTable : DataTable, IEnumerable
        {
            public ReceiptPaymentDataTable() : base("ReceiptPayment")
            {
                Columns.Add("SareaId", typeof(int));
                Columns.Add("SystemId", typeof(int));
                Columns.Add("SessId", typeof(int));
                Columns.Add("SRecNum", typeof(int));
                Columns.Add("SalesNum", typeof(int));
                Columns.Add("PaymentType", typeof(int));
                Columns.Add("PaymentSum", typeof(decimal));
                Columns.Add("CardInfo", typeof(string));
                Columns.Add("CardTransactionInfo", typeof(string));
            }

            protected ReceiptPaymentDataTable(SerializationInfo info, StreamingContext context) : base(info, context)
            {
            }

            public ReceiptPaymentRow NewReceiptPaymentRow()
            {
                return (ReceiptPaymentRow)NewRow();
            }

            public void AddReceiptPaymentRow(ReceiptPaymentRow row)
            {
                Rows.Add(row);
            }

            public IEnumerator GetEnumerator()
            {
                return Rows.GetEnumerator();
            }

            protected override Type GetRowType()
            {
                return typeof(ReceiptPaymentRow);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new ReceiptPaymentRow(builder);
            }
        }

        public class ReceiptPaymentRow : DataRow
        {
            internal ReceiptPaymentRow(DataRowBuilder builder) : base(builder)
            {
            }

            public int SareaId { get { return (int)this["SareaId"]; } set { this["SareaId"] = value; } }
            public int SystemId { get { return (int)this["SystemId"]; } set { this["SystemId"] = value; } }
            public int SessId { get { return (int)this["SessId"]; } set { this["SessId"] = value; } }
            public int SRecNum { get { return (int)this["SRecNum"]; } set { this["SRecNum"] = value; } }
            public int SalesNum { get { return (int)this["SalesNum"]; } set { this["SalesNum"] = value; } }
            public int PaymentType { get { return (int)this["PaymentType"]; } set { this["PaymentType"] = value; } }
            public decimal PaymentSum { get { return (decimal)this["PaymentSum"]; } set { this["PaymentSum"] = value; } }
            public string CardInfo { get { return (string)this["CardInfo"]; } set { this["CardInfo"] = value; } }
            public string CardTransactionInfo { get { return (string)this["CardTransactionInfo"]; } set { this["CardTransactionInfo"] = value; } }

            public bool IsCardTransactionInfoNull()
            {
                return IsNull("CardTransactionInfo");
            }

        }

        [Serializable]
        public class ReceiptPositionDataTable : DataTable, IEnumerable
        {
            public ReceiptPositionDataTable() : base("ReceiptPosition")
            {
                Columns.Add("SareaId", typeof(int));
                Columns.Add("SystemId", typeof(int));
                Columns.Add("SessId", typeof(int));
                Columns.Add("SRecNum", typeof(int));
                Columns.Add("SalesNum", typeof(int));
                Columns.Add("ArtCode", typeof(int));
                Columns.Add("ArtId", typeof(int));
                Columns.Add("ArtName", typeof(string));
                Columns.Add("PackId", typeof(int));
                Columns.Add("PackName", typeof(string));
                Columns.Add("Barcode", typeof(string));
                Columns.Add("UnitId", typeof(int));
                Columns.Add("UnitName", typeof(string));
                Columns.Add("QuantMask", typeof(int));
                Columns.Add("QuantityType", typeof(int));
                Columns.Add("Quantity", typeof(int));
                Columns.Add("Price", typeof(decimal));
                Columns.Add("Discount", typeof(decimal));
                Columns.Add("Cost", typeof(decimal));
                Columns.Add("TaxId", typeof(int));
                Columns.Add("TaxName", typeof(string));
                Columns.Add("TaxValue", typeof(int));
                Columns.Add("PrintedPrimary", typeof(bool));
                Columns.Add("PrintedSecondary", typeof(bool));
            }

            protected ReceiptPositionDataTable(SerializationInfo info, StreamingContext context) : base(info, context)
            {
            }

            public ReceiptPositionRow NewReceiptPositionRow()
            {
                return (ReceiptPositionRow)NewRow();
            }

            public void AddReceiptPositionRow(ReceiptPositionRow row)
            {
                Rows.Add(row);
            }

            public IEnumerator GetEnumerator()
            {
                return Rows.GetEnumerator();
            }

            protected override Type GetRowType()
            {
                return typeof(ReceiptPositionRow);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new ReceiptPositionRow(builder);
            }
        }

        public class ReceiptPositionRow : DataRow
        {
            internal ReceiptPositionRow(DataRowBuilder builder) : base(builder)
            {
            }

            public int SareaId { get { return (int)this["SareaId"]; } set { this["SareaId"] = value; } }
            public int SystemId { get { return (int)this["SystemId"]; } set { this["SystemId"] = value; } }
            public int SessId { get { return (int)this["SessId"]; } set { this["SessId"] = value; } }
            public int SRecNum { get { return (int)this["SRecNum"]; } set { this["SRecNum"] = value; } }
            public int SalesNum { get { return (int)this["SalesNum"]; } set { this["SalesNum"] = value; } }
            public int ArtCode { get { return (int)this["ArtCode"]; } set { this["ArtCode"] = value; } }
            public int ArtId { get { return (int)this["ArtId"]; } set { this["ArtId"] = value; } }
            public string ArtName { get { return (string)this["ArtName"]; } set { this["ArtName"] = value; } }
            public int PackId { get { return (int)this["PackId"]; } set { this["PackId"] = value; } }
            public string PackName { get { return (string)this["PackName"]; } set { this["PackName"] = value; } }
            public string Barcode { get { return (string)this["Barcode"]; } set { this["Barcode"] = value; } }
            public int UnitId { get { return (int)this["UnitId"]; } set { this["UnitId"] = value; } }
            public string UnitName { get { return (string)this["UnitName"]; } set { this["UnitName"] = value; } }
            public int QuantMask { get { return (int)this["QuantMask"]; } set { this["QuantMask"] = value; } }
            public int QuantityType { get { return (int)this["QuantityType"]; } set { this["QuantityType"] = value; } }
            public int Quantity { get { return (int)this["Quantity"]; } set { this["Quantity"] = value; } }
            public decimal Price { get { return (decimal)this["Price"]; } set { this["Price"] = value; } }
            public decimal Discount { get { return (decimal)this["Discount"]; } set { this["Discount"] = value; } }
            public decimal Cost { get { return (decimal)this["Cost"]; } set { this["Cost"] = value; } }
            public int TaxId { get { return (int)this["TaxId"]; } set { this["TaxId"] = value; } }
            public string TaxName { get { return (string)this["TaxName"]; } set { this["TaxName"] = value; } }
            public int TaxValue { get { return (int)this["TaxValue"]; } set { this["TaxValue"] = value; } }
            public bool PrintedPrimary { get { return (bool)this["PrintedPrimary"]; } set { this["PrintedPrimary"] = value; } }
            public bool PrintedSecondary { get { return (bool)this["PrintedSecondary"]; } set { this["PrintedSecondary"] = value; } }

            public bool IsBarcodeNull()
            {
                return IsNull("Barcode");
            }

        }

        [Serializable]
        public class ReceiptRefundPositionDataTable : DataTable, IEnumerable
        {
            public ReceiptRefundPositionDataTable() : base("ReceiptRefundPosition")
            {
                Columns.Add("SareaId", typeof(int));
                Columns.Add("SystemId", typeof(int));
                Columns.Add("SessId", typeof(int));
                Columns.Add("SRecNum", typeof(int));
                Columns.Add("SalesNum", typeof(int));
                Columns.Add("ArtCode", typeof(int));
                Columns.Add("ArtId", typeof(int));
                Columns.Add("ArtName", typeof(string));
                Columns.Add("PackId", typeof(int));
                Columns.Add("PackName", typeof(string));
                Columns.Add("Barcode", typeof(string));
                Columns.Add("UnitId", typeof(int));
                Columns.Add("UnitName", typeof(string));
                Columns.Add("QuantMask", typeof(int));
                Columns.Add("QuantityType", typeof(int));
                Columns.Add("Quantity", typeof(int));
                Columns.Add("Price", typeof(decimal));
                Columns.Add("Discount", typeof(decimal));
                Columns.Add("Cost", typeof(decimal));
                Columns.Add("TaxId", typeof(int));
                Columns.Add("TaxName", typeof(string));
                Columns.Add("TaxValue", typeof(int));
                Columns.Add("PrintedPrimary", typeof(bool));
                Columns.Add("PrintedSecondary", typeof(bool));
            }

            protected ReceiptRefundPositionDataTable(SerializationInfo info, StreamingContext context) : base(info, context)
            {
            }

            public ReceiptRefundPositionRow NewReceiptRefundPositionRow()
            {
                return (ReceiptRefundPositionRow)NewRow();
            }

            public void AddReceiptRefundPositionRow(ReceiptRefundPositionRow row)
            {
                Rows.Add(row);
            }

            public IEnumerator GetEnumerator()
            {
                return Rows.GetEnumerator();
            }

            protected override Type GetRowType()
            {
                return typeof(ReceiptRefundPositionRow);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new ReceiptRefundPositionRow(builder);
            }
        }

        public class ReceiptRefundPositionRow : DataRow
        {
            internal ReceiptRefundPositionRow(DataRowBuilder builder) : base(builder)
            {
            }

            public int SareaId { get { return (int)this["SareaId"]; } set { this["SareaId"] = value; } }
            public int SystemId { get { return (int)this["SystemId"]; } set { this["SystemId"] = value; } }
            public int SessId { get { return (int)this["SessId"]; } set { this["SessId"] = value; } }
            public int SRecNum { get { return (int)this["SRecNum"]; } set { this["SRecNum"] = value; } }
            public int SalesNum { get { return (int)this["SalesNum"]; } set { this["SalesNum"] = value; } }
            public int ArtCode { get { return (int)this["ArtCode"]; } set { this["ArtCode"] = value; } }
            public int ArtId { get { return (int)this["ArtId"]; } set { this["ArtId"] = value; } }
            public string ArtName { get { return (string)this["ArtName"]; } set { this["ArtName"] = value; } }
            public int PackId { get { return (int)this["PackId"]; } set { this["PackId"] = value; } }
            public string PackName { get { return (string)this["PackName"]; } set { this["PackName"] = value; } }
            public string Barcode { get { return (string)this["Barcode"]; } set { this["Barcode"] = value; } }
            public int UnitId { get { return (int)this["UnitId"]; } set { this["UnitId"] = value; } }
            public string UnitName { get { return (string)this["UnitName"]; } set { this["UnitName"] = value; } }
            public int QuantMask { get { return (int)this["QuantMask"]; } set { this["QuantMask"] = value; } }
            public int QuantityType { get { return (int)this["QuantityType"]; } set { this["QuantityType"] = value; } }
            public int Quantity { get { return (int)this["Quantity"]; } set { this["Quantity"] = value; } }
            public decimal Price { get { return (decimal)this["Price"]; } set { this["Price"] = value; } }
            public decimal Discount { get { return (decimal)this["Discount"]; } set { this["Discount"] = value; } }
            public decimal Cost { get { return (decimal)this["Cost"]; } set { this["Cost"] = value; } }
            public int TaxId { get { return (int)this["TaxId"]; } set { this["TaxId"] = value; } }
            public string TaxName { get { return (string)this["TaxName"]; } set { this["TaxName"] = value; } }
            public int TaxValue { get { return (int)this["TaxValue"]; } set { this["TaxValue"] = value; } }
            public bool PrintedPrimary { get { return (bool)this["PrintedPrimary"]; } set { this["PrintedPrimary"] = value; } }
            public bool PrintedSecondary { get { return (bool)this["PrintedSecondary"]; } set { this["PrintedSecondary"] = value; } }

            public bool IsBarcodeNull()
            {
                return IsNull("Barcode");
            }

        }

    }
}