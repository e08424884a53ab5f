using System;

namespace QuaneRen.MP2003.Globals
{
    /// <summary>
    /// SendUserID and SendUserName reuse 1 and 2, as in other request key enums. A number means
    /// something only within its own enum.
    /// </summary>
    public enum BarcodeRequestKey
    {
        /// <summary>
        ///  Идентификатор источника запроса	Integer 1
        /// </summary>
        SendUserID = 1,
        /// <summary>
        /// Имя источника запроса String 2
        /// </summary>
        SendUserName = 2,
        /// <summary>
        ///  Идентификатор упаковки	Integer 3
        ///  Для CreateBarcode параметр передается пустым, идентификатор формируется в CashDesk, передается клиенту аналогично созданной процедуре InsertArt.
        /// </summary>
        PackID = 3,
        /// <summary>
        ///  Идентификатор штрихкода	Integer 4
        ///  Передается пустым при вставке. Должен быть сформирован клиентом, и использоваться при апдейте и при использовании тригерных процедур.
        /// </summary>
        ExBarcID = 4,
        /// <summary>
        ///  Тип штрих-кода	Integer 5
        /// </summary>
        BarcodeType = 5,
        /// <summary>
        ///  Штрих-код	String 6
        /// </summary>
        Barcode = 6,
        /// <summary>
        ///  Флаг удаленности Boolean 7
        /// </summary>
        Delflag = 7
    }
}
