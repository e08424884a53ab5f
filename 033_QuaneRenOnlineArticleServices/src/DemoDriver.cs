/*
 * Runs a demo online top-up service for the cash desk on top of OnlineArticleServicesBase.
 * presetDafaultSettings seeds the work mode and phone mask, and presetSettings reads them back
 * into the workMode and phoneMask fields. CheckTransactionInfo uses workMode to choose how the
 * entered parameters are checked and shown. Parameter Id 1 carries the phone and Id 2 the sum.
 * directReFillAccaunt and printReFill build receipt lines from the Money amounts kept in
 * ExtParameters. The setting keys come from DemoDriverConst.
 */
using QuaneRen.Globals;
using QuaneRen.Globals.Units;
using QuaneRen.MP2003.CashDesk.Globals.Exceptions;
using QuaneRen.MP2003.CashDesk.Globals.OnlineArticleServices;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QuaneRen.OnlineArticleServices
{
    public class DemoDriver : OnlineArticleServicesBase
    {
        /// <summary>
        /// Fixes the service name and the settings file name in the base-class fields for this
        /// driver.
        /// </summary>
        public DemoDriver()
        {
            serviceName = "Demo";
            fileSettingsName = "demoMPSettings.xml";
        }

        public override bool IsServiceSupportCancelTransaction(string serviceId)
        {
            return true;
        }

        public override void CancelTransaction(OnlineArticleTransactionResult transactionResult)
        {
        }

        /// <summary>
        /// Settings are loaded first so that workMode holds the configured mode before the switch
        /// reads it. Any mode other than the two handled ones throws MPCashDeskException.
        /// </summary>
        public override void CheckTransactionInfo(OnlineArticleTransactionInfo transactionInfo)
        {
            loadTableSettingsIfIsNull();
            switch (workMode)
            {
                case WorkMode.BaseCheck:
                    calcAllPaymentSum(0, transactionInfo,true );
                    break;
                case WorkMode.ReFillFromSMarket:
                    // Slot 0 shows the phone and slot 1 the amount. A slot stays null if its
                    // parameter Id never appears.
                    transactionInfo.IndicatorStrings = new string[2];
                    foreach (OnlineArticleTransactionParameter item in transactionInfo.Parameters)
                    {
                        switch (item.Id)
                        {
                            case 1:
                                checkPhoneNumber(item.Value);
                                // Only the displayed text is trimmed; checkPhoneNumber gets the
                                // value as entered.
                                transactionInfo.IndicatorStrings[0] = $"{CultureStrings.PhoneNum}:{item.Value.Trim()}";
                                break;
                            case 2:
                                int paymentSum = checkPaymentSum(item.Value, transactionInfo);
                                calcAllPaymentSum(paymentSum,transactionInfo,false );
                                // paymentSum is read as hundredths, so 2550 is shown as 25.50. The
                                // separator follows the current culture.
                                transactionInfo.IndicatorStrings[1] = $"{CultureStrings.AmountOfRep}{(decimal)paymentSum / 100:0.00}";

                                // Runs only when the parameter with Id 2 is met, after the totals
                                // have been calculated from its sum.
                                extendedCheckSet(transactionInfo);
                                break;
                            default:
                                break;
                        }
                    }
                    break;
                default:
                    throw new MPCashDeskException(CultureStrings.ModeIsNotImplemented);
            }
        }

        /// <summary>
        /// Does nothing unless the EnableExtendedCheck setting exists and is true. The value is
        /// cast straight to bool, so a stored value of another type throws here. If it is enabled,
        /// it sets AddInfoForCheck to true and stores six promotion lines: phone caption and
        /// number, amount caption and sum, signature caption and a blank line to sign on.
        /// </summary>
        private void extendedCheckSet(OnlineArticleTransactionInfo transactionInfo)
        {
            var settingValue = getSetting(DemoDriverConst.EnableExtendedCheck );
            if (settingValue == null)
            {
                return;
            }
            if (!(bool)settingValue)
            {
                return;
            }
            object tmpExtParam;
            // Either overwrites the key or adds it, so calling this again leaves one entry set to
            // true.
            if (transactionInfo.ExtParameters.TryGetValue(ExtParameterKey.AddInfoForCheck, out tmpExtParam))
            {
                transactionInfo.ExtParameters[ExtParameterKey.AddInfoForCheck] = true;
            }else
            {
                transactionInfo.ExtParameters.Add(ExtParameterKey.AddInfoForCheck, true);
            }

            // These defaults are printed if a parameter is missing: an empty phone and 0.00.
            string phoneNumber = "";
            decimal paymentSum = 0;
            foreach (OnlineArticleTransactionParameter item in transactionInfo.Parameters)
            {
                switch (item.Id)
                {
                    case 1:
                        phoneNumber= item.Value;
                        break;
                    case 2:
                        // Commas become dots and the text is read with the invariant culture, as
                        // in checkPaymentSum. The value is used as entered and is not divided by 100,
                        // unlike the amounts in the totals methods.
                        paymentSum = Convert.ToDecimal( item.Value.Replace(",", "."), System.Globalization.CultureInfo.InvariantCulture);
                        break;
                    default:
                        break;
                }
            }
            List<string> addPromotionLines = new List<string>();
            addPromotionLines.Add($"{CultureStrings.PhoneNumber}");
            addPromotionLines.Add($"{phoneNumber}");
            addPromotionLines.Add($"{CultureStrings.AmountOfReplenishment}");
            // An entry of "150" or "150,00" prints as 150.00 followed by the currency text.
            addPromotionLines.Add($"{paymentSum:0.00} {CultureStrings.UAH}");
            addPromotionLines.Add($"{CultureStrings.Signature}");
            addPromotionLines.Add($"_________________________");

            // Replaces any earlier promotion lines instead of appending to them.
            if (transactionInfo.ExtParameters.TryGetValue(ExtParameterKey.PromotionStrings, out tmpExtParam))
            {
                transactionInfo.ExtParameters[ExtParameterKey.PromotionStrings]= addPromotionLines.ToArray() ;
            }
            else
            {
                transactionInfo.ExtParameters.Add(ExtParameterKey.PromotionStrings, addPromotionLines.ToArray());
            }
        }

        /// <summary>
        /// Writes the defaults that presetSettings later reads back: the top-up work mode and the
        /// phone mask text.
        /// </summary>
        protected override void presetDafaultSettings()
        {
            setSetting(DemoDriverConst.WorkModeKey, WorkMode.ReFillFromSMarket);
            setSetting(DemoDriverConst.PhoneNumberMask, "+380XX-XXXXXXX");
        }

        /// <summary>
        /// Both settings are required, and a missing one throws MPCashDeskException.
        /// </summary>
        protected override void presetSettings()
        {
            object tmpValue = getSetting(DemoDriverConst.WorkModeKey);
            if (tmpValue != null)
            {
                // Parsing the value's string form accepts either a stored WorkMode or its name. A
                // name that matches no member makes Enum.Parse throw ArgumentException.
                workMode = (WorkMode )Enum.Parse(typeof(WorkMode), tmpValue.ToString());
            }
            else throw new MPCashDeskException(CultureStrings.ModeIsNotImplemented);

            tmpValue = getSetting(DemoDriverConst.PhoneNumberMask);
            if (tmpValue != null)
            {
                phoneMask = tmpValue.ToString();
            }
            else throw new MPCashDeskException(CultureStrings.IncorrectPhoneNumberMask );
        }

        /// <summary>
        /// The phone is taken from the last parameter with Id 1. The payment, bill and commission
        /// amounts are read from ExtParameters as Money and divided by 100.
        /// </summary>
        protected override OnlineArticleTransactionResult directReFillAccaunt(OnlineArticleTransactionInfo transactionInfo)
        {
            string phoneNumbers="";
            foreach (OnlineArticleTransactionParameter item in transactionInfo.Parameters)
            {
                if (item.Id == 1) phoneNumbers = item.Value;
            }
            Money paymentSum = (Money)transactionInfo.ExtParameters[ExtParameterKey.PaymentSumm];
            decimal paymentSumm = paymentSum.DecimalAmount / 100;

            Money billSumm = (Money)transactionInfo.ExtParameters[ExtParameterKey.BillSumm];
            decimal billSuumm = billSumm.DecimalAmount / 100;
            decimal commissionSumm= ((Money)transactionInfo.ExtParameters[ExtParameterKey.СommissionSumm]).DecimalAmount / 100;
            // The same fixed code is printed on the receipt and returned in the result.
            string paymentCode = "123456789123456789";
            List<string> linesForCheck = new List<string>();
            linesForCheck.Add($"{CultureStrings.TransactionCode}");
            linesForCheck.Add($"{paymentCode}");

            linesForCheck.Add($"{CultureStrings.PhoneNumber}");
            linesForCheck.Add($"{phoneNumbers.ToString()}");
            linesForCheck.Add($"{CultureStrings.AmountOfReplenishment}");
            // The amount topped up is payment plus commission minus bill. For example, 10000, 200
            // and 300 give 100.00 + 2.00 − 3.00 = 99.00.
            linesForCheck.Add($"{paymentSumm+commissionSumm-billSuumm:0.00}{CultureStrings.UAH}");
            // The commission and bill lines are printed only when their amount is not zero.
            if (commissionSumm != 0)
            {
                linesForCheck.Add($"{CultureStrings.IncludingTax}");
                linesForCheck.Add($"{commissionSumm:0.00}{CultureStrings.UAH}");
            }
            if (billSuumm != 0)
            {
                linesForCheck.Add($"{CultureStrings.ServiceComission}");
                linesForCheck.Add($"{billSuumm:0.00}{CultureStrings.UAH}");
            }
            return new OnlineArticleTransactionResult(transactionInfo.ServiceId, paymentCode,linesForCheck);
        }

        /// <summary>
        /// Uses the same amount arithmetic as directReFillAccaunt. These receipt lines open with
        /// the control code, then the transaction code, and carry no phone number.
        /// </summary>
        protected override OnlineArticleTransactionResult printReFill(OnlineArticleTransactionInfo transactionInfo)
        {
            Money paymentSum = (Money)transactionInfo.ExtParameters[ExtParameterKey.PaymentSumm];
            decimal paymentSumm = paymentSum.DecimalAmount / 100;

            Money billSumm = (Money)transactionInfo.ExtParameters[ExtParameterKey.BillSumm];
            decimal billSuumm = billSumm.DecimalAmount / 100;

            decimal commissionSumm = ((Money)transactionInfo.ExtParameters[ExtParameterKey.СommissionSumm]).DecimalAmount / 100;
            string paymentCode = "1234567890";
            string checkCode = "987654321";
            List<string> linesForCheck = new List<string>();
            linesForCheck.Add($"{CultureStrings.ReFillCodeValue}");
            linesForCheck.Add($"{checkCode}");
            linesForCheck.Add($"{CultureStrings.TransactionCode}");
            linesForCheck.Add($"{paymentCode}");
            linesForCheck.Add($"{CultureStrings.AmountOfReplenishment}");
            linesForCheck.Add($"{paymentSumm + commissionSumm - billSuumm:0.00}{CultureStrings.UAH}");
            if (commissionSumm != 0)
            {
                linesForCheck.Add($"{CultureStrings.IncludingTax}");
                linesForCheck.Add($"{commissionSumm:0.00}{CultureStrings.UAH}");
            }
            if (billSuumm != 0)
            {
                linesForCheck.Add($"{CultureStrings.ServiceComission}");
                linesForCheck.Add($"{billSuumm:0.00}{CultureStrings.UAH}");
            }

            return new OnlineArticleTransactionResult(transactionInfo.ServiceId, paymentCode, linesForCheck);

        }
    }


    /// <summary>
    /// Key names passed to getSetting and setSetting for the values kept in the driver's settings
    /// file.
    /// </summary>
    public static class DemoDriverConst
    {
        public static string WorkModeKey = "WorkModeKey";
        public static string PhoneNumberMask = "PhoneNumberMask";
        public static string EnableExtendedCheck = "EnableExtendedCheck";
    }

}
