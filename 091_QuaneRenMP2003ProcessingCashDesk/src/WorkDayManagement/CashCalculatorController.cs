/*
 * Backs a cash calculator screen. It keeps the display as a string edited by digit, sign and
 * backspace input, and does two-operand double arithmetic on it. Every change to ResultValue
 * raises CalcValueChanged. The note and coin denomination lists come from the profile and are
 * sorted from largest to smallest. Errors are shown and logged, and they reset the calculator.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using QuaneRen.MP2003.CommonUnits.SessionManagement;
using QuaneRen.MP2003.Gateways;
using QuaneRen.MP2003.Globals.CashDesk;

namespace QuaneRen.MP2003.ProcessingCashDesk.Controllers.WorkDayManagement
{
    public class CashCalculatorController : GuiController<ICashCalculatorPresenter>
    {
        /// <summary>
        /// Limit on the number of characters in the display, not counting the minus sign or the
        /// decimal point.
        /// </summary>
        private readonly int maxCalcValueLengh = 20;
        private List<CashCalculatorItemInfo> bondList = new List<CashCalculatorItemInfo>();
        private List<CashCalculatorItemInfo> coinList = new List<CashCalculatorItemInfo>();

        /// <summary>
        /// calcValue1 is the left operand, stored when an operator is chosen. calcValue2 is the
        /// right operand, parsed from the display at calculation time.
        /// </summary>
        private double calcValue1;
        private double calcValue2;
        private CalcOperationType calcOperation;
        /// <summary>
        /// When true, the next digit starts a new number instead of being appended to the displayed
        /// result.
        /// </summary>
        private bool isNextValue;
        private string resultValue = "0";
        private bool isCalcView = true;

        public CashCalculatorController(ISession session)
            : base(session)
        {
            Init();
        }

        protected virtual void OnCalcValueChanged()
        {
            // The handler is copied to a local first, so an unsubscription between the null check
            // and the call cannot cause a null invocation.
            EventHandler handler = CalcValueChanged;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        public event EventHandler CalcValueChanged;

        public bool IsCalcView
        {
            get { return isCalcView; }
            set { isCalcView = value; }
        }

        public string ResultValue
        {
            get { return resultValue; }
            protected set
            {
                // Values that are too long are silently dropped: with 20 digits shown, appending a
                // 21st leaves the display and the event unchanged.
                var calc = value.Replace("-", "").Replace(".", "");
                if(calc.Length > maxCalcValueLengh)
                {
                    return;
                }
                resultValue = value == null ? "0" : value; 
                OnCalcValueChanged();
            }
        }

        // Сброс калькулятора
        public void ProcessReset()
        {
            calcValue1 = 0;
            calcValue2 = 0;
            calcOperation = CalcOperationType.None;
            isNextValue = false;
            ResultValue = "0";
        }

        /// <summary>
        /// Обработка ввода в калькулятор
        /// </summary>
        public void ProcessInput(string parameter)
        {
            // Trace: for display "0", input "5" clears the zero and gives "5". Input "." keeps it
            // as "0.". A second "." is ignored. A "." on an empty display gives "0.".
            if (string.IsNullOrEmpty(parameter))
            {
                return;
            }

            if (isNextValue)
            {
                ResultValue = "";
                isNextValue = false;
            }

            if (ResultValue == "0" && parameter != ".")
            {
                ResultValue = "";
            }

            if (parameter == "." && ResultValue.Contains("."))
            {
                return;
            }

            if (parameter == "." && ResultValue == "")
            {
                ResultValue = "0";
            }
            ResultValue += parameter;
        }

        /// <summary>
        /// Обработка математических операции в калькуляторе
        /// </summary>
        public void ProcessOperation(CalcOperationType operationType)
        {
            try
            {
                // Chained operators first evaluate the pending one: with 2 + 3 entered, pressing +
                // again computes 5, shows it, and stores 5 as the new left operand.
                if (calcOperation != CalcOperationType.None)
                {
                    Calculate(false);
                }
                calcValue1 = ParseCalcValue(ResultValue);
                calcOperation = operationType;
                isNextValue = true;
            }
            catch (Exception ex)
            {
                MessageService.ShowAndLogException(ex);
                ProcessReset();
            }
        }

        /// <summary>
        /// Вычисление результата математической операции в калькуляторе
        /// </summary>
        public void Calculate(bool resetOperation)
        {
            if (calcOperation == CalcOperationType.None)
            {
                return;
            }

            SetCalcValue2();

            try
            {
                // double.ToString follows the current culture, so a comma decimal separator is
                // turned back into the dot that the display and ParseCalcValue expect.
                ResultValue = ProcessCalculation(calcOperation).ToString().Replace(",", ".");
                isNextValue = true;
                // Calculate(false) keeps the operation for operator chaining; Calculate(true)
                // clears it.
                if (resetOperation)
                {
                    calcOperation = CalcOperationType.None;
                }
            }
            catch (Exception ex)
            {
                MessageService.ShowAndLogException(ex);
                ProcessReset();
            }
        }

        /// <summary>
        /// Обработка знака результата в калькуляторе
        /// </summary>
        public void ProcessSign()
        {
            // A zero display gets no sign. Otherwise the leading minus is toggled; Replace removes
            // every "-" in the string.
            if (ResultValue == "0" || ResultValue == "0.")
            {
                return;
            }

            if (ResultValue.Contains("-"))
            {
                ResultValue = ResultValue.Replace("-", "");
            }
            else
            {
                ResultValue = "-" + ResultValue;
            }
        }

        /// <summary>
        /// Обработка backspаce
        /// </summary>
        public void ProcessBackspace()
        {
            // Backspace works only in calculator view and only while no operation is pending.
            if(!IsCalcView)
            {
                return;
            }
            if(calcOperation != CalcOperationType.None)
            {
                return;
            }
            if (ResultValue.Length > 0)
            {
                ResultValue = ResultValue.Substring(0, ResultValue.Length - 1);
            }
            // Remainders that no longer form a number, such as "-" from "-5", reset the calculator
            // to "0".
            if (ResultValue == "" || ResultValue == "-" || ResultValue == "-0" || ResultValue == "-.")
            {
                ProcessReset();
            }
        }

        public List<CashCalculatorItemInfo> BondList
        {
            get { return bondList; }
        }

        public List<CashCalculatorItemInfo> CoinList
        {
            get { return coinList; }
        }

        public string GetCurrencyName()
        {
            if (Profile.CurrencyId == null)
            {
                return String.Empty;
            }
            // Returns an empty string when the profile has no currency id or the gateway finds no
            // currency.
            var currency = Session.GetGateway<ICurrencyGateway>().LoadByID(Profile.CurrencyId.Value);
            return currency != null ? currency.CurrencyName : String.Empty;
        }

        private void Init()
        {
            var calcData = Profile.Parameters.CashCalculatorData;
            bondList.AddRange(calcData.BondList);
            coinList.AddRange(calcData.CoinList);
            // Sorted in descending order of Value, so for example 10, 100, 50 becomes 100, 50, 10.
            bondList.Sort((value1, value2) => value2.Value.CompareTo(value1.Value));
            coinList.Sort((value1, value2) => value2.Value.CompareTo(value1.Value));
        }

        private double ParseCalcValue(string val)
        {
            double parsedValue = 0;
            if (string.IsNullOrEmpty(val))
            {
                return parsedValue;
            }
            // The display uses a dot, but parsing uses the current culture, so the dot is swapped
            // for the culture's decimal separator.
            val = val.Replace(".", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);
            // A null format provider makes TryParse use the current culture, the same one whose
            // separator was put in above.
            var rs = Double.TryParse(val, NumberStyles.Number, null, out parsedValue);
            if (!rs)
            {
                throw new ArgumentException("Input value is incorrected", "ParsedValue");
            }
            return parsedValue;
        }

        private void SetCalcValue2()
        {
            try
            {
                calcValue2 = ParseCalcValue(ResultValue);
            }
            catch (Exception ex)
            {
                MessageService.ShowAndLogException(ex);
                ProcessReset();
            }
        }

        private double ProcessCalculation(CalcOperationType operationType)
        {
            double result = 0;
            switch (operationType)
            {
                case CalcOperationType.Divide:
                    {
                        if (calcValue2 == 0)
                        {
                            // Division by zero throws here; Calculate catches it, shows the
                            // message and resets the calculator.
                            throw new ArgumentException("Zero devide operation"); ;
                        }
                        result = calcValue1/calcValue2;
                        break;
                    }
                case CalcOperationType.Multiply:
                    {
                        result = calcValue1*calcValue2;
                        break;
                    }
                case CalcOperationType.Substract:
                    {
                        result = calcValue1 - calcValue2;
                        break;
                    }
                case CalcOperationType.Sum:
                    {
                        result = calcValue1+calcValue2;
                        break;
                    }
            }
            return result;
        }
    }
}
