/*
 * Turns keystrokes into device input: each character passed to OnKeyDown is raised at once as a
 * one-character StringDataInputed event. Open and Close only flip the isOpened flag and touch no
 * port. The only port type is Custom, and there are no parameters.
 */
using System.Text;
using QuaneRen.Globals;

namespace QuaneRen.Devices.InputDevices.Keyboards
{
    public class StandartKeyboard : IKeyboard
    {
        public bool isOpened = false;

        public StandartKeyboard()
        {            
        }

        /// <summary>
        /// Raises the event for every character and returns false. It does not check isOpened, so
        /// characters are forwarded whether or not the device was opened.
        /// </summary>
        public bool OnKeyDown(char symbol)
        {
            OnStringDataInputed(symbol.ToString());
            return false;
        }

        #region IDeviceMessage Members

        public event StringDataInputedEventHandler StringDataInputed;

        /// <summary>
        /// The event args carry true as their second argument, while both card readers below pass
        /// false.
        /// </summary>
        protected void OnStringDataInputed(string message)
        {
            if (StringDataInputed != null)
                StringDataInputed(this, new StringDataInputedEventArgs(message, true));
        }

        #endregion

        public void CheckMessage()
        {
        }

        public void ClearMessage()
        {
        }

        /// <summary>
        /// The port argument is ignored; opening only sets the flag.
        /// </summary>
        public void Open(Port port)
        {
            isOpened = true;
        }

        public void Close()
        {
            isOpened = false;
        }

        public PortType[] PortTypes
        {
            get
            {
                return new PortType[] { PortType.Custom };
            }
        }

        public Port DefaultPort
        {
            get
            {
                return new Port(PortType.Custom);
            }
        }

        /// <summary>
        /// The setter discards what it is given, so GetParameters and GetDefaultParameters always
        /// return an empty array.
        /// </summary>
        public Parameter[] Parameters
        {
            get
            {
                return new Parameter[] { };
            }
            set 
            { }
        }

        public string DeviceName
        {
            get { return "C167A1E0-BC52-40a4-8AE4-9031E60CD444"; }
        }

        public string DeviceFriendlyName
        {
            get { return InputDevicesStrings.GetString(19); }
        }

        public Parameter[] GetParameters(PortType portType)
        {
            return Parameters;
        }

        public Parameter[] GetDefaultParameters(PortType portType)
        {
            return GetParameters(portType);
        }

        /// <summary>
        /// PortTypes holds only Custom, so this is true for PortType.Custom alone.
        /// </summary>
        public bool IsPortSupported(PortType portType)
        {
            foreach (PortType pt in PortTypes)
                if (pt == portType)
                    return true;
            return false;
        }

        public bool IsOpened
        {
            get { return isOpened; }
        }
    }
}
