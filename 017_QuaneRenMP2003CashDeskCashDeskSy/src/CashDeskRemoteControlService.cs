/*
 * Declares how a remote-control listener reaches the cash desk. Start takes a port and the
 * ICashDeskRemoteControl the remote side acts through, and Stop ends it. The control contract
 * reads and resets desk state, feeds fast keys and data, reads the current receipt and picks its
 * items, shows or hides the window, and sets the payment type. Two delegates type handlers of
 * bank-terminal status and print messages.
 */
using System.Windows.Forms;
using MP2005Globals;
using QuaneRen.Globals;
using QuaneRen.MP2003.CashDesk.CashDeskSys.Domain;
using QuaneRen.MP2003.CashDesk.Globals;
using static QuaneRen.MP2003.CashDesk.Globals.CashProfile;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.Globals.CashDesk;
using System.Collections;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys
{
    public delegate void BankTerminalStatusMessageEventHandler(object sender, MessageEventArgs e);
    public delegate void BankTerminalPrintMessageEventHandler(object sender, MessageEventArgs e);

    public interface ICashDeskRemoteControlService
    {
        void Start(int port, ICashDeskRemoteControl cashDeskRemoteControl);
        void Stop();
    }

    public interface ICashDeskRemoteControl
    {
        CashDeskRemoteState GetState();
        void ResetState();
        void FastKeyInput(FastKeys fastKey);
        void DataInput(string data, bool pieceOfMessage);
        QuaneRen.MP2003.CashDesk.CashDeskSys.Domain.Receipt GetCurrentReceipt();
        void SetCurrentReceiptItem(int receiptItemId);
        void ShowFromTray();
        void HideToTray();
        void SetPaymentType(CashDeskPaymentType paymentType);
        Hashtable GetFastKeysForArt();
    }
}
