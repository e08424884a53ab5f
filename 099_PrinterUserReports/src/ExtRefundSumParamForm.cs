/*
 * Collects a refund sum and a department number on two panels, then posts the refund as a cash
 * operation through domainService.CashIO. Init runs each time the form is shown; it registers fast
 * keys and selects the sum panel. Keystrokes from the device manager are marshalled to the UI
 * thread and typed into the label of the selected panel. Fast keys and the OK/Esc buttons validate
 * and print, close the form, or move the selection. The form subscribes to device keyboard
 * messages when activated and unsubscribes when deactivated, so input reaches it only while it is
 * active.
 */
using StringLabel = QuaneRen.MP2003.CashDesk.Globals.Forms.StringLabel;
using MoneyLabel = QuaneRen.MP2003.CashDesk.Globals.Forms.MoneyLabel;
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using QuaneRen.Globals;
using QuaneRen.Globals.Units;
using QuaneRen.MP2003.CashDesk.CashDeskGUI;
using QuaneRen.MP2003.CashDesk.CashDeskSys.Domain;
using QuaneRen.MP2003.CashDesk.Globals;
using QuaneRen.MP2003.CashDesk.Globals.Forms;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls;
using QuaneRen.MP2003.Entities;
using QuaneRen.MP2003.Globals.CashDesk;
using QuaneRen.Devices.Printers;
using CashProfile = QuaneRen.MP2003.CashDesk.Globals.CashProfile;

namespace PrinterUserReports
{
    public partial class ExtRefundSumParamForm : ChildBaseForm
    {
        private FlatButton _okButton;
        private FlatButton _escButton;
        private Panel _userPanel;
        private Panel _sumPanel;
        private PictureBox _cashIcon;
        /// <summary>
        /// Set to true whenever a panel is selected, so the next keyboard message replaces the
        /// field's value instead of appending to it. KeyBoardMessage clears it after each message.
        /// </summary>
        private bool _isSelect = true;
        /// <summary>
        /// Fixes the Up/Down navigation order: the sum panel first, then the department panel.
        /// </summary>
        private readonly ArrayList _panels = new ArrayList();
        private Panel _currentPanel;
        private Label _cashInfoLabel;
        private FlatButton _virtualKeyboard;
        private FlatButton _cashKeybord;
        private MoneyLabel _cashLabel;
        private Panel _departmentPanel;
        private FlatButton _departmentKeybord;
        private Label _departmentInfoLabel;
        private StringLabel _departmentLabel;
        private PictureBox _departmentIcon;

        public ExtRefundSumParamForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Resets both captions to regular and hides both icons, then bolds and shows only the
        /// chosen panel's pair. A panel other than these two still becomes current, but nothing is
        /// highlighted.
        /// </summary>
        private void SelectPanel(Panel panel)
        {
            _currentPanel = panel;

            _cashInfoLabel.Font = new Font(_cashInfoLabel.Font, FontStyle.Regular);
            _departmentInfoLabel.Font = new Font(_departmentInfoLabel.Font, FontStyle.Regular);

            _cashIcon.Visible = false;
            _departmentIcon.Visible = false;

            if (panel == _sumPanel)
            {
                _cashInfoLabel.Font = new Font(_cashInfoLabel.Font, FontStyle.Bold);
                _cashIcon.Visible = true;
            }
            if (panel == _departmentPanel)
            {
                _departmentInfoLabel.Font = new Font(_departmentInfoLabel.Font, FontStyle.Bold);
                _departmentIcon.Visible = true;
            }
            _isSelect = true;
        }

        /// <summary>
        /// Runs on every ChildShowed. Clearing _panels before refilling it keeps repeated shows
        /// from adding the same panels twice.
        /// </summary>
        private void Init()
        {
            InitFastButton(FastKeys.Up, false);
            InitFastButton(FastKeys.Down, false);
            InitFastButton(_okButton, FastKeys.Enter, false, false, true, true);
            InitFastButton(_escButton, FastKeys.Esc, false, false, true, true);
            captionLabel.Font = new Font(captionLabel.Font.FontFamily, 15f);

            captionLabel.Text = "Возврат суммы в отдел";
             
            
            RegisterFastKeys();

            _panels.Clear();

            _userPanel.Visible = true;
            _panels.Add(_sumPanel);
            _panels.Add(_departmentPanel);
            SelectPanel(_sumPanel);
        }

        /// <summary>
        /// Checks run in this order: sum above zero, department not empty, at most three
        /// characters, then a value from 1 to 999. The first failure shows a warning and stops. The
        /// length check runs before the numeric range check.
        /// </summary>
        private void Print()
        {
            if (_currentPanel == _sumPanel || _currentPanel == _departmentPanel)
            {
                if (_cashLabel.MoneyValue <= new Money(0))
                {
                    domainService.ShowDomainMessage(MessageType.Warning, "Укажите сумму возврата!");
                    return;
                }
                if (_departmentLabel.Text == string.Empty)
                {
                    domainService.ShowDomainMessage(MessageType.Warning, "Укажите номер отдела!");
                    return;
                }
                if (_departmentLabel.Text.Length > 3)
                {
                    domainService.ShowDomainMessage(MessageType.Warning, "Укажите корректный номер отдела(от 1 до 999)!");
                    return;
                }
                if (Int32.Parse(_departmentLabel.Text) < 1 || Int32.Parse(_departmentLabel.Text) > 999)
                {
                    domainService.ShowDomainMessage(MessageType.Warning, "Укажите корректный номер отдела(от 1 до 999)!");
                    return;
                }

                // Asks for the payment type in a modal form. Cash and check each need their own
                // cashier permission. Any other type goes on to PrintReport with no permission
                // check.
                var ccf = new ChoicePaymentTypeModalForm();
                ccf.ChildShow(ChildInfo);
                if (ccf.IsOk)
                {
                    if (ccf.PaymentType == PaymentType.Cash && !domainService.CheckPermission(CashierPermissions.Cash))
                        return;

                    if (ccf.PaymentType == PaymentType.Check && !domainService.CheckPermission(CashierPermissions.BankCheckPayment))
                        return;

                    PrintReport(_cashLabel.MoneyValue, ccf.PaymentType, Int32.Parse(_departmentLabel.Text));
                }
            }
        }

        private void Exit()
        {
            ChildHide();
        }

        /// <summary>
        /// Selects the panel after the current one and does not wrap around. For example, with
        /// _sumPanel current, the loop marks isCurrent and then selects _departmentPanel on the
        /// next pass; with _departmentPanel current, the loop ends and nothing changes. With no
        /// current panel, the first panel is selected.
        /// </summary>
        private void NextParameter()
        {
            var isCurrent = _currentPanel == null;

            foreach (Panel panel in _panels)
            {
                if (isCurrent)
                {
                    SelectPanel(panel);
                    return;
                }
                if (_currentPanel == panel)
                {
                    isCurrent = true;
                }
            }
        }

        /// <summary>
        /// Mirrors NextParameter by walking the list backwards. On the first panel nothing changes;
        /// with no current panel, the last panel is selected.
        /// </summary>
        private void PreviousParameter()
        {
            var isCurrent = _currentPanel == null;

            for (int i = _panels.Count - 1; i >= 0; i--)
            {
                var panel = (Panel)_panels[i];
                if (isCurrent)
                {
                    SelectPanel(panel);
                    return;
                }
                if (_currentPanel == panel)
                {
                    isCurrent = true;
                }
            }
        }

        #region Печать
        /// <summary>
        /// The operation code is 3000 plus the department for a check and 2000 plus it otherwise,
        /// so department 15 paid in cash gives 2015. The form closes only when CashIO returns true.
        /// Exceptions are logged and shown as an error, and HideWait runs on every path.
        /// </summary>
        private void PrintReport(Money sum, PaymentType paymentType, Int32 deportment)
        {
            try
            {
                var bin = new TxtBinInfo(0, TxtBinCls.None, 0, "");
                if (domainService.CashIO(sum, paymentType == PaymentType.Check ? 3000 + deportment : 2000 + deportment, bin))
                {
                    ChildHide();
                }

            }
            catch (Exception ex)
            {
                Log.Write(ex);
                domainService.ShowDomainMessage(MessageType.Error, ex.Message);
            }
            finally
            {
                domainService.HideWait();
            }
        }
        #endregion
        #region Events
        private void ExtReportParamFormChildShowed(object sender, EventArgs e)
        {
            Init();
        }

        private void ExtReportParamFormFastKeyPressed(object sender, FastKeyPressedEventArgs e)
        {
            // Key bindings come from the shared cash profile. Setting IsCommit marks the key as
            // handled by this form.
            var profile = CashProfile.GetUniqueInstance();
            if (e.Key == profile.CashFastKeys[FastKeys.FirstAction].Key)
            {
                Print();
                e.IsCommit = true;
                return;
            }
            if (e.Key == profile.CashFastKeys[FastKeys.SecondAction].Key)
            {
                Exit();
                e.IsCommit = true;
                return;
            }
            if (e.Key == profile.CashFastKeys[FastKeys.Up].Key)
            {
                PreviousParameter();
                e.IsCommit = true;
                return;
            }
            if (e.Key == profile.CashFastKeys[FastKeys.Down].Key)
            {
                NextParameter();
                e.IsCommit = true;
                return;
            }
        }
        private void ExtReportParamFormFormActivated(object sender, EventArgs e)
        {
            deviceManager.KeyBoardMessage += DeviceManagerKeyBoardMessage;
        }

        private void ExtReportParamFormFormDeactivated(object sender, EventArgs e)
        {
            deviceManager.KeyBoardMessage -= DeviceManagerKeyBoardMessage;
        }
        private void OkButtonClick(object sender, EventArgs e)
        {
            Print();
        }

        private void EscButtonClick(object sender, EventArgs e)
        {
            Exit();
        }
        #endregion

        #region KeyBodrd
        /// <summary>
        /// A message that is not a fragment, or the first one after a selection, clears the field
        /// before the text is appended. On the department panel, a message of four or more
        /// characters is rejected with a warning, and a field that was just cleared stays empty.
        /// </summary>
        private void KeyBoardMessage(QuaneRen.MP2003.CashDesk.CashDeskSys.DeviceManager.StringMessageEventArgs e)
        {
            if (_currentPanel == _sumPanel)
            {
                if (!e.PieceOfMessage || _isSelect) _cashLabel.MoneyValue = new Money(0);
                _cashLabel.AddString(e.Message);
            }
            if (_currentPanel == _departmentPanel)
            {
                if (!e.PieceOfMessage || _isSelect) _departmentLabel.Text = string.Empty;
                if (e.Message.Length < 4)
                {
                    _departmentLabel.AddString(e.Message);
                }
                else
                {
                    domainService.ShowDomainMessage(MessageType.Warning, "Номер отдела должен быть меньше чем 999!");
                }
            }
            _isSelect = false;
        }

        private delegate void KeyBoardMessageDelegate(QuaneRen.MP2003.CashDesk.CashDeskSys.DeviceManager.StringMessageEventArgs e);
        /// <summary>
        /// Invoke runs KeyBoardMessage on the form's UI thread and waits for it to finish, because
        /// the device event may be raised on another thread.
        /// </summary>
        private void DeviceManagerKeyBoardMessage(object sender, QuaneRen.MP2003.CashDesk.CashDeskSys.DeviceManager.StringMessageEventArgs e)
        {
            var p = new KeyBoardMessageDelegate(KeyBoardMessage);
            Invoke(p, new object[] { e });
        }

        #endregion

        /// <summary>
        /// Opens the virtual money keyboard, starting from the current sum.
        /// </summary>
        private void FlatButton2Click(object sender, EventArgs e)
        {
            domainService.VirtualMoneyKeyboard(_cashLabel.MoneyValue);
        }

        /// <summary>
        /// Handles MouseDown both from the panels and from their child controls. A panel in _panels
        /// is selected directly; otherwise the parent of the clicked control is selected, so a
        /// click on _cashIcon selects _sumPanel.
        /// </summary>
        private void BeginNumIconMouseDown(object sender, MouseEventArgs e)
        {
            if (_panels.Contains(sender))
            {
                SelectPanel((Panel)sender);
                return;
            }
            var c = sender as Control;
            if (c == null) return;
            var p = c.Parent as Panel;
            if (p != null) SelectPanel(p);
        }

        /// <summary>
        /// Opens the virtual number keyboard, starting from the current department number, or from
        /// 1 when the field is empty or does not parse.
        /// </summary>
        private void _depKeybord_Click(object sender, EventArgs e)
        {
            if (_departmentLabel.Text == string.Empty)
            {
                domainService.VirtualNumberKeyboard(1);
                return;
            }
            int department;
            domainService.VirtualNumberKeyboard(Int32.TryParse(_departmentLabel.Text, out department) ? department : 1);
        }
    }
}
