/*
 * Holds a named binary value with an integer id and can decode the bytes as an image on demand.
 * Equality uses the id alone, and CompareByContent also checks the name but not the bytes. Cloning
 * copies the byte array, so the copy owns its own buffer.
 */
using System;
using System.Drawing;
using System.IO;
using QuaneRen.Globals;

namespace QuaneRen.MP2003.Entities
{
    /// <summary>
    /// Представляет двоичное свойство
    /// </summary>
    [Serializable]
    public class BinaryProperty : ICloneable
    {
        int id;
        byte[] value;
        string name;

        /// <summary>
        /// Создает объект бинарного свойства
        /// </summary>
        public BinaryProperty(int id, byte[] value, string name)
        {
            this.id = id;
            this.value = value;
            this.name = name;
        }

        public BinaryProperty()
        {
 
        }

        #region Properties
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        public int Id
        {
            get { return id; }
        }
        public byte[] Value
        {
            get { return value; }
            set { this.value = value; }
        }
        /// <summary>
        /// Изображение
        /// </summary>
        public Image Image
        {
            get
            {
                // With no bytes there is nothing to decode, so the result is null.
                if (this.Value == null)
                {
                    return null;
                }

                // A new Image is decoded on every read. Bytes that cannot be decoded are logged
                // and give null instead of an exception. The MemoryStream stays open because a
                // GDI+ image needs its source stream for as long as the image exists.
                try
                {
                    return Image.FromStream(new MemoryStream(this.Value));
                }
                catch (Exception ex)
                {
                    Log.Write(ex, this);
                }
                return null;
            }
        }
        #endregion

        #region Methods

        public override bool Equals(object obj)
        {
            BinaryProperty target = obj as BinaryProperty;
            if (target == null)
            {
                return false;
            }
            return target.id == id;
        }

        public override int GetHashCode()
        {
            return this.id.GetHashCode();
        }

        public object Clone()
        {
            BinaryProperty target = new BinaryProperty();
            CloneTo(target);
            return target;
        }

        /// <summary>
        /// The bytes are not compared, so two properties with the same id and name but different
        /// data count as matching.
        /// </summary>
        public bool CompareByContent(BinaryProperty target)
        {
            return target.id == id &&
                   target.name == name;
        }

        public void CloneTo(BinaryProperty target)
        {
            target.id = id;
            target.name = name;
            // Array.Clone on a byte array copies every byte, so later edits to either buffer do
            // not affect the other.
            target.value = value == null ? null : (byte[])value.Clone();
        }
        #endregion
    }
}
