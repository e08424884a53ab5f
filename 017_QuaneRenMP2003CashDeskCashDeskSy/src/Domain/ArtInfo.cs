using System;
using System.Drawing;
using QuaneRen.Globals.Units;
using static QuaneRen.MP2003.Globals.SyncConst;
using System.Collections.Generic;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys.Domain
{

	/// <summary>
	/// Описывает структуру, хранящую информацию о товаре
	/// </summary>
	[Serializable]
	public class ArtInfo : System.IComparable
	{
		#region Fields

		private byte[] artImageArray;

		private bool showArtCodeInFastFood;
	
		/// <summary>
		/// -1 stands for a code, group or package that has not been set yet.
		/// </summary>
		private int artCode = -1;
		private string artName = "";
		private string artSName = "";
		private string packName = "";
		private int grpId = -1;
		private int packId = -1;
		
		/// <summary>
		/// Replaced right away by the constructor's defaultImage, which may be null.
		/// </summary>
		private Image artImage = Resource.DishImage;
		#endregion

		#region Internals

		/// <summary>
		/// Конструктор
		/// </summary>
		internal ArtInfo(Image defaultImage, bool showArtCodeInFastFood)
		{
			artImage = defaultImage;
			this.showArtCodeInFastFood = showArtCodeInFastFood;
		}
		#endregion
		#region Public properties

		/// <summary>
		/// Код товара
		/// </summary>
		public int ArtCode
		{
			get
			{
				return artCode;
			}
		    internal set
		    {
		        artCode = value;
		    }
		}

		/// <summary>
		/// Код упаковки
		/// </summary>
		public int PackId
		{
			get
			{
				return packId;
			}
		    internal set
		    {
		        packId = value;
		    }
		}

		/// <summary>
		/// Название упаковки
		/// </summary>
		public string PackName
		{
			get
			{
				return packName;
			}
			set
			{
				packName = value;
			}
		}

		/// <summary>
		/// Краткое название товара
		/// </summary>
		public string ArticleName
		{
			// Uses the short name when one exists, otherwise the full name, and always appends the
			// package name after a space. With the setting on, the code goes in front, e.g. code
			// 12, short name "Tea", package "0.5" gives "12-Tea 0.5". An empty package name leaves
			// a trailing space.
			get
			{
				string name = "";

				// Если краткого названия нет, то используется полное название товара
				if(String.IsNullOrEmpty(ArtSName))
					name = String.Format("{0} {1}", this.ArtName, this.PackName);
				else
					name = String.Format("{0} {1}", this.ArtSName, this.PackName);

				// Если установлено в настройке, то добавление к названию код товара
				if(showArtCodeInFastFood)
					name = String.Format("{0}-{1}", this.ArtCode, name);

				return name;
			}
		}

		/// <summary>
		/// Краткое название товара
		/// </summary>
		public string ArtSName
		{
			get
			{
				return artSName;
			}
			set
			{
				artSName = value;
			}
		}

		/// <summary>
		/// Полное наименование товара
		/// </summary>
		public string ArtName
		{
			get
			{
				return artName;
			}
			set
			{
				artName = value;
			}
		}

		/// <summary>
		/// Группа товара
		/// </summary>
		public int GrpId
		{
			get
			{
				return grpId;
			}
		    internal set
		    {
		        grpId = value;
		    }
		}

		/// <summary>
		/// Изображение товара
		/// </summary>
		public Image ArtImage
		{			
			get
			{
				return artImage;
			}
			
			internal set
			{
			    artImage = value;
			}
		}

        /// <summary>
        /// Поток байтов с изображением товара
        /// </summary>
        public byte[] ArtImageArray
		{
			get
			{
				return artImageArray;
			}
			internal set
			{
			    artImageArray = value;
			}
        }

		#endregion
		/// <summary>
		/// Реализуем ф-ю IComparable. Метод, определяющий порядок сравнения объектов
		/// сравнивает значения поля ArticleName
		/// </summary>
		/// <param name="obj">Сравниваемый объект ArtInfo</param>
		/// <returns>результат сравнения</returns>
		public int CompareTo(object obj)
		{
			// Sorting uses the composed ArticleName, so the code prefix and package name affect
			// the order. A non-ArtInfo argument throws.
			return string.Compare(ArticleName, ((ArtInfo)obj).ArticleName);
		}


	}

	/// <summary>
	/// Описывает структуру, хранящую информацию о товаре
	/// </summary>
	public class ArtFullScoInfo : ArtInfo
	{
		#region Fields
			 
		/// <summary>
		/// Price is in minor units, per the property's own summary.
		/// </summary>
		private Money price;
		private string barCode = string.Empty;
		Dictionary<NumProperty.PropertyKey, decimal> numberProperties = new Dictionary<NumProperty.PropertyKey, decimal>();
        Dictionary<StrProperty.PropertyKey, string> stringProperties = new Dictionary<StrProperty.PropertyKey, string>();
		private Quantity.PartialTypes partialType;
        private Quantity.QuantityTypes quantityType;
		/// <summary>
		/// Null means no tare is set for this item.
		/// </summary>
		private Quantity? weightTare;
		#endregion

		#region Internals

		/// <summary>
		/// Конструктор
		/// </summary>
        internal ArtFullScoInfo(Image defaultImage, bool showArtCodeInFastFood)
            : base(defaultImage, showArtCodeInFastFood)
        { }
		
		#endregion
		#region Public properties

		/// <summary>
		/// Цена товара в мелких единицах
		/// </summary>
		public Money Price
		{
			get
			{
				return price;
			}
			set
			{
				price = value;
			}
		}

		public string BarCode
		{
			get
			{
				return barCode;
			}
			set
			{
				barCode = value;
			}
		}

		/// <summary>
		/// Коллекция значений числовых свойств
		/// </summary>
		public Dictionary<NumProperty.PropertyKey, decimal> NumberProperties
		{
			get
			{
				return numberProperties;
			}
			set
			{
				numberProperties = value;
			}
		}

        /// <summary>
        /// Коллекция значений строковых свойств
        /// </summary>
        public Dictionary<StrProperty.PropertyKey, string> StringProperties
        {
            get { return stringProperties; }
            set { stringProperties = value; }
        }

        /// <summary>
        /// Convert.ToInt32 rounds half to even, e.g. 2.5 gives 2 and 3.5 gives 4. A missing key
        /// returns 0, which cannot be told apart from a stored zero.
        /// </summary>
        public int GetNumberProperty(NumProperty.PropertyKey key)
        {
            if (numberProperties.ContainsKey(key))
            {
                return Convert.ToInt32(numberProperties[key]);
            }

            return 0;
        }

        /// <summary>
        /// A missing key returns an empty string, which cannot be told apart from a stored empty
        /// value.
        /// </summary>
        public string GetStringProperty(StrProperty.PropertyKey key)
        {
            if (stringProperties.ContainsKey(key))
            {
                return stringProperties[key];
            }

            return "";
        }

		/// <summary>
		/// Кратность предоставления к продаже
		/// </summary>
		public Quantity.PartialTypes PartialType
		{
			get
			{
				return partialType;
			}
			set
			{
				partialType = value;
			}
		}

        /// <summary>
        /// Тип количества
        /// </summary>
        public Quantity.QuantityTypes QuantityType
        {
            get
            {
                return quantityType;
            }
            set
            {
                quantityType = value;
            }
        }
		/// <summary>
		/// Тара.
		/// </summary>
		public Quantity? WeightTare
		{
			get
			{
				return weightTare;
			}
			set
			{
				weightTare = value;
			}
		}


		#endregion
	}
}
