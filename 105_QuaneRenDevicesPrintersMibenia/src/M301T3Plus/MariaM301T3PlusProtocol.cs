using System;
using System.Collections.Generic;
using QuaneRen.Devices.Printers.Mibenia.M301T7;
using QuaneRen.Globals.Units;

namespace QuaneRen.Devices.Printers.Mibenia.M301T3Plus
{
    /// <summary>
    /// Представляет класс для Протокола касс МАРИЯ серии М301Т3 ПЛЮС.
    /// </summary>
    public class MariaM301T3PlusProtocol : MariaM301T7Protocol
    {
        /// <summary>
        /// Устанавливает имя кассира.
        /// </summary>
        /// <param name="cashierName">Имя кассира.</param>
        public override void SetCashier(string cashierName)
        {
            this.cashierName = cashierName;

            Packet packet = new Packet(Command.SetCashier);
            packet.AddString("1111111111");

            // This model takes a name of exactly 9 characters: longer names are cut and shorter
            // ones padded.
            if (cashierName.Length > 9)
            {
                cashierName = cashierName.Substring(0, 9);
            }

            if (cashierName.Length < 9)
            {
                cashierName += new String(' ', 9 - cashierName.Length);
            }

            packet.AddString(cashierName);
            this.SendPacket(packet);
        }

        /// <summary>
        /// Устанавливает завершение.
        /// </summary>
        /// <param name="footers">Завершение.</param>
        public override void SetFooter(String[] footers)
        {
            // Same steps as the base SetFooter, but with this model's footer command.
            Packet packet = new Packet(Command.SetFooterT3Plus);
            this.SendPacket(packet);

            for (Int32 i = 0; i < footers.Length; i++)
            {
                if (i >= 10)
                {
                    return;
                }

                String footer = footers[i];

                if (footer.Length > 43)
                {
                    footer = footer.Substring(0, 43);
                }

                packet = new Packet(Command.SetFooterT3Plus);
                packet.AddString(i.ToString());
                packet.AddString("0");
                packet.AddString("0");
                packet.AddString(footer);
                this.SendPacket(packet);
            }
        }

        /// <summary>
        /// Делает фискальную позицию.
        /// </summary>
        /// <param name="isRefund">Возврат или продажа.</param>
        /// <param name="artName">Наименование артикула.</param>
        /// <param name="totalSum">Сумма.</param>
        /// <param name="price">Цена.</param>
        /// <param name="count">Количество.</param>
        /// <param name="taxGrp">Группа налога в кассе.</param>
        /// <param name="printerTaxes">Налоги принтера.</param>
        /// <param name="artNum">Номер артикула.</param>
        /// <param name="discount">Размер скидки.</param>
        /// <param name="discountName">Имя скидки.</param>
        /// <param name="printOneConut">Признак того, что печатаем количество = 1.</param>
        public override void AddFiscalPosition(bool isRefund, string artName, Money totalSum, Money price, Quantity count, TaxGrp taxGrp, Dictionary<TaxGrp, PrinterTaxGrp> printerTaxes, Int32 artNum, Money discount, String discountName, Boolean printOneConut)
        {
            if (this.isRegisterNewByBuchCode)
            {
                this.AddFiscalPositionByBuchCode(isRefund, artName, totalSum, price, count, taxGrp, printerTaxes, artNum, discount, discountName, printOneConut);
            }
            else
            {
                // 9999 limits article numbers here to prefixes 0-9 followed by three digits.
                this.AddFiscalPosition(isRefund, artName, totalSum, price, count, taxGrp, printerTaxes, artNum, discount, discountName, printOneConut, 9999);
            } 
        }

        public override void SetReceiptDiscountName(string discountName)
        {
            // This model sends nothing for the receipt discount name.
            return;
        }
    }
}
