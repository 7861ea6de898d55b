#region using
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
#endregion

namespace JALRERIX.Tools.WebControls.MForm
{
    /// <summary>
    /// Class containing methods for creating objects from Xml
    /// </summary>
    public static class XmlToObjectConverter
    {

        /// <summary>
        /// Converts an xml node to a specific type of object
        /// </summary>
        /// <typeparam name="TObject">Type of object to convert to</typeparam>
        /// <param name="node">The node to convert</param>
        /// <returns>A corresponding object of the specified type</returns>
        [SuppressMessage("Microsoft.Design", "CA1004:GenericMethodsShouldProvideTypeParameter", Justification = "This method ensures type safety and the use of generics is required.")]
        [SuppressMessage("Microsoft.Design", "CA1059:MembersShouldNotExposeCertainConcreteTypes", MessageId = "System.Xml.XmlNode", Justification = "Specific functionality provided by the concrete type is required")]
        public static TObject ToObject<TObject>(XmlNode node) where TObject : class
        {
            // The node must be the root element that TObject maps to. Otherwise Deserialize throws
            // InvalidOperationException.
            var serializer = new XmlSerializer(typeof(TObject));
            using (var reader = new XmlNodeReader(node))
            {
                // Disposing the reader leaves the node itself untouched. The cast only yields null
                // when the deserialized result is null.
                return serializer.Deserialize(reader) as TObject;
            }
        }
    }
}
