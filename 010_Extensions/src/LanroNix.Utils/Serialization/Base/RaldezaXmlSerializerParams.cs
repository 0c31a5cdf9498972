/*
 * Holds the options that the serializers read. The base serializer takes Encodings (falling back
 * to UTF-8 when null), writes to isolated storage when IsolatedStorageDirectory is set, and
 * serializes as SerializeType instead of TClass when it is set. The custom XML text writer copies
 * IncludeStartDocument, WriteFullEndElement and Formattings once, when it is constructed.
 */
#region

using System;
using System.IO.Compression;
using System.IO.IsolatedStorage;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

#endregion

namespace LanroNix.Utils.Serialization.Base
{
    /// <summary>
    /// serializer parameters
    /// </summary>
    public class RaldezaXmlSerializerParams
    {
        /// <summary>
        /// </summary>
        public RaldezaXmlSerializerParams()
        {
            // Makes the writer close empty elements as <a></a> instead of <a />.
            WriteFullEndElement = true;
            // Without the declaration, output starts directly with the root element.
            IncludeStartDocument = false;
            Encodings = Encoding.UTF8;
            SerializedFormat = RaldezaXMLSerializedFormat.SpecialXML;
            // The writer applies this before each start tag and switches formatting off inside the
            // element, so text content is not padded with indentation.
            Formattings = Formatting.Indented;
            UseStream = false;
        }

        /// <summary>
        /// </summary>
        public Type SerializeType { get; set; }

        /// <summary>
        /// </summary>
        public Encoding Encodings { get; set; }

        /// <summary>
        /// </summary>
        public RaldezaXMLSerializedFormat SerializedFormat { get; set; }

        /// <summary>
        /// </summary>
        public Type[] ExtraTypes { get; set; }

        /// <summary>
        /// </summary>
        public XmlAttributeOverrides Overrides { get; set; }

        /// <summary>
        /// </summary>
        public IsolatedStorageFile IsolatedStorageDirectory { get; set; }

        /// <summary>
        /// </summary>
        public CompressionMode Compression { get; set; }

        /// <summary>
        /// </summary>
        public bool IncludeStartDocument { get; set; }

        /// <summary>
        /// </summary>
        public bool WriteFullEndElement { get; set; }

        /// <summary>
        /// </summary>
        public Formatting Formattings { get; set; }

        /// <summary>
        /// </summary>
        public XmlSerializerNamespaces Namespaces { get; set; }

        /// <summary>
        /// </summary>
        public bool UseStream { get; set; }
    }
}
