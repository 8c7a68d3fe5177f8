/*
 * Saves objects to XML files and loads them back with XmlSerializer; the generic methods pass
 * typeof(T) to the Type-based ones.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.IO;

namespace TELRANIX.Common
{
    public class SerializationHelper
    {

        public static void Serialize<T>(T item, string path)
        {
            Serialize(item, typeof(T), path);
        }

        public static T Deserialize<T>(string path)
        {
            return (T) Deserialize(typeof(T), path);
        }

        /// <summary>
        /// The file at path is created, or overwritten if it exists, since StreamWriter opens it
        /// for writing from the start.
        /// </summary>
        public static void Serialize(object item, Type itemType, string path)
        {
            // The writer is closed even when serialization throws.
            using (StreamWriter writer = new StreamWriter(path))
            {
                XmlSerializer ser = new XmlSerializer(itemType);
                ser.Serialize(writer, item);
            }
        }

        public static object Deserialize(Type itemType, string path)
        {
            XmlSerializer ser = new XmlSerializer(itemType);
            // The file must already exist; FileMode.Open throws otherwise.
            using (FileStream fileStream = new FileStream(path, FileMode.Open, FileAccess.Read))
            {
                XmlReaderSettings readerSettings = new XmlReaderSettings();
                // With DTDs prohibited and no resolver, a document that contains a DTD makes the
                // reader throw rather than load outside content.
                readerSettings.DtdProcessing = DtdProcessing.Prohibit;
                readerSettings.XmlResolver = null;
                // The reader and the stream are closed even when this throws.
                using (XmlReader reader = XmlReader.Create(fileStream, readerSettings))
                {
                    return ser.Deserialize(reader);
                }
            }
        }
    }
}
