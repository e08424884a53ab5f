/*
 * Abstract template item that renders its text as a Code128 barcode through a BarcodeProfessional
 * instance. The barcode text lives in that instance's Code, is saved and loaded under the "Text"
 * key, and a change raises a refresh request. Picture builds a new bitmap fitted to the item's
 * pixel height. DrawItem paints that bitmap at the origin, and GetItemDataInTextPosition copies
 * one character-high strip of it.
 */
using System;
using Neodynamic.SDK;
using System.Drawing;
using System.ComponentModel;

namespace QuaneRen.Globals.PrintService.Templates
{
	[Serializable]
	public abstract class BaseBarcodeTemplateItem : TemplateItem
	{
		/// <summary>
		/// Runs once, before the first instance builds its BarcodeProfessional, and sets the
		/// library's license owner and key.
		/// </summary>
		static BaseBarcodeTemplateItem()
		{
			Neodynamic.SDK.BarcodeProfessional.LicenseOwner = "BARCODE_LICENSE_OWNER_PLACEHOLDER";
			Neodynamic.SDK.BarcodeProfessional.LicenseKey = "BARCODE_LICENSE_KEY_PLACEHOLDER";
		}

		BarcodeProfessional barcode = new BarcodeProfessional();
		/// <summary>
		/// Pixels per inch used to turn the item's pixel height into the inch-based BarHeight.
		/// </summary>
		int dpi = 96;

		public BaseBarcodeTemplateItem()
		{
			barcode.Symbology = Symbology.Code128;
			barcode.Code128CharSet = Code128.Auto;
			barcode.BarcodeUnit = BarcodeUnit.Inch;
			barcode.AutoSize = true;
		}
		protected override void DrawItem(Graphics g)
		{
			// Picture returns a new bitmap on each call, so it is disposed right after drawing;
			// base drawing comes after it and paints over the barcode.
			using (Bitmap picture = Picture)
				g.DrawImage(picture, new Point(0, 0));
			base.DrawItem(g);
		}

		protected override void SaveState(XmlIniFile file)
		{
			base.SaveState(file);
			if (file == null)
				throw new ArgumentNullException("file");
			file.WriteString("Text", Barcode);
		}

		protected override void LoadState(XmlIniFile file, TemplateItemFactory factory)
		{
			base.LoadState(file, factory);
			if (file == null)
				throw new ArgumentNullException("file");
			// The current code is the default, so a missing "Text" key leaves the barcode
			// unchanged.
			Barcode = file.ReadString("Text", this.Barcode);
		}

		/// <summary>
		/// Получает или задает строку штрих-кода.
		/// </summary>
		[TemplatePropertyName("Штрихкод")]
		public string Barcode
		{
			get { return barcode.Code; }
			set
			{
				// An equal value returns early, so no refresh event is raised.
				if (barcode.Code == value)
					return;
				barcode.Code = value;
				OnRefreshNeeded(new EventArgs());
			}
		}


		[Browsable(false)]
		public Bitmap Picture
		{
			get
			{
				// Heights above 15 pixels lose 15; smaller ones are used whole. Example: 111 px
				// gives 96 px, and 96 / 96 gives a BarHeight of 1.0 inch.
				double _height = PixelSize.Height;
				if (_height > 15)
				_height = _height - 15;

				//Здесь угадай с первого раза какая высота штрих-кода :)
				barcode.BarHeight = _height / dpi;
				return new Bitmap(barcode.GetBarcodeImage());
			}
		}

		public override object GetItemDataInTextPosition(int textHeightPosition)
		{
			Size actualSize = this.PixelSize;

			Bitmap data = new Bitmap(actualSize.Width, this.CharSize.Height);
			Bitmap picture = this.Picture;
			if (picture != null)
			{
				Graphics gr = Graphics.FromImage(data);
				try
				{
					gr.FillRegion(new SolidBrush(Color.White), new Region(new Rectangle(new Point(0, 0), data.Size)));
					Rectangle srcRect = new Rectangle(new Point(0, 0), data.Size);
					// The destination is shifted by CharSize.Height × (textHeightPosition −
					// TextLocation.Y); with a character height of 20, row 5 and TextLocation.Y 3,
					// the offset is 40.
					Rectangle destRect = new Rectangle(new Point(0, CharSize.Height * (textHeightPosition - this.TextLocation.Y)), data.Size);
					gr.DrawImage(picture, srcRect, destRect, GraphicsUnit.Pixel);
				}
				finally
				{
					gr.Dispose();
					picture.Dispose();
				}
			}
			return data;
		}
	}
}
