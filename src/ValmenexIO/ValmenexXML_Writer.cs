using System.IO;
using System.Xml.Serialization;

namespace Valmenex.ValmenexIO
{
    /// <summary>
    /// Writes the library's XML storage objects as text.
    /// </summary>
    public static class ValmenexXML_Writer
    {
        /// <summary>
        /// Serializes the object with an XmlSerializer of its runtime type. A null object or a
        /// type that XmlSerializer cannot handle throws.
        /// </summary>
        public static string XML_SerializableObjectToString(object serializableObject)
        {
            var serializer = new XmlSerializer(serializableObject.GetType());
            using (var writer = new StringWriter())
            {
                serializer.Serialize(writer, serializableObject);
                return writer.ToString();
            }//End using (var writer...)
        }//End XML_SerializableObjectToString method
    }
}
