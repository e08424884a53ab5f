/*
 * Runs a pocket calculator for the cash desk. Digits and a decimal point are appended to a text
 * display. Choosing an operation parses that display into the first operand, and Calculate parses
 * it again as the second operand and writes the result back as text. The display string is the
 * shared state: its setter drops values that are too long and raises CalcValueChanged on every
 * accepted assignment, and isNextValue makes the next input replace the display instead of
 * extending it. Parse failures and division by zero are logged, shown as an error message and
 * reset the calculator, and banknote and coin lists are copied at construction and sorted from
 * largest value down.
 */
using System;
using System.Collections.Generic;
using QuaneRen.MP2003.Globals.CashDesk;
using QuaneRen.Globals;
using QuaneRen.Globals.Units;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys.Domain
{
    public class CashCalculatorNewController
    {
        /// <summary>
        /// Limit on the display length, counted without minus signs and decimal points.
        /// </summary>
        readonly int maxCalcValueLengh = 20;

        double calcValue1;
        double calcValue2;

        CalcOperationType calcOperation;

        /// <summary>
        /// Set after an operation or a result, so the next ProcessInput clears the display before
        /// appending.
        /// </summary>
        bool isNextValue;
        /// <summary>
        /// Only ProcessBackspace reads this; backspace does nothing unless it is true.
        /// </summary>
        bool isCalcView;

        List<CashCalculatorItemInfo> bondList = new List<CashCalculatorItemInfo>();
        List<CashCalculatorItemInfo> coinList = new List<CashCalculatorItemInfo>();

        string resultValue = "0";

        event EventHandler calcValueChanged;

        public CashCalculatorNewController(CashCalculatorData cashCalculatorData)
        {
            Init(cashCalculatorData);
        }

        protected virtual void OnCalcValueChanged()
        {
            EventHandler handler = calcValueChanged;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }

        public event EventHandler CalcValueChanged
        {
            add
            {
                calcValueChanged += value;
            }
            remove
            {
                calcValueChanged -= value;
            }
        }

        public bool IsCalcView
        {
            get
            {
                return this.isCalcView;
            }
            set
            {
                this.isCalcView = value;
            }
        }

        public string ResultValue
        {
            get
            {
                return this.resultValue;
            }
            protected set
            {
                //  вычисление результата е\н норм,то оставляем старое зн-е
                string controlValue = value.Replace("-", "").Replace(".", "");
                // For example "-123.45" counts as five characters; a longer value is ignored
                // without raising the event, so the old display stays.
                if (controlValue.Length > maxCalcValueLengh)
                    return;
                this.resultValue = value == null ? "0" : value;
                OnCalcValueChanged();
            }
        }

        public void ProcessReset()
        {
            this.calcValue1 = 0;
            this.calcValue2 = 0;

            this.calcOperation = CalcOperationType.None;

            this.isNextValue = false;
            this.ResultValue = "0";
        }

        public void ProcessInput(string parameter)
        {
            if (string.IsNullOrEmpty(parameter))
                return;
            if (this.isNextValue == true)
            {
                this.ResultValue = "";
                this.isNextValue = false;
            }
            // A lone leading zero is replaced by a digit ("0" then "5" gives "5"), but a point
            // extends it to "0.".
            if (this.ResultValue == "0" && parameter != ".")
                this.ResultValue = "";
            // A second decimal point in one number is ignored.
            if (parameter == "." && this.ResultValue.Contains("."))
                return;
            // After the display was cleared, a point alone becomes "0." rather than ".".
            if (parameter == "." && this.ResultValue == "")
                this.ResultValue = "0";
            // Each append goes through the setter, so the length limit is checked on every
            // keypress.
            this.ResultValue += parameter;
        }

        public void ProcessOperation(CalcOperationType operationType)
        {
            try
            {
                // Chained operations: after 2 + 3, pressing × first computes 5, which is then
                // parsed below as the new first operand.
                if (calcOperation != CalcOperationType.None)
                    this.Calculate(false);

                this.calcValue1 = this.ParseCalcValue(this.ResultValue);

                this.calcOperation = operationType;
                this.isNextValue = true;
            }
            catch (Exception e)
            {
                this.ShowAndLogException(e);
                this.ProcessReset();
            }
        }

        public void Calculate(bool resetOperation)
        {
            if (this.calcOperation == CalcOperationType.None)
                return;

            this.SetCalcValue2();

            try
            {                
                // double.ToString follows the current culture, so a comma separator is turned into
                // "." to keep the display format that ParseCalcValue expects, e.g. "2,5" becomes
                // "2.5".
                this.ResultValue = this.ProcessCalculation(calcOperation).ToString().Replace(",", ".");                
                this.isNextValue = true;

                // True ends the chain, as for an equals key; false leaves the pending operation
                // for ProcessOperation to replace.
                if (resetOperation == true)
                    this.calcOperation = CalcOperationType.None;
            }
            catch (Exception e)
            {
                this.ShowAndLogException(e);
                this.ProcessReset();
            }
        }

        public void ProcessSign()
        {
            // Zero, or zero with only a point typed, gets no minus sign.
            if (this.ResultValue == "0" || this.ResultValue == "0.")
                return;

            // A present minus sign is removed, so pressing the sign key twice restores the number.
            if (this.ResultValue.Contains("-"))
            {
                this.ResultValue = this.ResultValue.Replace("-", "");
                return;
            }

            this.ResultValue = "-" + this.ResultValue;
        }

        public void ProcessBackspace()
        {
            if (this.IsCalcView != true)
                return;
            // Backspace is ignored while an operation is pending.
            if (this.calcOperation != CalcOperationType.None)
                return;

            if (this.ResultValue.Length > 0)
                this.ResultValue = this.ResultValue.Substring(0, this.ResultValue.Length - 1);

            // If deletion leaves no number ("", "-", "-0" or "-."), the whole calculator resets to
            // "0" and clears its operands.
            if (this.ResultValue == "" || this.ResultValue == "-" || this.ResultValue == "-0" || this.ResultValue == "-.")
                this.ProcessReset();
        }

        public List<CashCalculatorItemInfo> BondList
        {
            get
            {
                return this.bondList;
            }
        }

        public List<CashCalculatorItemInfo> CoinList
        {
            get
            {
                return this.coinList;
            }
        }

        public string GetCurrencyName()
        {
            return Money.CurrencyName;
        }

        void Init(CashCalculatorData cashCalculatorData)
        {
            this.bondList.AddRange(cashCalculatorData.BondList);
            this.coinList.AddRange(cashCalculatorData.CoinList);

            // Descending by Value, so the largest denomination comes first.
            this.bondList.Sort((value1, value2) => value2.Value.CompareTo(value1.Value));
            this.coinList.Sort((value1, value2) => value2.Value.CompareTo(value1.Value));
        }

        double ParseCalcValue(string val)
        {
            double parsedValue = 0;
            if (string.IsNullOrEmpty(val))
                return parsedValue;

            //не пишет окончания для десятич-x чисел для операции деления   036
            val = val.Replace(".", System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
            bool convertSuccessed = double.TryParse(val,
                                                    System.Globalization.NumberStyles.Number,
                                                    null,
                                                    out parsedValue);
            if (!convertSuccessed)
                throw new ArgumentException("Input value is incorrected", "ParsedValue");

            return parsedValue;
        }

        void SetCalcValue2()
        {
            try
            {
                this.calcValue2 = this.ParseCalcValue(this.ResultValue);
            }
            catch (Exception e)
            {
                this.ShowAndLogException(e);
                this.ProcessReset();
            }
        }

        double ProcessCalculation(CalcOperationType operationType)
        {
            double result = 0;
            switch (operationType)
            {
                case CalcOperationType.Divide:
                    // Checked explicitly because double division by zero would give infinity
                    // instead of throwing.
                    if (this.calcValue2 == 0)
                        throw new ArgumentException("Zero devide operation");
                    result = this.calcValue1 / this.calcValue2;
                    break;
                case CalcOperationType.Multiply:
                    result = this.calcValue1 * this.calcValue2;
                    break;
                case CalcOperationType.Substract:
                    result = this.calcValue1 - this.calcValue2;
                    break;
                case CalcOperationType.Sum:
                    result = this.calcValue1 + this.calcValue2;
                    break;
            }
            // An operation with no matching case, such as None, yields 0.
            return result;
        }

        void ShowAndLogException(Exception e)
        {
            // The exception is written to the log first, then its message is shown through the
            // shared domain service.
            Log.Write(e, null);
            CashDeskDomainService.GetUniqueInstance().ShowDomainMessage(MessageType.Error, e.Message);
        }
    }
}
