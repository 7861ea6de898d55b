#region using
using System.IO;
using System.Xml.Serialization;
using System.Xml.XPath;
#endregion

namespace JALRERIX.Tools.WebControls.MForm
{
    /// <summary>
    /// Class containing methods for creating Xml from objects
    /// </summary>
    public static class ObjectToXmlConverter
    {
        /// <summary>
        /// Serializes an object with the XmlSerializer and reads the result as a document.
        /// </summary>
        public static XPathDocument ToXPathDocument(object value)
        {
            var serializer = new XmlSerializer(value.GetType());
            using (var writer = new StringWriter())
            {
                serializer.Serialize(writer, value);
                using (var reader = new StringReader(writer.ToString()))
                {
                    return new XPathDocument(reader);
                }
            }
        }
    }
}
