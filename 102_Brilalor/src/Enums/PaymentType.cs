namespace Brilalor.Enums
{
    /// <summary>
    /// Тип платежа
    /// </summary>
    public enum PaymentType
    {
        /// <summary>    
        /// Оплата наличними
        /// </summary>
        PayCash = 0x00,
        /// <summary>      
        /// Оплата карточкой  
        /// </summary>
        PayCredit1 = 0x01,
        /// <summary>      
        /// Кредит 2     
        /// </summary>
        PayCredit2 = 0x02,
        /// <summary>      
        /// Кредит 3    
        /// </summary>
        PayCredit3 = 0x03,
        /// <summary>      
        /// Кредит 4    
        /// </summary>
        PayCredit4 = 0x05,
        /// <summary>      
        /// Кредит 5     
        /// </summary>
        PayCredit5 = 0x06,
    }
}
