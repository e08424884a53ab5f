using System;
using QuaneRen.Devices;
using QuaneRen.Globals.Units;

namespace QuaneRen.Devices.Printers.Datecs
{
    /// <summary>
    /// Datecs FP-3530T: товар продаётся по коду PLU, который перед продажей программируется в принтере.
    /// </summary>
    public class DatecsProtocol3530T : DatecsProtocol
    {
        /// <summary>
        /// Программирует товар: налоговая группа и номер PLU, группа товаров 1, цена, пароль, название
        /// (не длиннее 24 символов).
        /// </summary>
        public virtual void RegisterArt(string artName, Money unitPrice, Quantity count, TaxGrp taxGrp, bool printOneCount, int artNum)
        {
            if (artName.Length > 24)
                artName = artName.Substring(0, 24);
            byte[] rsp = SendCommand(Command.SetPLU, string.Format("P{0}{1},1,{2},{3},{4}", GetDatecsTaxName(taxGrp), artNum, unitPrice.ToString("F"), "0000", artName));
            if (rsp.Length < 1)
                throw new FiscalPrinterException(DatecsStrings.GetString(26));
            CheckResponse(rsp[0]);
        }

        /// <summary>
        /// Продажа запрограммированного товара: PLU*количество[;-скидка суммой].
        /// </summary>
        public void SellArt(int artNum, Quantity count, Money discount)
        {
            string param = string.Format("{0}*{1}", artNum, count.ToString("F"));
            if (discount != new Money(0))
                param += string.Format(";-{0}", discount.ToString("F"));
            SendCommand(Command.SellPLU, param);
        }
    }
}
