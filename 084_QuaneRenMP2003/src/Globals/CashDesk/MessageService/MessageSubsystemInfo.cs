using System;
using System.Collections.Generic;

namespace QuaneRen.MP2003.Globals.CashDesk.MessageService
{
    /// <summary>
    /// Name, id and input subsystems of one message client.
    /// </summary>
    public class MessageSubsystemInfo
    {
        private string name;
        private Guid id;
        private Dictionary<string, string> inputSubsystemsInfo;

        public MessageSubsystemInfo(string name, Guid id, Dictionary<string, string> inputSubsystemsInfo)
        {
            this.name = name;
            this.id = id;
            this.inputSubsystemsInfo = inputSubsystemsInfo;
        }

        public string Name
        {
            get { return name; }
        }

        public Guid Id
        {
            get { return id; }
        }

        public Dictionary<string, string> InputSubsystemsInfo
        {
            get { return inputSubsystemsInfo; }
        }
    }
}
