using System.Drawing;

namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI
{
    /// <summary>
    /// Картинки окон кассы. Рисунков в исходниках нет: каждая картинка - пустая (прозрачная) заготовка.
    /// </summary>
    public class PictureResources
    {
        internal PictureResources()
        {
        }

        private static Bitmap Blank()
        {
            return new Bitmap(32, 32);
        }

        public static Icon users
        {
            get { return Icon.FromHandle(new Bitmap(16, 16).GetHicon()); }
        }

        public static Bitmap AboutPicture
        {
            get { return Blank(); }
        }

        public static Bitmap AboutPictureSmall
        {
            get { return Blank(); }
        }

        public static Bitmap AccountSearchPicture
        {
            get { return Blank(); }
        }

        public static Bitmap AccountsControllerPicture
        {
            get { return Blank(); }
        }

        public static Bitmap AccountsControllerSmallPicture
        {
            get { return Blank(); }
        }

        public static Bitmap AddCardPicture
        {
            get { return Blank(); }
        }

        public static Bitmap AddClientPicture
        {
            get { return Blank(); }
        }

        public static Bitmap AdministrationPicture
        {
            get { return Blank(); }
        }

        public static Bitmap AdministrationPictureSmall
        {
            get { return Blank(); }
        }

        public static Bitmap BackButtonImage
        {
            get { return Blank(); }
        }

        public static Bitmap BankTerminalPicture
        {
            get { return Blank(); }
        }

        public static Bitmap BonusPaymentButton
        {
            get { return Blank(); }
        }

        public static Bitmap CardPaymentButton
        {
            get { return Blank(); }
        }

        public static Bitmap CardPicture
        {
            get { return Blank(); }
        }

        public static Bitmap CashCalcControllerPicture
        {
            get { return Blank(); }
        }

        public static Bitmap CashCalcControllerPictureSmall
        {
            get { return Blank(); }
        }

        public static Bitmap CashIOControllerPicture
        {
            get { return Blank(); }
        }

        public static Bitmap CashInPiture
        {
            get { return Blank(); }
        }

        public static Bitmap CashOutPicture
        {
            get { return Blank(); }
        }

        public static Bitmap CashPaymentButton
        {
            get { return Blank(); }
        }

        public static Bitmap CashierControllerPicture
        {
            get { return Blank(); }
        }

        public static Bitmap CashierControllerPictureSmall
        {
            get { return Blank(); }
        }

        public static Bitmap CashierLoginImage
        {
            get { return Blank(); }
        }

        public static Bitmap ChargeAccountPicture
        {
            get { return Blank(); }
        }

        public static Bitmap ClientPicture
        {
            get { return Blank(); }
        }

        public static Bitmap ClientsControllerPicture
        {
            get { return Blank(); }
        }

        public static Bitmap ClientsControllerSmallPicture
        {
            get { return Blank(); }
        }

        public static Bitmap CloseAccountPicture
        {
            get { return Blank(); }
        }

        public static Bitmap CreditPaymentButton
        {
            get { return Blank(); }
        }

        public static Bitmap DelCardPicture
        {
            get { return Blank(); }
        }

        public static Bitmap DelClientPicture
        {
            get { return Blank(); }
        }

        public static Bitmap DownPicture
        {
            get { return Blank(); }
        }

        public static Bitmap EditCardPicture
        {
            get { return Blank(); }
        }

        public static Bitmap EditClientPicture
        {
            get { return Blank(); }
        }

        public static Bitmap ExitFormIcon
        {
            get { return Blank(); }
        }

        public static Bitmap FastReportPicture
        {
            get { return Blank(); }
        }

        public static Bitmap FolderRefresh
        {
            get { return Blank(); }
        }

        public static Bitmap FolderSearch
        {
            get { return Blank(); }
        }

        public static Bitmap GreenButton
        {
            get { return Blank(); }
        }

        public static Bitmap HelpPictureSmall
        {
            get { return Blank(); }
        }

        public static Bitmap KeyboardControllerPicture
        {
            get { return Blank(); }
        }

        public static Bitmap LevelImage
        {
            get { return Blank(); }
        }

        public static Bitmap NextPicture
        {
            get { return Blank(); }
        }

        public static Bitmap NextPictureSmall
        {
            get { return Blank(); }
        }

        public static Bitmap NoFiscalPaymentButton
        {
            get { return Blank(); }
        }

        public static Bitmap OpenAccountPicture
        {
            get { return Blank(); }
        }

        public static Bitmap OpenCashBoxControllerPicture
        {
            get { return Blank(); }
        }

        public static Bitmap PaymentButton
        {
            get { return Blank(); }
        }

        public static Bitmap PrinterPicture
        {
            get { return Blank(); }
        }

        public static Bitmap PrinterPictureSmall
        {
            get { return Blank(); }
        }

        public static Bitmap ReceiptCopyControllerPicture
        {
            get { return Blank(); }
        }

        public static Bitmap RedButton
        {
            get { return Blank(); }
        }

        public static Bitmap RefundReasonControllerPicture
        {
            get { return Blank(); }
        }

        public static Bitmap ReportPicture
        {
            get { return Blank(); }
        }

        public static Bitmap ReportPictureSmall
        {
            get { return Blank(); }
        }

        public static Bitmap ReportSavedSalesPicture
        {
            get { return Blank(); }
        }

        public static Bitmap ReportXPicture
        {
            get { return Blank(); }
        }

        public static Bitmap ReportZByArticlePicture
        {
            get { return Blank(); }
        }

        public static Bitmap ReportZByDatePicture
        {
            get { return Blank(); }
        }

        public static Bitmap ReportZByNumberPicture
        {
            get { return Blank(); }
        }

        public static Bitmap SearchPicture
        {
            get { return Blank(); }
        }

        public static Bitmap SettingsPicture
        {
            get { return Blank(); }
        }

        public static Bitmap ShiftingMoneyPicture
        {
            get { return Blank(); }
        }

        public static Bitmap TestReceiptButton
        {
            get { return Blank(); }
        }

        public static Bitmap UpPicture
        {
            get { return Blank(); }
        }

        public static Bitmap WithdrawAccountPicture
        {
            get { return Blank(); }
        }

        public static Bitmap YellowButton
        {
            get { return Blank(); }
        }

        public static Bitmap delete
        {
            get { return Blank(); }
        }

        public static Bitmap keybrd
        {
            get { return Blank(); }
        }

        public static Bitmap print
        {
            get { return Blank(); }
        }
    }
}

namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls
{
    /// <summary>The same pictures under the name the controls use.</summary>
    public class PictureResources : CashDeskGUI.PictureResources
    {
    }
}

namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.Client
{
    /// <summary>The same pictures under the name the client screens use.</summary>
    public class PictureResources : CashDeskGUI.PictureResources
    {
    }
}

namespace QuaneRen.MP2003.ProcessingCashDesk.Globals
{
    /// <summary>The same pictures under the name the login screen uses.</summary>
    public class PictureResources : QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.PictureResources
    {
    }
}

namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.Properties
{
    /// <summary>The same pictures under the names the account and report screens use.</summary>
    public class PictureResources : CashDeskGUI.PictureResources
    {
    }

    public class Resources : CashDeskGUI.PictureResources
    {
    }

    /// <summary>The screens' strings under the name the report screens use.</summary>
    internal class CultureResources : CashDeskGUI.CultureStrings
    {
    }
}
