using System;

using QuaneRen.MP2003.CashDesk.Globals;
using static QuaneRen.MP2003.CashDesk.Globals.Const;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys.Domain.Filters
{
	/// <summary>
	/// Normalises retail-chain loyalty card codes to exactly 8 characters.
	/// </summary>
	class QualaraDiscount
	{
        #region Retail chain discount filter
        // Карты торговой сети
        public QualaraDiscount()
		{
			DeviceManager.GetUniqueInstance().DiscountMessage += 
                new DeviceManager.DiscountMessageEventHandler(
				QualaraDiscount_DiscountMessage);

        }
        /// <summary>
		/// Изменить обработчик события получения сообщения от устройства скидок, 
		/// если сообщение обрезано, то преобразовать в 8 сиволов.
		/// </summary>
		/// <param name="sender">Объект, сгенерировавший событие</param>
		/// <param name="e">Параметры события</param>
		void QualaraDiscount_DiscountMessage(object sender, 
			DeviceManager.StringMessageEventArgs e)
		{
            // Only complete messages of 9 to 12 characters are trimmed; 13 and longer pass through
            // unchanged.
            if (!e.PieceOfMessage && e.Message.Length > 8
                && e.Message.Length < 13)
            {
                // Если сообщение пришло полностью и оно больше 8 символов, но
                // меньше 13, то иногда сканнер штрихкодов не может разобрать 
                // символы, содержащиеся при выводе на печать и обрезает концевые символы, 
                // поэтому надо привести строку к 8 символам.
                // Максимальное же значение введенной строки равно 12 
                // концевой символ + 11 символов строки.
                e.Message = e.Message.Substring(0, 8);
            }
			// Shorter codes are left-padded with zeros, for example "1234" becomes "00001234".
			// Exactly 8 characters is left as is.
			if (!e.PieceOfMessage && e.Message.Length < 8)
			{
				e.Message = new String('0', 8 - 
					e.Message.Length) + e.Message;
			}
		}
        #endregion

    }
}
