/*
 * Holds one receipt's totals for COM clients. With ClassInterfaceType.None, clients reach it only
 * through ICheckData. The internal setters mean only this assembly can fill in the values, and COM
 * sees them as read-only.
 */
#region

using System.Runtime.InteropServices;

#endregion

namespace FenvaVio.Arguments
{
    /// <summary>
    /// Данные чека 
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class CheckData : ComInterface.ICheckData
    {
        /// <summary>
        /// Z отчет
        /// </summary>
        public int Zno { get; internal set; }

        public int ReceiptNo { get; internal set; }

        public double ReceiptSum { get; internal set; }

        public double Tax1Sum { get; internal set; }

        public double Tax2Sum { get; internal set; }

        public double Tax3Sum { get; internal set; }

        public double Tax4Sum { get; internal set; }

        public double Tax5Sum { get; internal set; }

        public double TaxFreeSum { get; internal set; }
    }
}
