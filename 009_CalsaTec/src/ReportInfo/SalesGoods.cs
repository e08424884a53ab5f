namespace CalsaTec.ReportInfo
{
    /// <summary> отчетчик по товарам </summary>
    public class SalesGoods
    {
        /// <summary> код товара</summary>
        public int SalesCode { get; set; }

        /// <summary> штриход товара</summary>
        public string SalesBarc { get; set; }

        /// <summary> название товара</summary>
        public string ArtName { get; set; }

        /// <summary> цена товара </summary>
        public decimal SalesPrice { get; set; }

        /// <summary> количество единиц товара </summary>
        public decimal SalesCount { get; set; }

        /// <summary> скидка на товар </summary>
        public decimal SalesDisc { get; set; }

        /// <summary> сумма товара </summary>
        public decimal SalesSum { get; set; }

        /// <summary> кол-во товаров в упаковке</summary>
        public int PackCount { get; set; }

        /// <summary> Штучный или весовой товар</summary>
        public int SaleType { get; set; }
    }

    /// <summary> Перечень типов продаж (SalesTyp)
    ///  1 - штучный товар, 2 - весовой товар 3 - алкогольный товар,
    ///  4 - марочный товар, 5 - товар с клиентской обработкой/цена определяется пользователем,
    ///  6 - товар с весом по штрих-коду/цена млжет быть изменена на основании данных с весов,
    ///  7 - товар многопродажной с таблицей свойств, 8 - табачный товар,
    ///  9 - товар с коментарием, вводимым кассиром этим же товаром,
    /// 10 - товар с указанием материала и цены за грамм,
    ///  11 - игровой автомат (ставка)
    /// </summary>
    public enum SaleType
    {
        /// <summary> Нет типа</summary>
        NoType = 0,

        /// <summary> штучный товар</summary>
        Piece = 1, 

        /// <summary> весовой товар </summary>
        Weight = 2,

        /// <summary> алкогольный товар </summary>
        AlcoholyGoods = 3,
  
        /// <summary> марочный товар </summary>
        MarkGoods = 4,
  
        /// <summary> товар с клиентской обработкой/цена определяется пользователем</summary>
        ClientProcessingGoods = 5,
  
        /// <summary> товар с весом по штрих-коду/цена млжет быть изменена на основании данных с весов</summary>
        BarcodeWeightGoods = 6,
  
        /// <summary> товар многопродажной с таблицей свойств</summary>
        MultipleGoods = 7,
  
        /// <summary> табачный товар</summary>
        TobaccoGoods = 8,
  
        /// <summary> товар с коментарием, вводимым кассиром этим же товаром</summary>
        CommentGoods = 9,
        
        /// <summary> товар с указанием материала и цены за грамм</summary>
        ThirdGoods = 10,

        /// <summary> игровой автомат (ставка) </summary>
        BetGoods = 11,

    }
}
