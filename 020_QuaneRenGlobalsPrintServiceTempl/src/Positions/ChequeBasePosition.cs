/*
 * Serializable base for printable cheque positions, holding a group name fixed at construction and
 * a font size. SavePosition stores the whole object graph as BinaryFormatter bytes under a key of
 * an XmlIniFile. LoadPosition reads them back and gives null when the key is absent or the data
 * cannot be restored. Subclasses state their page item type and build the data to print from a
 * FontRatio.
 */
using System;
using System.IO;
using QuaneRen.Globals.TemplatePrintInfo;
using QuaneRen.Globals.Units;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace QuaneRen.Globals.PrintService.Templates.Cheque.Positions
{
    [Serializable()]
    public abstract class ChequeBasePosition
    {
        private string groupName = string.Empty;
        private FontSizeType fontSizeType;

        public ChequeBasePosition()
        { }
        public ChequeBasePosition(string groupName)
        {
            this.groupName = groupName;
        }

        internal void SavePosition(XmlIniFile iniFile, string key)
        {
            BinaryFormatter formatter = new BinaryFormatter();
            MemoryStream memStream = new MemoryStream();
            try
            {
                // This serializes the instance with every field of its derived class, so any field
                // type added to a subclass must also pass PositionBinder, or later loads return
                // null.
                formatter.Serialize(memStream, this);
                iniFile.WriteBinary(key, memStream.ToArray());
            }
            catch (ArgumentNullException) { iniFile.DeleteElement("Position"); }
            catch (System.Runtime.Serialization.SerializationException) { iniFile.DeleteElement("Position"); }
            catch (System.Security.SecurityException) { iniFile.DeleteElement("Position"); }
            finally { memStream.Dispose(); }
        }

        internal static ChequeBasePosition LoadPosition(XmlIniFile iniFile, string key)
        {
            ChequeBasePosition result = null;
            byte[] posData = iniFile.ReadBinary(key, null);
            if (posData == null)
                result = null;
            else
            {
                BinaryFormatter formatter = new BinaryFormatter();
                // The binder limits which types the stream may name; a rejected type raises
                // SerializationException, which is caught below and gives null.
                formatter.Binder = new PositionBinder();
                MemoryStream memStream = new MemoryStream(posData);

                // The as cast also yields null when the stream holds an object that is not a
                // ChequeBasePosition. Exceptions other than the three caught ones propagate.
                try { result = formatter.Deserialize(memStream) as ChequeBasePosition; }
                catch (ArgumentNullException) { result = null; }
                catch (System.Runtime.Serialization.SerializationException) { result = null; }
                catch (System.Security.SecurityException) { result = null; }
                finally { memStream.Dispose(); }
            }

            return result;
        }

        private sealed class PositionBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                // Passing false means a name that cannot be resolved gives null instead of
                // throwing, and then ends in the SerializationException below.
                Type type = Type.GetType(typeName + ", " + assemblyName, false);
                if (type != null &&
                    (type.Assembly == typeof(ChequeBasePosition).Assembly ||
                     type.Assembly == typeof(Money).Assembly ||
                     type.Assembly == typeof(Quantity).Assembly ||
                     type.IsEnum || type.IsPrimitive ||
                     type == typeof(string) || type == typeof(decimal) || type == typeof(DateTime)))
                    return type;
                throw new SerializationException("Unexpected type in position data: " + typeName);
            }
        }

        internal abstract PageItemType ItemType { get; }

        public string GroupName
        {
            get { return groupName; }
        }

        public virtual FontSizeType FontSizeType
        {
            get { return fontSizeType; }
            set { fontSizeType = value; }
        }
        internal abstract object GetDataForPrint(FontRatio fontRatio);
    }
}
