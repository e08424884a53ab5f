using System;
using System.Data;
using System.IO;
using System.Text;
using System.Xml;

namespace QuaneRen.MP2003.WebGate
{
    /// <summary>
    /// XML-документ ответа плагина: корневой элемент с секциями; клиенты читают его DataSet.ReadXml
    /// (секция - таблица, ее элементы - колонки).
    /// </summary>
    public class XMLPluginDocument
    {
        /// <summary>Имя корневого элемента.</summary>
        public static readonly string RootName = "WebGateResponse";

        private MemoryStream stream;
        private XmlWriter writer;
        private string document;

        /// <summary>Начинает документ.</summary>
        /// <param name="writeDeclaration">Писать ли XML-декларацию.</param>
        public void Open(bool writeDeclaration)
        {
            stream = new MemoryStream();
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.OmitXmlDeclaration = !writeDeclaration;
            settings.Encoding = new UTF8Encoding(false);
            writer = XmlWriter.Create(stream, settings);
            writer.WriteStartElement(RootName);
            document = null;
        }

        /// <summary>Открывает секцию.</summary>
        public void OpenSection(string sectionName)
        {
            writer.WriteStartElement(sectionName);
        }

        /// <summary>Закрывает текущую секцию.</summary>
        public void CloseSection()
        {
            writer.WriteEndElement();
        }

        /// <summary>Пишет значение.</summary>
        public void Write(string name, int value)
        {
            writer.WriteElementString(name, XmlConvert.ToString(value));
        }

        /// <summary>Пишет значение.</summary>
        public void Write(string name, string value)
        {
            writer.WriteElementString(name, value);
        }

        /// <summary>Пишет двоичное значение в Base64.</summary>
        public void WriteBase64(string name, byte[] value)
        {
            writer.WriteStartElement(name);
            writer.WriteBase64(value, 0, value.Length);
            writer.WriteEndElement();
        }

        /// <summary>Пишет строки таблицы: элемент с именем таблицы на строку, колонки - вложенные элементы.</summary>
        public void Write(DataTable table)
        {
            foreach (DataRow row in table.Rows)
            {
                writer.WriteStartElement(XmlConvert.EncodeLocalName(table.TableName));
                foreach (DataColumn column in table.Columns)
                {
                    object value = row[column];
                    string name = XmlConvert.EncodeLocalName(column.ColumnName);
                    // an empty value stands for DBNull: the clients read every column and turn the
                    // empty strings of their nullable columns back into DBNull (049 ResponseTableConvertor)
                    if (value == DBNull.Value)
                    {
                        writer.WriteElementString(name, string.Empty);
                    }
                    else if (value is byte[])
                    {
                        WriteBase64(name, (byte[])value);
                    }
                    else if (value is DateTime)
                    {
                        writer.WriteElementString(name, XmlConvert.ToString((DateTime)value, XmlDateTimeSerializationMode.Unspecified));
                    }
                    else
                    {
                        writer.WriteElementString(name, Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture));
                    }
                }
                writer.WriteEndElement();
            }
        }

        /// <summary>Завершает документ.</summary>
        public void Close()
        {
            writer.WriteEndElement();
            writer.Close();
            // документ объявлен в UTF-8: плагины отдают его байты Encoding.UTF8
            document = Encoding.UTF8.GetString(stream.ToArray());
        }

        /// <summary>Текст документа (после Close).</summary>
        public string XMLDocument
        {
            get { return document; }
        }
    }
}
