using System.Drawing;
using QuaneRen.Globals.Units;

namespace QuaneRen.MP2003.ProcessingCashDesk.Entities.Domain
{
    /// <summary>
    /// Информация о товаре.
    /// </summary>
    public class ArtInfo
    {
        /// <summary>
        /// Every field is set only in the constructor, so an instance does not change after it is
        /// built.
        /// </summary>
        private int artCode;
        private string name;
        /// <summary>
        /// The Image is stored as a reference, not copied. Disposing it elsewhere affects this
        /// object.
        /// </summary>
        private Image picture;
        private Money price;

        /// <summary>
        /// Конструктор.
        /// </summary>
        /// <param name="artCode">Код товара.</param>
        /// <param name="name">Наименование.</param>
        /// <param name="picture">Картинка.</param>
        /// <param name="price">Цена.</param>
        public ArtInfo(int artCode, string name, Image picture, Money price)
        {
            this.artCode = artCode;
            this.name = name;
            this.picture = picture;
            this.price = price;
        }

        /// <summary>
        /// Код товара.
        /// </summary>
        public int ArtCode
        {
            get { return artCode; }
        }

        /// <summary>
        /// Наименование.
        /// </summary>
        public string Name
        {
            get { return name; }
        }

        /// <summary>
        /// Картинка.
        /// </summary>
        public Image Picture
        {
            get { return picture; }
        }

        /// <summary>
        /// Цена.
        /// </summary>
        public Money Price
        {
            get { return price; }
        }
    }
}
