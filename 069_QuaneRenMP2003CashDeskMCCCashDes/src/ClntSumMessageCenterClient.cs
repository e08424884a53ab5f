/*
 * Produces messages when the client attached to a receipt's discount has an accumulated sum at
 * least equal to a configured threshold. The client may also have to be in, or outside, a set of
 * groups, and to have a client-form value that matches a condition. Condition strings are parsed
 * into MessageParam objects, and InitSubsystem keeps them in ascending threshold order while
 * logging and skipping any that fail to parse. For form conditions, CheckEvent loads the client's
 * stored property value through the receipt's DataHolder before comparing it. Matching messages
 * get the Sum, Client and ReceipNumber tags. EventBottomLineInfo is the only bottom-line event
 * listed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Runtime.CompilerServices;


using QuaneRen.Globals;
using QuaneRen.Globals.Units;

using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.CashDesk.CashDeskSys;
using QuaneRen.MP2003.CashDesk.CashDeskSys.MessageService;
using QuaneRen.MP2003.CashDesk.CashDeskSys.Domain;
using QuaneRen.MP2003.Globals.CashDesk;
using QuaneRen.MP2003.Globals.CashDesk.MessageService;
using static QuaneRen.MP2003.Globals.SyncConst;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.CashDesk.Discount.DiscParser.ConditionNode;



namespace QuaneRen.MP2003.CashDesk.MCCCashDeskStd
{
    //--------------------------------------------------------------//
    public class ClntSumMessageCenterClient : MessageCenterClient<ClntSumMessageCenterClient.MessageParam>,
        ICashDeskMessageClient
    {
        //--------------------------------------------------------------//
        public class MessageParam : MessageParamBase
        {
            //--------------------------------------------------------------//
            private Money summa;

            /// <summary>
            /// Default true means "member of"; a G!= condition switches it to false.
            /// </summary>
            private bool isInGroup = true;
            /// <summary>
            /// An empty list means no group filter, which is what CheckGroup treats as a pass.
            /// </summary>
            private List<int> clientGroups = new List<int>();

            /// <summary>
            /// Set only when an A(...) part was parsed; it tells CheckEvent whether to load and
            /// compare a client-form value.
            /// </summary>
            private bool isClntFormCond = false;
            private int clntFormId;
            private int clntFormItemId;
            private string clntFormValue;

            //--------------------------------------------------------------//
            private const string CondSeparator  = ";";

            private const string ClntFormConditionHeader = "A";
            private const string ClntFormParamSeparator = ",";

            private const string GroupConditionalHeader = "G";
            private const string GroupSeparator = ",";

            private const string GroupEqual = "G=";
            private const string GroupNoEqual = "G!=";

            //--------------------------------------------------------------//
            public MessageParam()
            {
            }

            //--------------------------------------------------------------//
            public MessageParam(string condition, string text)
            {
                this.Text = text;
                Parse(condition);
            }

            //--------------------------------------------------------------//
            public override void Parse(string condition)
            {
                // Empty parts are kept by Split, so "500;;G=1" has three parts and the empty
                // middle one is skipped by the loop below.
                String[] mainCond = condition.Split(CondSeparator.ToCharArray());

                //Формат условия: процедента условиями
                //summa;A(7,1,ДатаРожд);G=1,2
                //G=1,2 - состоит в группах 1 или 2
                //G!=1,2 - не состоит в группах 1 или 2
                if (mainCond.Length > 3 || mainCond.Length<1)
                    throw new MPException(String.Format("{0} {1}",CultureStrings.MessageCenterClientCondParsError, condition));

                int m;
                // The first part must be a whole number: "500;G=1,2" gives a Money threshold of
                // 500.
                if (!int.TryParse(mainCond[0], out m))
                    throw new MPException(String.Format("{0} {1}", CultureStrings.MessageCenterClientCondParsError, condition));

                summa = new Money(m);

                // Reset so that a condition with only a sum is not treated as a form condition.
                isClntFormCond = false;
                if (mainCond.Length == 1)
                    return;
 
                // When there are several A parts or several G parts, the last one of each kind
                // wins, because each parse overwrites the stored fields.
                for (int i = 1; i < mainCond.Length; i++)
                {
                    String currentCondition = mainCond[i];
                    if (currentCondition.Length == 0)
                        continue;

                    // The header is the first character and matching is case-sensitive, so "g=1"
                    // falls to the default branch and throws.
                    String headerPart = currentCondition.Substring(0, 1);
                    switch (headerPart)
                    {
                        case ClntFormConditionHeader:
                            {
                                ClntFormConditionParce(currentCondition);
                                isClntFormCond = true;
                            }
                            break;
                        case GroupConditionalHeader:
                            {
                                GroupConditionParce(currentCondition);
                            }
                            break;
                        default:
                            throw new MPException(String.Format("{0} {1}", 
                                CultureStrings.MessageCenterClientCondParsError, condition));
                    }
                }
            }

            //--------------------------------------------------------------//
            public Money Summa
            {
                get 
                { 
                    return summa; 
                }
            }

            //--------------------------------------------------------------//
            public int ClntFormId
            {
                get 
                { 
                    return clntFormId; 
                }
            }

            //--------------------------------------------------------------//
            public int ClntFormItemId
            {
                get 
                { 
                    return clntFormItemId; 
                }
            }

            //--------------------------------------------------------------//
            public string ClntFormValue
            {
                get
                {
                    return clntFormValue;
                }
            }

            //--------------------------------------------------------------//
            public bool IsClntFormCond
            {
                get
                {
                    return isClntFormCond;
                }
            }

            //--------------------------------------------------------------//
            public bool CheckGroup(Client client)
            {
                // With no groups configured, every client passes, including a null one.
                if (clientGroups.Count == 0)
                    return true;

                // When groups are configured, a missing client fails even a G!= condition.
                if (client == null)
                    return false;

                bool res = clientGroups.Contains(client.ClientGroupId);
                // For G!= the result is inverted: with groups {1,2}, a client in group 3 gives res
                // false, and the method returns true.
                if (this.isInGroup == false)
                    return (res == false);

                return res;
            }


            //--------------------------------------------------------------//
            public bool CheckValue(string formValue)
            {
                // A new condition object is built from the stored form value on every call.
                MCCStringDataCondition cond = new MCCStringDataCondition(clntFormValue);
                return CompareDataValue(cond, formValue);
            }


            //--------------------------------------------------------------//
            private bool CompareDataValue(MCCStringDataCondition dataObject, string value)
            {
                // Without a data tag, the value must equal the stored condition text exactly
                // (ordinal, case-sensitive comparison).
                if (dataObject.DataTag == null)
                    return (dataObject.DataValue == value);

                StringDataConditionTag objectType = dataObject.DataTag.Value;
                // For a Date tag the parameters are a day offset "from", a day offset "to" and a
                // date format. Their defaults are 0, the same value as "from", and yyyyMMdd.
                if (objectType == StringDataConditionTag.Date)
                {
                    string format = "yyyyMMdd";
                    int fromValue = 0;
                    int toValue = 0;
                    // A non-numeric "from" offset makes the comparison fail instead of throwing.
                    if (dataObject.DataParameters.Length >= 1 && !String.IsNullOrEmpty(dataObject.DataParameters[0]))
                        if (!int.TryParse(dataObject.DataParameters[0], out fromValue))
                            return false;

                    if (dataObject.DataParameters.Length >= 2 && !String.IsNullOrEmpty(dataObject.DataParameters[1]))
                    {
                        if (!int.TryParse(dataObject.DataParameters[1], out toValue))
                            return false;
                    }
                    else
                    {
                        // A missing "to" offset makes the range a single day: with "from" = 2 only
                        // the date two days from today matches.
                        toValue = fromValue;
                    }

                    if (dataObject.DataParameters.Length >= 3 && !String.IsNullOrEmpty(dataObject.DataParameters[2]))
                        format = dataObject.DataParameters[2];

                    DateTime valueDate;
                    DateTime curDate = DateTime.Today;
                    // An empty or wrongly formatted value fails here, so a client with no stored
                    // value never matches a date condition.
                    if (!DateTime.TryParseExact(value, format, null, System.Globalization.DateTimeStyles.None, out valueDate))
                        return false;
                    valueDate = valueDate.Date;
                    // Both bounds are inclusive: offsets -3 and 3 accept dates from three days
                    // before today to three days after.
                    return ((valueDate >= curDate.AddDays(fromValue)) && (valueDate <= curDate.AddDays(toValue)));
                }

                // A tag other than Date never matches.
                return false;
            }

           //-------------------------------------------------------------------//
            /// <summary>
            /// Parse AClntForm condition
            /// </summary>
            /// <param name="currentCondition"></param>
            private void ClntFormConditionParce(String currentCondition)
            {
                // A(7,1,ДатаРожд)
                int i1 = currentCondition.IndexOf("(");
                int i2 = currentCondition.IndexOf(")");
                // Both parentheses must be present, and "(" cannot be the first character.
                if (i1 <= 0 || i2 <= 0)
                    throw new MPException(String.Format("{0} {1}",
                        CultureStrings.MessageCenterClientCondParsError, currentCondition));
              
                // Extracts the text between the parentheses, e.g. "7,1,X" from "A(7,1,X)".
                String param = currentCondition.Substring(i1 + 1, i2 - i1 - 1);
                // Exactly three comma-separated parts are required, so the value part cannot
                // contain a comma, nor a semicolon, since the whole condition is split on
                // semicolons first.
                String[] paramMas = param.Split(ClntFormParamSeparator.ToCharArray());
                if (paramMas.Length != 3)
                    throw new MPException(String.Format("{0} {1}",
                     CultureStrings.MessageCenterClientCondParsError, currentCondition));

                if (!int.TryParse(paramMas[0], out clntFormId))
                    throw new MPException(String.Format("{0} {1}",
                        CultureStrings.MessageCenterClientCondParsError, currentCondition));

                if (!int.TryParse(paramMas[1], out clntFormItemId))
                    throw new MPException(String.Format("{0} {1}",
                        CultureStrings.MessageCenterClientCondParsError, currentCondition));

                // The value is stored untrimmed and later compared or interpreted by CheckValue.
                clntFormValue = paramMas[2];
            }

            //-------------------------------------------------------------------//
            /// <summary>
            /// Parse group condition
            /// </summary>
            /// <param name="currentCondition"></param>
            private void GroupConditionParce(String currentCondition)
            {
                // Both markers are searched for; "G=" and "G!=" cannot start at the same index, so
                // equal indexes mean neither marker was found.
                int i1 = currentCondition.IndexOf(GroupEqual);
                int i2 = currentCondition.IndexOf(GroupNoEqual);
                if (i1 == i2)
                    throw new MPException(String.Format("{0} {1}",
                        CultureStrings.MessageCenterClientCondParsError, currentCondition));

                // A part containing both markers is rejected.
                if (i1 >= 0 && i2 >= 0)
                    throw new MPException(String.Format("{0} {1}",
                        CultureStrings.MessageCenterClientCondParsError, currentCondition));

                String param = "";
                if (i1 >= 0)
                {
                    isInGroup = true;
                    // Everything after the marker, trimmed, is the group list.
                    param = currentCondition.Substring(i1 + GroupEqual.Length).Trim();
                }
                else
                {
                    isInGroup = false;
                    param = currentCondition.Substring(i2 + GroupNoEqual.Length).Trim();
                }

                // Empty entries are not removed, so "G=" alone or "G=1,,2" throws because an empty
                // string fails TryParse.
                String[] paramMas = param.Split(GroupSeparator.ToCharArray());
                // Cleared so a later G part replaces, rather than extends, an earlier one.
                clientGroups.Clear();
                int n;
                foreach (String s in paramMas)
                {
                    if (!int.TryParse(s, out n))
                        throw new MPException(String.Format("{0} {1}",
                            CultureStrings.MessageCenterClientCondParsError, currentCondition));

                    clientGroups.Add(n);
                }
            }
        }

        //--------------------------------------------------------------// 
        private const string sumTag = "Sum";
        private const string cltNameTag = "Client";

        //--------------------------------------------------------------// 
        public ClntSumMessageCenterClient()
	        : base()
	    {
	    }

        //--------------------------------------------------------------// 
        #region ICashDeskMessageClient Members

        public string ClientName
        {
            get { return CultureStrings.MCCClntSumName; }
        }

        public override Guid ClientId
        {
            //Для того, чтобы избежать дублирования кодов используйте генератор GUID ВСТРОЕННЫЙ в MSVisualStudio
            get
            {
                // Built from the same literal on every get, so the id never varies between calls.
                return new Guid("{E574A71A-E709-4ff3-B722-F2FB96D6AED2}");
            }
        }

        /// <summary>
        /// All four subsystem names share one description; the keys are the only names
        /// InitSubsystem accepts.
        /// </summary>
        public override Dictionary<string, string> InputSubsystemsInfo
        {
            get
            {
                Dictionary<string, string> subsystemsInfo = new Dictionary<string, string>();

                subsystemsInfo.Add("BottomLine",
                    CultureStrings.MCCClntSumBottomComment);

                subsystemsInfo.Add("PaymentWindow",
                    CultureStrings.MCCClntSumBottomComment);

                subsystemsInfo.Add("ReceiptPrint",
                    CultureStrings.MCCClntSumBottomComment);

                subsystemsInfo.Add("ReceiptSecondaryPrint",
                    CultureStrings.MCCClntSumBottomComment);

                return subsystemsInfo;
            }
        }

        protected override bool InitSubsystem(string inputSubsystem, List<MessageParam> messages,
            CashDeskMessageClientParam[] parameters)
        {
            // Clearing first means an unknown subsystem also leaves the list empty.
            messages.Clear();
            if (!this.InputSubsystemsInfo.ContainsKey(inputSubsystem))
                return false;

            foreach (CashDeskMessageClientParam param in parameters)
            {
                // Only MPException is caught and logged per parameter; any other exception leaves
                // the loop.
                try
                {
                    MessageParam message = new MessageParam(param.Condition, param.Text);
                    // This is an insertion sort: a new entry goes before the first one with a
                    // larger sum, so equal sums keep their configuration order. Sums 500, 100, 300
                    // end up as 100, 300, 500.
                    for (int i = 0; i < messages.Count; i++)
                    {
                        if (message.Summa < messages[i].Summa)
                        {
                            messages.Insert(i, message);
                            break;
                        }
                    }

                    // If the loop found no larger sum, the message was not inserted and is
                    // appended at the end.
                    if (!messages.Contains(message))
                        messages.Add(message);
                }
                catch (MPException mpex)
                {
                    Log.Write(mpex, this);
                }
            }

            return (messages.Count > 0);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        protected override MessageInfo[] CheckEvent(ICashDeskMessage msgSubsystem,
            CashDeskEvents eventCode, Hashtable parameters, IEnumerable<MessageParam> subsystemMessages,
            IEnumerable<CashDeskEvents> events, bool receiptMustBeInPaymentMode)
        {
            List<MessageInfo> messages = new List<MessageInfo>();
            if (!(new List<CashDeskEvents>(events)).Contains(eventCode))
                return messages.ToArray();

            if (!parameters.Contains(CashDeskEventInfo.Receipt))
                return messages.ToArray();

            Receipt receipt = parameters[CashDeskEventInfo.Receipt] as Receipt;
            if (receipt == null)
                return messages.ToArray();

            // When the flag is set, a receipt not in payment mode yields no messages.
            if (receiptMustBeInPaymentMode && !receipt.IsPaymentMode)
                return messages.ToArray();

            // The client comes only from the receipt's discount; a receipt without a discount or
            // discount client yields nothing.
            if (receipt.ReceiptDiscount == null ||
                receipt.ReceiptDiscount.Client == null)
                return messages.ToArray();

            Client client = receipt.ReceiptDiscount.Client;

            // Every threshold the client reaches yields its own message: with a client sum of 600
            // and thresholds 100, 300 and 500, up to three messages result, in ascending order.
            foreach (MessageParam message in subsystemMessages)
            {
                if (client.ClientSumma >= message.Summa && message.CheckGroup(client))
                {
                    if (message.IsClntFormCond == true)
                    {
                        String strValue = String.Empty;

                        // Builds a filter in which each of the three columns is compared with a
                        // parameter named by QueryParam.ParamsPref followed by that column name.
                        string sqlCommand = string.Format("{1}={0}{1} and {2}={0}{2} and {3}={0}{3}",
                            QueryParam.ParamsPref,
                            ClntFormProperty.ClntID, ClntFormProperty.ClntFormID, ClntFormProperty.ClntFormItemID);

                        QueryParamCollection queryParams = new QueryParamCollection();
                        queryParams.Add(new QueryParam(ClntFormProperty.TableName, 
                            ClntFormProperty.ClntID, ClntFormProperty.ClntID, client.ClientId));
                        queryParams.Add(new QueryParam(ClntFormProperty.TableName,
                            ClntFormProperty.ClntFormID, ClntFormProperty.ClntFormID, message.ClntFormId));
                        queryParams.Add(new QueryParam(ClntFormProperty.TableName,
                            ClntFormProperty.ClntFormItemID, ClntFormProperty.ClntFormItemID, message.ClntFormItemId));
                        // The target table is prepared with a single string column for the stored
                        // property value.
                        DataSet dataSet = new DataSet();
                        DataTable table = new DataTable(ClntFormProperty.TableName);
                        table.Columns.Add(ClntFormProperty.ClntPropertyVal, typeof(String));
                        dataSet.Tables.Add(table);

                        receipt.DomainCommon.DataHolder.LoadData(ClntFormProperty.TableName,
                            sqlCommand, queryParams, dataSet, true, true);                        
                        // Only the first returned row is used; no row or a DBNull value leaves an
                        // empty string, which then goes through CheckValue like any other value.
                        if (dataSet.Tables[ClntFormProperty.TableName].Rows.Count > 0)
                        {
                            object val = dataSet.Tables[ClntFormProperty.TableName].Rows[0][ClntFormProperty.ClntPropertyVal];
                            strValue = (val is System.DBNull) ? string.Empty : (String)val;
                        }

                        if (message.CheckValue(strValue))
                            messages.Add(ParseMessageStirng(message.Text, client.ClientSumma, client, receipt));
                    }
                    else
                    {
                        messages.Add(ParseMessageStirng(message.Text, client.ClientSumma, client, receipt));
                    }
                }
            }

            return messages.ToArray();
        }

        //--------------------------------------------------------------// 
        private MessageInfo ParseMessageStirng(string message, Money sum, Client client, Receipt receipt)
        {
            Dictionary<string, string> tagsInfo = new Dictionary<string, string>();
            tagsInfo.Add(sumTag, sum.ToString());
            // A single space is substituted when there is no client; CheckEvent always passes a
            // non-null client.
            tagsInfo.Add(cltNameTag, client != null ? client.ClientName : " ");
            if (receipt != null)
                tagsInfo.Add("ReceipNumber", receipt.ReceiptBarcode);

            return ParseMessageString(message, tagsInfo, receipt);
        }

        protected override CashDeskEvents[] BottomLineEvents
        {
            get
            {
                // EventBottomLineInfo is the only event listed for the bottom line.
                return new CashDeskEvents[] 
                {
                    CashDeskEvents.EventBottomLineInfo
                };
            }
        }

        /// <summary>
        /// Explicit interface implementation that forwards to the base class property.
        /// </summary>
        ICashDeskMessageClientParamLoader ICashDeskMessageClient.ParametersLoader
        {
            get
            {
                return base.ParametersLoader;
            }
            set
            {
                base.ParametersLoader = value;
            }
        }

        #endregion
    }
}
