/*
 * Converts TClass instances, or untyped objects, to and from XML with the .NET XmlSerializer, with
 * files, strings, streams and byte arrays as targets. The public overrides choose a transport and
 * pass the work to private SerializeXml and DeSerializeXml overloads for Stream, XmlWriter,
 * XmlReader or byte array input. Each of those overloads builds a new XmlSerializer through
 * CreateXmlSerializer from the same RaldezaXmlSerializerParams. For strings, UseStream chooses
 * between a raw stream path decoded as UTF-8 and an XmlWriter or XmlReader path that uses the
 * encoding from GetEncoding. Typed results come from the untyped ones through an "as TClass" cast.
 */
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using LanroNix.Utils.Serialization.Base;

namespace LanroNix.Utils.Serialization.SpecialSerializer
{
    /// <summary>
    /// The class constraint lets the typed deserializers use an as cast, which gives null instead
    /// of throwing when the deserialized object is not a TClass.
    /// </summary>
    internal class RaldezaSpecialXmlSerializer<TClass> : BaseSerializer<TClass> where TClass : class
    {
        /// <summary>
        /// Nothing here catches exceptions, so writer creation and serialization failures propagate
        /// to the caller and true is returned only after serialization finishes.
        /// </summary>
        public override bool ToFile(TClass serializableObject, string fileName, RaldezaXmlSerializerParams xmlParams)
        {
            using (var writer = CreateXmlTextWriter(fileName, xmlParams))
            {
                SerializeXml(writer, serializableObject, xmlParams);
                return true;
            }
        }

        /// <summary>
        /// The reader is disposed only after deserialization returns, and the result is null when
        /// the file's root object is not a TClass.
        /// </summary>
        public override TClass FromFile(string fileName, RaldezaXmlSerializerParams xmlParams)
        {
            using (var reader = CreateXmlTextReader(fileName, xmlParams))
            {
                return DeSerializeXml(reader, xmlParams);
            }
        }

        public override object FromFileAsObject(string fileName, RaldezaXmlSerializerParams xmlParams)
        {
            using (var reader = CreateXmlTextReader(fileName, xmlParams))
            {
                return DeSerializeXmlAsObject(reader, xmlParams);
            }
        }

        /// <summary>
        /// When UseStream is set, the XML bytes are decoded as UTF-8. Otherwise they are written
        /// through an XmlWriter and decoded with GetEncoding(xmlParams), so the two paths can
        /// decode differently under a non-UTF-8 setting.
        /// </summary>
        public override string ToString(TClass serializableObject, RaldezaXmlSerializerParams xmlParams)
        {
            return xmlParams.UseStream ? ToStringWithStream(serializableObject, xmlParams) : ToStringWithXmlWriter(serializableObject, xmlParams);
        }

        public override string ToStringAsObject(object serializableObject, RaldezaXmlSerializerParams xmlParams)
        {
            return xmlParams.UseStream ? ToStringWithStreamAsObject(serializableObject, xmlParams) : ToStringWithXmlWriterAsObject(serializableObject, xmlParams);
        }

        /// <summary>
        /// The encoding used to turn the string back into bytes follows the same UseStream choice
        /// as ToString, so round trips should use the same params value.
        /// </summary>
        public override TClass FromString(string str, RaldezaXmlSerializerParams xmlParams)
        {
            return xmlParams.UseStream ? FromStringWithStream(str, xmlParams) : FromStringWithXmlReader(str, xmlParams);
        }

        public override object FromStringAsObject(string str, RaldezaXmlSerializerParams xmlParams)
        {
            return xmlParams.UseStream ? FromStringWithStreamAsObject(str, xmlParams) : FromStringWithXmlReaderAsObject(str, xmlParams);
        }

        /// <summary>
        /// The stream is returned undisposed, so the caller owns it. Position is reset to 0 after
        /// writing so the caller can read from the start instead of from the end of the written
        /// XML.
        /// </summary>
        public override Stream ToStream(TClass serializableObject, RaldezaXmlSerializerParams xmlParams)
        {
            var stream = CreateMemoryStream();
            SerializeXml(stream, serializableObject, xmlParams);
            stream.Position = 0;
            return stream;
        }

        public override TClass FromStream(Stream stream, RaldezaXmlSerializerParams xmlParams)
        {
            return DeSerializeXml(stream, xmlParams);
        }

        public override object FromStreamAsObject(Stream stream, RaldezaXmlSerializerParams xmlParams)
        {
            return DeSerializeXmlAsObject(stream, xmlParams);
        }

        /// <summary>
        /// The bytes are copied out inside the using block, before the stream is disposed.
        /// </summary>
        public override byte[] ToByte(TClass serializableObject, RaldezaXmlSerializerParams xmlParams)
        {
            using (var stream = CreateMemoryStream())
            {
                SerializeXml(stream, serializableObject, xmlParams);
                return stream.ToArray();
            }
        }

        public override TClass FromByte(byte[] bytes, RaldezaXmlSerializerParams xmlParams)
        {
            return DeSerializeXml(bytes, xmlParams);
        }

        public override object FromByteAsObject(byte[] bytes, RaldezaXmlSerializerParams xmlParams)
        {
            return DeSerializeXmlAsObject(bytes, xmlParams);
        }

        /// <summary>
        /// The serializer writes straight to the stream, and the buffered bytes are decoded as
        /// UTF-8 whatever encoding xmlParams names.
        /// </summary>
        private static string ToStringWithStream(TClass serializableObject, RaldezaXmlSerializerParams xmlParams)
        {
            using (var memoryStream = CreateMemoryStream())
            {
                SerializeXml(memoryStream, serializableObject, xmlParams);
                return Encoding.UTF8.GetString(memoryStream.ToArray());
            }
        }

        private static string ToStringWithStreamAsObject(object serializableObject, RaldezaXmlSerializerParams xmlParams)
        {
            using (var memoryStream = CreateMemoryStream())
            {
                SerializeXmlAsObject(memoryStream, serializableObject, xmlParams);
                return Encoding.UTF8.GetString(memoryStream.ToArray());
            }
        }

        /// <summary>
        /// Flush must run before ToArray because XmlWriter can keep output in its own buffer, and
        /// without it the returned string could be cut short. The return runs inside the using
        /// block, so reading happens before the writer is disposed.
        /// </summary>
        private static string ToStringWithXmlWriter(TClass serializableObject, RaldezaXmlSerializerParams xmlParams)
        {
            var memoryStream = CreateMemoryStream();

            using (var writer = CreateXmlTextWriter(memoryStream, xmlParams))
            {
                SerializeXml(writer, serializableObject, xmlParams);
                writer.Flush();
                return GetEncoding(xmlParams).GetString(memoryStream.ToArray());
            }
        }

        private static string ToStringWithXmlWriterAsObject(object serializableObject, RaldezaXmlSerializerParams xmlParams)
        {
            var memoryStream = CreateMemoryStream();

            using (var writer = CreateXmlTextWriter(memoryStream, xmlParams))
            {
                SerializeXmlAsObject(writer, serializableObject, xmlParams);
                writer.Flush();
                return GetEncoding(xmlParams).GetString(memoryStream.ToArray());
            }
        }

        /// <summary>
        /// The string is encoded to UTF-8 bytes and wrapped in a stream, and XmlSerializer then
        /// reads the encoding from those bytes.
        /// </summary>
        private static TClass FromStringWithStream(string str, RaldezaXmlSerializerParams xmlParams)
        {
            using (var memoryStream = CreateMemoryStream(Encoding.UTF8.GetBytes(str)))
            {
                return DeSerializeXml(memoryStream, xmlParams);
            }
        }

        private static object FromStringWithStreamAsObject(string str, RaldezaXmlSerializerParams xmlParams)
        {
            using (var memoryStream = CreateMemoryStream(Encoding.UTF8.GetBytes(str)))
            {
                return DeSerializeXmlAsObject(memoryStream, xmlParams);
            }
        }

        /// <summary>
        /// The string is encoded with GetEncoding(xmlParams), so the byte stream the reader sees
        /// matches the configured encoding and not necessarily UTF-8.
        /// </summary>
        private static TClass FromStringWithXmlReader(string str, RaldezaXmlSerializerParams xmlParams)
        {
            var memoryStream = CreateMemoryStream(GetEncoding(xmlParams).GetBytes(str));

            using (var reader = CreateXmlTextReader(memoryStream, xmlParams))
            {
                return DeSerializeXml(reader, xmlParams);
            }
        }

        private static object FromStringWithXmlReaderAsObject(string str, RaldezaXmlSerializerParams xmlParams)
        {
            var memoryStream = CreateMemoryStream(GetEncoding(xmlParams).GetBytes(str));

            using (var reader = CreateXmlTextReader(memoryStream, xmlParams))
            {
                return DeSerializeXmlAsObject(reader, xmlParams);
            }
        }

        /// <summary>
        /// ExtraTypes takes priority over Overrides. If both are set, Overrides is ignored, and if
        /// neither is set, a plain XmlSerializer is built for GetSerializerType(xmlParams). Every
        /// serialize and deserialize call in this class creates its serializer here.
        /// </summary>
        private static XmlSerializer CreateXmlSerializer(RaldezaXmlSerializerParams xmlParams)
        {
            return xmlParams.ExtraTypes != null ? GetXmlSerializer(GetSerializerType(xmlParams), xmlParams.ExtraTypes) :
                   xmlParams.Overrides != null ? GetXmlSerializer(GetSerializerType(xmlParams), xmlParams.Overrides) : new XmlSerializer(GetSerializerType(xmlParams));
        }

        /// <summary>
        /// A null Namespaces uses the overload without namespaces. Otherwise the given prefix and
        /// namespace pairs are passed on to the serializer.
        /// </summary>
        private static void SerializeXml(Stream stream, TClass serializableObject, RaldezaXmlSerializerParams xmlParams)
        {
            var serializer = CreateXmlSerializer(xmlParams);
            if (xmlParams.Namespaces == null) serializer.Serialize(stream, serializableObject);
            else serializer.Serialize(stream, serializableObject, xmlParams.Namespaces);
        }

        private static void SerializeXmlAsObject(Stream stream, object serializableObject, RaldezaXmlSerializerParams xmlParams)
        {
            var serializer = CreateXmlSerializer(xmlParams);
            if (xmlParams.Namespaces == null) serializer.Serialize(stream, serializableObject);
            else serializer.Serialize(stream, serializableObject, xmlParams.Namespaces);
        }

        private static void SerializeXml(XmlWriter writer, TClass serializableObject, RaldezaXmlSerializerParams xmlParams)
        {
            var serializer = CreateXmlSerializer(xmlParams);
            if (xmlParams.Namespaces == null) serializer.Serialize(writer, serializableObject);
            else serializer.Serialize(writer, serializableObject, xmlParams.Namespaces);
        }

        /// <summary>
        /// Same as the typed XmlWriter overload, but it takes any object. The object must still fit
        /// the type from GetSerializerType, or Serialize throws.
        /// </summary>
        private static void SerializeXmlAsObject(XmlWriter writer, object serializableObject, RaldezaXmlSerializerParams xmlParams)
        {
            var serializer = CreateXmlSerializer(xmlParams);
            if (xmlParams.Namespaces == null) serializer.Serialize(writer, serializableObject);
            else serializer.Serialize(writer, serializableObject, xmlParams.Namespaces);
        }

        /// <summary>
        /// The as cast turns a successfully deserialized object of another type into null, while
        /// malformed XML still throws from Deserialize.
        /// </summary>
        private static TClass DeSerializeXml(Stream stream, RaldezaXmlSerializerParams xmlParams)
        {
            return DeSerializeXmlAsObject(stream, xmlParams) as TClass;
        }

        private static object DeSerializeXmlAsObject(Stream stream, RaldezaXmlSerializerParams xmlParams)
        {
            var serializer = CreateXmlSerializer(xmlParams);
            return serializer.Deserialize(stream);
        }

        private static TClass DeSerializeXml(byte[] bytes, RaldezaXmlSerializerParams xmlParams)
        {
            return DeSerializeXmlAsObject(bytes, xmlParams) as TClass;
        }

        /// <summary>
        /// The serializer is created before the stream is opened, and the stream is disposed only
        /// after Deserialize has read it.
        /// </summary>
        private static object DeSerializeXmlAsObject(byte[] bytes, RaldezaXmlSerializerParams xmlParams)
        {
            var serializer = CreateXmlSerializer(xmlParams);

            using (var memoryStream = CreateMemoryStream(bytes))
            {
                return serializer.Deserialize(memoryStream);
            }
        }

        private static TClass DeSerializeXml(XmlReader reader, RaldezaXmlSerializerParams xmlParams)
        {
            return DeSerializeXmlAsObject(reader, xmlParams) as TClass;
        }

        /// <summary>
        /// Deserialize starts at the reader's current position, so the caller's reader is expected
        /// to sit before the root element.
        /// </summary>
        private static object DeSerializeXmlAsObject(XmlReader reader, RaldezaXmlSerializerParams xmlParams)
        {
            var serializer = CreateXmlSerializer(xmlParams);
            return serializer.Deserialize(reader);
        }
    }
}
