using System.IO;
using System.Text;
using System.Xml;

namespace LanroNix.Utils.Serialization.Base
{
    /// <summary>
    /// 特殊Xmlwriter
    /// </summary>
    public class RaldezaSpecialXmlTextWriter : XmlTextWriter
    {
        /// <inheritdoc />
        public RaldezaSpecialXmlTextWriter(TextWriter aTextWriter, RaldezaXmlSerializerParams xmlParams) : base(aTextWriter)
        {
            Assign(xmlParams);
        }

        /// <inheritdoc />
        public RaldezaSpecialXmlTextWriter(Stream aStream, Encoding aEncoding, RaldezaXmlSerializerParams xmlParams) : base(aStream, aEncoding)
        {
            Assign(xmlParams);
        }

        /// <inheritdoc />
        public RaldezaSpecialXmlTextWriter(string aFilePath, Encoding aEncoding, RaldezaXmlSerializerParams xmlParams) : base(aFilePath, aEncoding)
        {
            Assign(xmlParams);
        }

        /// <summary>
        /// Assigns the specified параметры xml.
        /// </summary>
        /// <param name="xmlParams">The параметры xml.</param>
        private void Assign(RaldezaXmlSerializerParams xmlParams)
        {
            // Throws NullReferenceException when xmlParams is null; these values replace the field
            // initializers below.
            _includeStartDocument = xmlParams.IncludeStartDocument;
            _writeFullEndElement = xmlParams.WriteFullEndElement;
            // Kept apart from the Formatting property because that property is toggled per element
            // and must be restorable.
            _formating = xmlParams.Formattings;
            Formatting = xmlParams.Formattings;
        }

        private bool _includeStartDocument = true;
        /// <summary>
        /// The write full end element
        /// </summary>
        private bool _writeFullEndElement = true;
        private Formatting _formating = Formatting.Indented;

        /// <inheritdoc />
        /// <summary>
        /// Writes the start document.
        /// </summary>
        public override void WriteStartDocument()
        {
            // When disabled the XML declaration is omitted; the default params disable it.
            if (_includeStartDocument)
            {
                base.WriteStartDocument();
            }
        }

        /// <inheritdoc />
        /// <summary>
        /// Writes the end element.
        /// </summary>
        public override void WriteEndElement()
        {
            // Full end elements give empty elements an explicit closing tag instead of the
            // self-closing form.
            if (_writeFullEndElement)
                WriteFullEndElement();
            else
                base.WriteEndElement();
            // Restores the formatting switched off in WriteStartElement so the next sibling tag is
            // indented again.
            Formatting = _formating;
        }

        /// <inheritdoc />
        /// <summary>
        /// Writes the start element.
        /// </summary>
        /// <param name="prefix">The prefix.</param>
        /// <param name="localName">Name of the local.</param>
        /// <param name="ns">The ns.</param>
        public override void WriteStartElement(string prefix, string localName, string ns)
        {
            // Apply the configured formatting so the opening tag is indented, then switch to None
            // so the element's content gets no added whitespace.
            Formatting = _formating;
            base.WriteStartElement(prefix, localName, ns);
            Formatting = Formatting.None;
        }

        /// <inheritdoc />
        /// <summary>
        /// Writes the full end element.
        /// </summary>
        public override void WriteFullEndElement()
        {
            base.WriteFullEndElement();
            Formatting = _formating;
        }
    }
}
