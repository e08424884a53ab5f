using System;
using System.Drawing;
using System.IO;


using static QuaneRen.MP2003.Globals.SyncConst;

using QuaneRen.MP2003.CashDesk.Globals.Exceptions;
using QuaneRen.MP2003.CashDesk.CashDeskSys.DataBaseGateway;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys.Domain
{
	/// <summary>
	/// Группа
	/// </summary>
	[Serializable]
	public class GrpInfo : System.IComparable
    {
        #region Fields
        private byte[] grpImageArray;

		private bool isModificatorGrp;

		private GrpInfo parentModificatorGrp;

		/// <summary>
		/// -1 stands for an id that has not been set; a GRP row without a parent keeps ParentId at
		/// -1.
		/// </summary>
		private int grpId = -1; 
		private int parentId = -1;
		private string grpName = "";

		/// <summary>
		/// The image is not serialized and comes back null after deserialization, not as the folder
		/// image. GrpImageArray holds the bytes needed to rebuild it.
		/// </summary>
		[NonSerialized]
		private Image grpImage = Resource.FolderImage;

		private bool isDefaulImage = true;

		#endregion

		#region Internal

		/// <summary>
		/// Конструктор на основе записи таблицы GRP
		/// </summary>
		/// <param name="grp"> Строка таблицы GRP, по которой создается экземпляр класса</param>
		internal GrpInfo(ArticleDataSet.GRPRow grp)
        {
            grpId = grp.GRPID;

            if (!grp.IsPARENTGRPIDNull())
                parentId = grp.PARENTGRPID;
            
            grpName = grp.GRPNAME;

			if (!grp.IsGRPPICTURENull())
			{
				MemoryStream mem = new MemoryStream(grp.GRPPICTURE);
				// The image is copied into a Bitmap, so it no longer depends on the stream, which is
				// closed below.
				using (Image img = Image.FromStream(mem))
					GrpImage = new Bitmap(img);
							
				GrpImageArray = grp.GRPPICTURE;		
				mem.Close();
			}
            
        }

        /// <summary>
        /// Конструктор на основе записи таблицы EXTGRP
        /// </summary>
        /// <param name="grp"> Строка таблицы EXTGRP, по которой создается экземпляр класса</param>
        internal GrpInfo(ArticleDataSet.EXTGRPRow grp, bool isLoadImage = true)
        {
            grpId = grp.EXTGRPID;

            if (!grp.IsPARENTEXTGRPIDNull())
                parentId = grp.PARENTEXTGRPID;

            grpName = grp.EXTGRPNAME;

			if (!grp.IsEXTGRPPICTURENull())
			{
			    // With isLoadImage false, the default folder image is kept but the bytes are still
			    // stored, and IsDefaulImage still turns false.
			    if (isLoadImage)
			    {
					MemoryStream mem = new MemoryStream(grp.EXTGRPPICTURE);
					using (Image img = Image.FromStream(mem))
						GrpImage = new Bitmap(img);
					mem.Close();
			    }			   
							
				GrpImageArray = grp.EXTGRPPICTURE;					
			}
        }

		internal GrpInfo(int grpId, int parentId, string grpName, Image grpImage, byte[] grpImageArray)
		{
			this.grpId = grpId;
			this.parentId = parentId;
			this.grpName = grpName;
			GrpImage = grpImage;
			GrpImageArray = grpImageArray;
		}
		
		#endregion
		/// <summary>
		/// Конструктор
		/// </summary>
		internal  GrpInfo()
		{
			
		}

		#region Properties
		/// <summary>
		/// Является ли группа модификаторов
		/// </summary>
		public bool IsModificatorGrp
		{
			get
			{
				return isModificatorGrp;
			}
			internal set
			{
				isModificatorGrp = value;
			}
		}

		/// <summary>
		/// Родительская группа
		/// </summary>
		internal GrpInfo ParentModificatorGrp
		{
			get
			{
				return parentModificatorGrp;
			}
			set
			{
				parentModificatorGrp = value;
			}
		}

		/// <summary>
		/// Идентификатор группы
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
        /// Идентификатор родительской группы
        /// </summary>
        public int ParentId
		{
			get
			{
				return this.parentId;
			}
		    internal set
		    {
		        parentId = value;
		    }
		}

		/// <summary>
		/// Наименование группы
		/// </summary>
		public string GrpName
		{
			get
			{
				return this.grpName;
			}
		    internal set
		    {
		        grpName = value;
		    }
		}

		/// <summary>
		/// Изображение группы
		/// </summary>
		public Image GrpImage
		{
			get 
			{
				return grpImage;
			}
			
			internal set
			{
			    grpImage = value;
				// Any assignment through this setter, null included, marks the image as not
				// default.
				isDefaulImage = false;
			}
		}

		/// <summary>
		/// Поток байтов с изображением группы
		/// </summary>
		public byte[] GrpImageArray
		{
			get
			{
				return grpImageArray;
			}
			internal set
			{
			    grpImageArray = value;
				isDefaulImage=false;
			}
		}

		/// <summary>
		/// Задано ли изображение для группы
		/// </summary>
		public bool IsDefaulImage
		{
			get
			{
				return isDefaulImage;
			}
		}
	#endregion

		#region IСomparable util
		/// <summary>
		/// Метод, определяющий порядок сравнения объектов
		/// </summary>
		public int CompareTo(object obj)
		{
			// Orders by GrpName using culture-sensitive comparison. Casting a non-GrpInfo throws
			// InvalidCastException; a null argument throws NullReferenceException.
			return string.Compare(GrpName, ((GrpInfo)obj).GrpName);
		}
		#endregion
	}
}
