using System;
using System.Collections.Generic;
using System.Data;
using QuaneRen.MP2003.CashDesk.CashDeskSys.DataBaseGateway;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.Globals.CashDesk.MessageService;
using QuaneRen.MP2003.Globals.CashDesk;
using QuaneRen.Globals;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys.MessageService
{
    /// <summary>
    /// Подсистема сообщений, собирающая строки для вывода (окно оплаты, печать чека): сообщения
    /// клиентов разбираются по маске и копятся до очистки; команды передаются подписчикам.
    /// </summary>
    internal abstract class MessageListSubsystem : ICashDeskMessage, IMessageSubsystem
    {
        private readonly List<string> messages = new List<string>();

        public abstract string SubsystemName { get; }

        /// <summary>
        /// Событие о приеме команды (нажатия функциональной кнопки)
        /// </summary>
        public event EventHandler<EventRecivedEventArgs> EventRecived;

        public void SendMessage(string message)
        {
            SendMessage(new MessageInfo(message));
        }

        public void SendMessage(MessageInfo msgInfo)
        {
            lock (messages)
            {
                try
                {
                    messages.AddRange(new TextMaskParser(msgInfo.Mask).GetStrings(msgInfo.Tags));
                }
                catch (Exception ex)
                {
                    Log.Write(ex);
                }
            }
        }

        /// <summary>
        /// Накопленные строки
        /// </summary>
        public string[] Messages
        {
            get { lock (messages) return messages.ToArray(); }
        }

        void IMessageSubsystem.SendEvent(CashDeskEvents eventCode, System.Collections.Hashtable parameters)
        {
            if (EventRecived != null)
                EventRecived(this, new EventRecivedEventArgs(eventCode, parameters));
        }

        public void Start()
        {
        }

        public void Stop()
        {
            lock (messages) messages.Clear();
        }
    }

    /// <summary>
    /// Подсистема сообщений окна оплаты ('MessageService\PaymentWindow\')
    /// </summary>
    internal class PaymentWindowMessageSubsystem : MessageListSubsystem
    {
        public override string SubsystemName { get { return MessageSubsystemNames.PaymentWindow; } }
    }

    /// <summary>
    /// Подсистема сообщений печати чека ('MessageService\ReceiptPrint\')
    /// </summary>
    internal class ReceiptPrintMessageSubsystem : MessageListSubsystem
    {
        public override string SubsystemName { get { return MessageSubsystemNames.ReceiptPrint; } }
    }

    /// <summary>
    /// Подсистема сообщений печати дополнительного чека ('MessageService\ReceiptSecondaryPrint\')
    /// </summary>
    internal class ReceiptSecondaryPrintMessageSubsystem : MessageListSubsystem
    {
        public override string SubsystemName { get { return MessageSubsystemNames.ReceiptSecondaryPrint; } }
    }

    /// <summary>
    /// Загрузчик параметров клиентов сообщений: центр сообщений передаёт один экземпляр всем клиентам.
    /// </summary>
    internal class ParametersLoader : ICashDeskMessageClientParamLoader
    {
        /// <summary>
        /// Сообщения клиента для подсистемы из базы кассы: активная подписка клиента (MSGSUB по его
        /// идентификатору) даёт условие печати, его активные параметры (MSGSUBPARAM) этой подсистемы -
        /// условия и тексты сообщений.
        /// </summary>
        public CashDeskMessageClientParam[] LoadParameters(Guid clientId, string subsystemName)
        {
            List<CashDeskMessageClientParam> result = new List<CashDeskMessageClientParam>();
            DataSet dataSet = new DataSet();
            DataTable msgSubTable = dataSet.Tables.Add(SyncConst.MSGSUB.TableName);
            msgSubTable.Columns.Add(SyncConst.MSGSUB.MsgSubCondID, typeof(int));
            msgSubTable.Columns.Add(SyncConst.MSGSUB.IsActive, typeof(int));
            DataTable paramTable = dataSet.Tables.Add(SyncConst.MSGSUBPARAM.TableName);
            paramTable.Columns.Add(SyncConst.MSGSUBPARAM.CashMsgSubID, typeof(string));
            paramTable.Columns.Add(SyncConst.MSGSUBPARAM.ParamCond, typeof(string));
            paramTable.Columns.Add(SyncConst.MSGSUBPARAM.ParamText, typeof(string));
            paramTable.Columns.Add(SyncConst.MSGSUBPARAM.IsActive, typeof(int));
            new MsgSubGateway(DataHolder.GetUniqueInstance(), dataSet).LoadByMsgSubId(clientId);
            foreach (DataRow msgSub in dataSet.Tables[SyncConst.MSGSUB.TableName].Rows)
            {
                if (Convert.ToInt32(msgSub[SyncConst.MSGSUB.IsActive]) != 1)
                    continue;
                new MsgSubParamGateway(DataHolder.GetUniqueInstance(), dataSet).LoadByMsgSubCondId(Convert.ToInt32(msgSub[SyncConst.MSGSUB.MsgSubCondID]));
                foreach (DataRow param in dataSet.Tables[SyncConst.MSGSUBPARAM.TableName].Rows)
                {
                    if (Convert.ToInt32(param[SyncConst.MSGSUBPARAM.IsActive]) == 1
                        && Convert.ToString(param[SyncConst.MSGSUBPARAM.CashMsgSubID]) == subsystemName)
                    {
                        result.Add(new CashDeskMessageClientParam(Convert.ToString(param[SyncConst.MSGSUBPARAM.ParamCond]),
                            Convert.ToString(param[SyncConst.MSGSUBPARAM.ParamText])));
                    }
                }
            }
            return result.ToArray();
        }
    }
}
