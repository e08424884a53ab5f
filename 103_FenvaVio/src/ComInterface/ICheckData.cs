/*
 * Declares the read-only receipt totals that COM clients see. CheckData implements it, so a member
 * added here must also be added there.
 */
#region

using System.Runtime.InteropServices;

#endregion

namespace FenvaVio.ComInterface
{
    /// <summary>
    /// Данные о чеке
    /// </summary>
    [ComVisible(true)]
    public interface ICheckData
    {
        int Zno { get; }

        int ReceiptNo { get; }

        double ReceiptSum { get; }

        double Tax1Sum { get; }

        double Tax2Sum { get; }

        double Tax3Sum { get; }

        double Tax4Sum { get; }

        double Tax5Sum { get; }

        double TaxFreeSum { get; }
    }
}
