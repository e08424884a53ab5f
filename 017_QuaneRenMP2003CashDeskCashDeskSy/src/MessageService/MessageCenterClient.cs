using System;
using System.Collections;
using System.Collections.Generic;
using QuaneRen.Globals;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.Globals.CashDesk;
using QuaneRen.MP2003.Globals.CashDesk.MessageService;
using QuaneRen.MP2003.CashDesk.CashDeskSys.Domain;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys.MessageService
{
    /// <summary>
    /// Одно настроенное сообщение клиента: текст и разобранное условие.
    /// </summary>
    public class MessageParamBase
    {
        private string text;

        public string Text
        {
            get { return text; }
            set { text = value; }
        }

        /// <summary>
        /// Разбор условия сообщения; у сообщения без условия разбирать нечего.
        /// </summary>
        public virtual void Parse(string condition)
        {
        }
    }

    /// <summary>
    /// База клиентов сообщений кассового места: на старте берёт у загрузчика параметров сообщения
    /// каждой подсистемы (нижняя строка, окно оплаты, печать чека, печать дополнительного чека),
    /// подписывается на события подсистем, в которых есть сообщения, и отправляет в подсистему
    /// сообщения, которые CheckEvent выбрал для события.
    /// </summary>
    public abstract class MessageCenterClient<T> where T : MessageParamBase, new()
    {
        private ICashDeskMessageClientParamLoader parametersLoader;

        private ICashDeskMessage bottomLineMessageSubsystem;
        private ICashDeskMessage paymentWindowMessageSubsystem;
        private ICashDeskMessage receiptPrintMessageSubsystem;
        private ICashDeskMessage receiptSecondaryPrintMessageSubsystem;

        private List<T> bottomLineMessages = new List<T>();
        private List<T> paymentWindowMessages = new List<T>();
        private List<T> receiptPrintMessages = new List<T>();
        private List<T> receiptSecondaryPrintMessages = new List<T>();

        public abstract Guid ClientId { get; }

        public abstract Dictionary<string, string> InputSubsystemsInfo { get; }

        public ICashDeskMessageClientParamLoader ParametersLoader
        {
            get { return parametersLoader; }
            set { parametersLoader = value; }
        }

        /// <summary>
        /// Клиент активен, если хоть для одной его подсистемы настроены сообщения.
        /// </summary>
        public bool IsActive
        {
            get
            {
                foreach (string subsystem in InputSubsystemsInfo.Keys)
                {
                    if (parametersLoader.LoadParameters(ClientId, subsystem).Length > 0)
                        return true;
                }
                return false;
            }
        }

        public void Start(ICashDeskMessage[] cashDeskMessageSubsystems)
        {
            foreach (ICashDeskMessage subsystem in cashDeskMessageSubsystems)
            {
                switch (subsystem.SubsystemName)
                {
                    case MessageSubsystemNames.BottomLine:
                        bottomLineMessageSubsystem = subsystem;
                        if (InitSubsystem(subsystem.SubsystemName, bottomLineMessages))
                            subsystem.EventRecived += BottomLineMessageSubsystem_EventRecived;
                        break;
                    case MessageSubsystemNames.PaymentWindow:
                        paymentWindowMessageSubsystem = subsystem;
                        if (InitSubsystem(subsystem.SubsystemName, paymentWindowMessages))
                            subsystem.EventRecived += PaymentWindowMessageSubsystem_EventRecived;
                        break;
                    case MessageSubsystemNames.ReceiptPrint:
                        receiptPrintMessageSubsystem = subsystem;
                        if (InitSubsystem(subsystem.SubsystemName, receiptPrintMessages))
                            subsystem.EventRecived += ReceiptPrintMessageSubsystem_EventRecived;
                        break;
                    case MessageSubsystemNames.ReceiptSecondaryPrint:
                        receiptSecondaryPrintMessageSubsystem = subsystem;
                        if (InitSubsystem(subsystem.SubsystemName, receiptSecondaryPrintMessages))
                            subsystem.EventRecived += ReceiptSecondaryPrintMessageSubsystem_EventRecived;
                        break;
                }
            }
        }

        public void Stop()
        {
            if (bottomLineMessageSubsystem != null)
                bottomLineMessageSubsystem.EventRecived -= BottomLineMessageSubsystem_EventRecived;
            if (paymentWindowMessageSubsystem != null)
                paymentWindowMessageSubsystem.EventRecived -= PaymentWindowMessageSubsystem_EventRecived;
            if (receiptPrintMessageSubsystem != null)
                receiptPrintMessageSubsystem.EventRecived -= ReceiptPrintMessageSubsystem_EventRecived;
            if (receiptSecondaryPrintMessageSubsystem != null)
                receiptSecondaryPrintMessageSubsystem.EventRecived -= ReceiptSecondaryPrintMessageSubsystem_EventRecived;
        }

        private bool InitSubsystem(string inputSubsystem, List<T> messages)
        {
            return InitSubsystem(inputSubsystem, messages, parametersLoader.LoadParameters(ClientId, inputSubsystem));
        }

        /// <summary>
        /// Сообщения подсистемы из параметров: условие каждого разбирает сообщение; сообщение с
        /// ошибкой в условии пропускается. false - подсистема не для этого клиента или сообщений нет.
        /// </summary>
        protected virtual bool InitSubsystem(string inputSubsystem, List<T> messages, CashDeskMessageClientParam[] parameters)
        {
            messages.Clear();
            if (!InputSubsystemsInfo.ContainsKey(inputSubsystem))
                return false;
            foreach (CashDeskMessageClientParam param in parameters)
            {
                try
                {
                    T message = new T();
                    message.Text = param.Text;
                    message.Parse(param.Condition);
                    messages.Add(message);
                }
                catch (MPException ex)
                {
                    Log.Write(ex, this);
                }
            }
            return messages.Count > 0;
        }

        /// <summary>
        /// Сообщения, которые событие вызывает в подсистеме.
        /// </summary>
        protected abstract MessageInfo[] CheckEvent(ICashDeskMessage msgSubsystem, CashDeskEvents eventCode, Hashtable parameters,
            IEnumerable<T> subsystemMessages, IEnumerable<CashDeskEvents> events, bool receiptMustBeInPaymentMode);

        /// <summary>
        /// Сообщение по маске с тегами.
        /// </summary>
        protected MessageInfo ParseMessageString(string message, Dictionary<string, string> tags, Receipt receipt)
        {
            return new MessageInfo(message, tags);
        }

        #region Подсистемы и их события

        protected ICashDeskMessage BottomLineMessageSubsystem { get { return bottomLineMessageSubsystem; } }
        protected ICashDeskMessage PaymentWindowMessageSubsystem { get { return paymentWindowMessageSubsystem; } }
        protected ICashDeskMessage ReceiptPrintMessageSubsystem { get { return receiptPrintMessageSubsystem; } }
        protected ICashDeskMessage ReceiptSecondaryPrintMessageSubsystem { get { return receiptSecondaryPrintMessageSubsystem; } }

        protected List<T> BottomLineMessages { get { return bottomLineMessages; } }
        protected List<T> PaymentWindowMessages { get { return paymentWindowMessages; } }
        protected List<T> ReceiptPrintMessages { get { return receiptPrintMessages; } }
        protected List<T> ReceiptSecondaryPrintMessages { get { return receiptSecondaryPrintMessages; } }

        protected virtual CashDeskEvents[] BottomLineEvents
        {
            get { return new CashDeskEvents[0]; }
        }

        /// <summary>
        /// Окно оплаты: чек перешёл в режим оплаты.
        /// </summary>
        protected virtual CashDeskEvents[] PaymentWindowEvents
        {
            get { return new CashDeskEvents[] { CashDeskEvents.EnterPaymentModePerformed }; }
        }

        /// <summary>
        /// Печать чека: чек оплачен.
        /// </summary>
        protected virtual CashDeskEvents[] ReceiptPrintEvents
        {
            get { return new CashDeskEvents[] { CashDeskEvents.ReceiptWasCommited }; }
        }

        protected virtual CashDeskEvents[] ReceiptSecondaryPrintEvents
        {
            get { return new CashDeskEvents[] { CashDeskEvents.ReceiptWasCommited }; }
        }

        protected virtual void BottomLineMessageSubsystem_EventRecived(object sender, EventRecivedEventArgs e)
        {
            SendMessages((ICashDeskMessage)sender, e, bottomLineMessages, BottomLineEvents, false);
        }

        protected virtual void PaymentWindowMessageSubsystem_EventRecived(object sender, EventRecivedEventArgs e)
        {
            SendMessages((ICashDeskMessage)sender, e, paymentWindowMessages, PaymentWindowEvents, true);
        }

        protected virtual void ReceiptPrintMessageSubsystem_EventRecived(object sender, EventRecivedEventArgs e)
        {
            SendMessages((ICashDeskMessage)sender, e, receiptPrintMessages, ReceiptPrintEvents, true);
        }

        protected virtual void ReceiptSecondaryPrintMessageSubsystem_EventRecived(object sender, EventRecivedEventArgs e)
        {
            SendMessages((ICashDeskMessage)sender, e, receiptSecondaryPrintMessages, ReceiptSecondaryPrintEvents, true);
        }

        private void SendMessages(ICashDeskMessage subsystem, EventRecivedEventArgs e, List<T> messages, CashDeskEvents[] events, bool receiptMustBeInPaymentMode)
        {
            try
            {
                foreach (MessageInfo message in CheckEvent(subsystem, e.EventCode, e.Parameters, messages, events, receiptMustBeInPaymentMode))
                    subsystem.SendMessage(message);
            }
            catch (Exception ex)
            {
                Log.Write(ex, this);
            }
        }

        #endregion
    }
}
