using System;
using System.Collections.Generic;
using System.Windows.Forms;
using QuaneRen.MP2003.Globals.CashDesk;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIForms;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.WorkDayManagement;
using QuaneRen.MP2003.ProcessingCashDesk.DeviceManagement;

namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.WorkDay
{
    /// <summary>
    /// Калькулятор наличных: калькулятор CashCalculatorController (цифры, операции, знак, backspace, сброс)
    /// и подсчет купюр и монет профиля (нажатие на номинал добавляет одну, правая кнопка убирает).
    /// </summary>
    public class CashCalculatorView : CashCalculatorView1
    {
        private Label labelResult;
        private FlowLayoutPanel panelCalc;
        private FlowLayoutPanel panelCash;
        private FlatButton flatButtonMode;
        private FlatButton flatButtonClose;
        private Dictionary<int, int> cashCount = new Dictionary<int, int>();
        private Dictionary<string, FlatButton> calcButtons = new Dictionary<string, FlatButton>();
        private Dictionary<FastKeys, string> calcKeys = new Dictionary<FastKeys, string>();

        public CashCalculatorView()
        {
            this.labelResult = new Label();
            this.labelResult.BorderStyle = BorderStyle.FixedSingle;
            this.labelResult.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.labelResult.Font = new System.Drawing.Font("Arial", 16F);
            this.labelResult.Location = new System.Drawing.Point(12, 42);
            this.labelResult.Size = new System.Drawing.Size(400, 34);
            this.panelCalc = NewPanel();
            this.panelCash = NewPanel();
            this.panelCash.Visible = false;
            foreach (string key in new string[] { "7", "8", "9", "/", "4", "5", "6", "*", "1", "2", "3", "-", "0", ".", "+/-", "+", "C", "<-", "=" })
            {
                string input = key;
                this.calcButtons[input] = AddButton(this.panelCalc, input, 94, delegate { this.ProcessKey(input); });
            }
            this.calcKeys[FastKeys.PCashDeskCalcDivide] = "/";
            this.calcKeys[FastKeys.PCashDeskCalcMultiply] = "*";
            this.calcKeys[FastKeys.PCashDeskCalcSubtract] = "-";
            this.calcKeys[FastKeys.PCashDeskCalcSum] = "+";
            this.calcKeys[FastKeys.PCashDeskCalcEquality] = "=";
            this.calcKeys[FastKeys.PCashDeskCalcSigned] = "+/-";
            this.calcKeys[FastKeys.PCashDeskCalcBackspace] = "<-";
            this.flatButtonMode = new FlatButton();
            this.flatButtonMode.Size = new System.Drawing.Size(150, 32);
            this.flatButtonMode.Location = new System.Drawing.Point(12, 4);
            this.flatButtonMode.Click += delegate { this.SwitchView(); };
            this.flatButtonClose = new FlatButton();
            this.flatButtonClose.Size = new System.Drawing.Size(150, 32);
            this.flatButtonClose.Location = new System.Drawing.Point(262, 4);
            this.flatButtonClose.Click += delegate { Controller.Hide(); };
            this.infoPanel.Controls.Add(this.flatButtonMode);
            this.infoPanel.Controls.Add(this.flatButtonClose);
            this.Controls.Add(this.labelResult);
            this.Controls.Add(this.panelCalc);
            this.Controls.Add(this.panelCash);

            this.ChildShowed += new EventHandler<EventArgs>(this.CashCalculatorView_ChildShowed);
            this.FastKeyPressed += new EventHandler<FastKeyPressedEventArgs>(this.CashCalculatorView_FastKeyPressed);
            this.KeyBoardMessage += new EventHandler<StringMessageEventArgs>(this.CashCalculatorView_KeyBoardMessage);
        }

        private static FlowLayoutPanel NewPanel()
        {
            FlowLayoutPanel panel = new FlowLayoutPanel();
            panel.Location = new System.Drawing.Point(12, 80);
            panel.Size = new System.Drawing.Size(404, 236);
            return panel;
        }

        private static FlatButton AddButton(FlowLayoutPanel panel, string text, int width, MethodInvoker action)
        {
            FlatButton button = new FlatButton();
            button.Text = text;
            button.Size = new System.Drawing.Size(width, 40);
            button.Click += delegate { action(); };
            panel.Controls.Add(button);
            return button;
        }

        private void ProcessKey(string key)
        {
            switch (key)
            {
                case "/": Controller.ProcessOperation(CalcOperationType.Divide); break;
                case "*": Controller.ProcessOperation(CalcOperationType.Multiply); break;
                case "-": Controller.ProcessOperation(CalcOperationType.Substract); break;
                case "+": Controller.ProcessOperation(CalcOperationType.Sum); break;
                case "=": Controller.Calculate(true); break;
                case "+/-": Controller.ProcessSign(); break;
                case "C": Controller.ProcessReset(); break;
                case "<-": Controller.ProcessBackspace(); break;
                default: Controller.ProcessInput(key); break;
            }
        }

        private void SwitchView()
        {
            Controller.IsCalcView = !Controller.IsCalcView;
            this.panelCalc.Visible = Controller.IsCalcView;
            this.panelCash.Visible = !Controller.IsCalcView;
            this.ShowResult();
        }

        private void AddCash(CashCalculatorItemInfo item, bool isCoin)
        {
            this.cashCount[item.Value * (isCoin ? 1 : 100)] = 0;
            FlatButton button = AddButton(this.panelCash, String.Empty, 124, delegate { });
            MethodInvoker update = delegate
            {
                button.Text = String.Format("{0}{1} x {2}", item.Value, isCoin ? " коп." : String.Empty, this.cashCount[item.Value * (isCoin ? 1 : 100)]);
                this.ShowResult();
            };
            button.MouseUp += delegate(object sender, MouseEventArgs e)
            {
                int key = item.Value * (isCoin ? 1 : 100);
                if (e.Button == MouseButtons.Right)
                    this.cashCount[key] = Math.Max(0, this.cashCount[key] - 1);
                else
                    this.cashCount[key]++;
                update();
            };
            update();
        }

        private void ShowResult()
        {
            if (Controller.IsCalcView)
            {
                this.labelResult.Text = Controller.ResultValue;
                return;
            }
            long sum = 0;
            foreach (KeyValuePair<int, int> cash in this.cashCount)
                sum += (long)cash.Key * cash.Value;
            this.labelResult.Text = String.Format("{0:0.00} {1}", sum / 100m, Controller.GetCurrencyName());
        }

        private void CashCalculatorView_ChildShowed(object sender, EventArgs e)
        {
            foreach (CashCalculatorItemInfo item in Controller.BondList)
                this.AddCash(item, false);
            foreach (CashCalculatorItemInfo item in Controller.CoinList)
                this.AddCash(item, true);
            Controller.CalcValueChanged += delegate { this.ShowResult(); };
            foreach (KeyValuePair<FastKeys, string> calcKey in this.calcKeys)
                InitFastButton(this.calcButtons[calcKey.Value], calcKey.Key, false, false, true, true);
            InitFastButton(this.flatButtonMode, FastKeys.PCashDeskCalcViewChange, false, false, true, true);
            InitFastButton(this.flatButtonClose, FastKeys.Cancel, false, false, true, true);
            RegisterFastKeys();
            this.ShowResult();
        }

        private void CashCalculatorView_FastKeyPressed(object sender, FastKeyPressedEventArgs e)
        {
            if (e.Key == Profile.FastKeys[FastKeys.Cancel].Key)
            {
                Controller.Hide();
                e.IsCommit = true;
            }
            else if (e.Key == Profile.FastKeys[FastKeys.PCashDeskCalcViewChange].Key)
            {
                this.SwitchView();
                e.IsCommit = true;
            }
            else
                foreach (KeyValuePair<FastKeys, string> calcKey in this.calcKeys)
                    if (e.Key == Profile.FastKeys[calcKey.Key].Key)
                    {
                        // клавиши операций, как и их кнопки, работают только в виде калькулятора
                        if (Controller.IsCalcView)
                            this.ProcessKey(calcKey.Value);
                        e.IsCommit = true;
                        return;
                    }
        }

        private void CashCalculatorView_KeyBoardMessage(object sender, StringMessageEventArgs e)
        {
            if (!Controller.IsCalcView)
                return;
            foreach (char c in e.Message)
                this.ProcessKey(c == ',' ? "." : c.ToString());
        }
    }
}
