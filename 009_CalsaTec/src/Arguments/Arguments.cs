using CalsaTec.Enums;

namespace CalsaTec.Arguments
{
    /// <summary>
    /// Кадр запроса: команда и её данные.
    /// </summary>
    public class WriteArgument
    {
        public Commands Command { get; set; }
        public byte[] Data { get; set; }
    }

    /// <summary>
    /// Кадр ответа: код ошибки, байт состояния и данные.
    /// </summary>
    public class ReadArgument
    {
        public byte Error { get; set; }
        public byte Statuse { get; set; }
        public byte[] Data { get; set; }

        public bool IsEmptyData()
        {
            return Data == null || Data.Length == 0;
        }
    }

    public class VersionArgument
    {
        public string CheckSum { get; set; }
        public string Version { get; set; }
    }

    /// <summary>
    /// Одна оплата смешанной оплаты (команда FF).
    /// </summary>
    public class PaymentArgument
    {
        public string Coment { get; set; }
        public decimal Sum { get; set; }
        public FfOptions.TypePaymentOptions TypePayment { get; set; }
        public FfOptions.ExtraCounterOptions ExtraCounter { get; set; }
    }
}

namespace CalsaTec.Arguments
{
    /// <summary>
    /// Данные последнего чека (команда SS): номер Z, номер чека, сумма, суммы по налогам.
    /// </summary>
    public class SSDataArgument
    {
        public long Zno { get; set; }
        public long ReceiptNo { get; set; }
        public decimal ReceiptSum { get; set; }
        public decimal Tax1Sum { get; set; }
        public decimal Tax2Sum { get; set; }
        public decimal Tax3Sum { get; set; }
        public decimal Tax4Sum { get; set; }
        public long X1 { get; set; }
        public long X2 { get; set; }
    }
}
