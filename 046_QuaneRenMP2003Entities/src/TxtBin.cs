/*
 * Record of an id, a TxtBinCls value, a text and a key, with Clone copying all four fields into a
 * new instance.
 */
using System;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.Entities
{
	/// <summary>
	/// Summary description for Textkey.
	/// </summary>
	[Serializable]
	public class TxtBin : ICloneable
	{
		private int txtBinID;
		private TxtBinCls txtBinCls;
		private string txtBinText;
		private int txtBinKey;
	
		public TxtBin(int txtBinID)
		{
			this.txtBinID = txtBinID;
		}
	
		/// <summary>
		/// Needed by Clone's object initializer, which sets the private fields directly, including
		/// txtBinID, which has no setter.
		/// </summary>
		private TxtBin(){}

		public int TxtBinKey
		{
		    get {return txtBinKey;}
                    set {txtBinKey = value;}
		}

		public string TxtBinText
		{
		    get {return txtBinText;}
                    set {txtBinText = value;}
		}

		public TxtBinCls TxtBinCls
		{
		    get {return txtBinCls;}
		    set {txtBinCls = value;}
		}

		public int TxtBinID
		{
			get { return txtBinID; }
		}

        #region Члены ICloneable

        public Object Clone()
        {
            // txtBinCls is assigned as it is, without a Clone call.
            return new TxtBin()
            {
                txtBinID = this.txtBinID,
                txtBinCls = this.txtBinCls,
                txtBinText = this.txtBinText,
                txtBinKey = this.txtBinKey
            };
        }

        #endregion
    }
}
