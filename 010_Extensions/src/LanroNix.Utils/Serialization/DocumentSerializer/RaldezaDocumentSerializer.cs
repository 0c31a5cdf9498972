/*
 * Converts objects to and from XML with System.Xml.Serialization's XmlSerializer, using files,
 * strings, streams or byte arrays. Each public override gets a writer, reader or memory stream
 * from inherited helpers and passes it to a private SerializeXml or DeSerializeXml overload. Every
 * one of those overloads gets its serializer from CreateXmlSerializer, which reads the target
 * type, extra types and optional namespaces from the params. The typed reads call the
 * object-returning versions and cast the result with "as".
 */
using System.IO;
using System.Xml.Serialization;
using LanroNix.Utils.Serialization.Base;

namespace LanroNix.Utils.Serialization.DocumentSerializer
{
    internal class RaldezaDocumentSerializer<TClass> : BaseSerializer<TClass> where TClass : class
    {
        public override bool ToFile(TClass serializableObject, string fileName, RaldezaXmlSerializerParams xmlParams)
        {
            // The using block disposes the writer after serialization, so the file is flushed and
            // closed. True is returned only when SerializeXml does not throw, and any exception
            // goes to the caller.
            using (var writer = CreateStreamWriter(fileName, xmlParams))
            {
                SerializeXml(writer, serializableObject, xmlParams);
                return true;
            }
        }

        public override TClass FromFile(string fileName, RaldezaXmlSerializerParams xmlParams)
        {
            using (var reader = CreateStreamReader(fileName, xmlParams))
            {
                return DeSerializeXml(reader, xmlParams);
            }
        }

        public override object FromFileAsObject(string fileName, RaldezaXmlSerializerParams xmlParams)
        {
            using (var reader = CreateStreamReader(fileName, xmlParams))
            {
                return DeSerializeXmlAsObject(reader, xmlParams);
            }
        }

        public override string ToString(TClass serializableObject, RaldezaXmlSerializerParams xmlParams)
        {
            using (var writer = CreateStringWriter())
            {
                SerializeXml(writer, serializableObject, xmlParams);
                // The result is the whole XML text that was written to the string writer.
                return writer.ToString();
            }
        }

        public override string ToStringAsObject(object serializableObject, RaldezaXmlSerializerParams xmlParams)
        {
            using (var writer = CreateStringWriter())
            {
                SerializeXmlAsObject(writer, serializableObject, xmlParams);
                return writer.ToString();
            }
        }

        public override TClass FromString(string xml, RaldezaXmlSerializerParams xmlParams)
        {
            using (var reader = CreateStringReader(xml))
            {
                return DeSerializeXml(reader, xmlParams);
            }
        }

        public override object FromStringAsObject(string xml, RaldezaXmlSerializerParams xmlParams)
        {
            using (var reader = CreateStringReader(xml))
            {
                return DeSerializeXmlAsObject(reader, xmlParams);
            }
        }

        public override Stream ToStream(TClass serializableObject, RaldezaXmlSerializerParams xmlParams)
        {
            // This stream is not in a using block because it is returned, so the caller owns it
            // and must dispose it.
            var stream = CreateMemoryStream();
            SerializeXml(stream, serializableObject, xmlParams);
            // Writing leaves the position at the end, so without this rewind a caller reading the
            // returned stream would get no data.
            stream.Position = 0;
            return stream;
        }

        public override TClass FromStream(Stream stream, RaldezaXmlSerializerParams xmlParams)
        {
            // Deserialization reads from the stream's current position. The stream is not disposed
            // here, so it stays with the caller.
            return DeSerializeXml(stream, xmlParams);
        }

        public override object FromStreamAsObject(Stream stream, RaldezaXmlSerializerParams xmlParams)
        {
            return DeSerializeXmlAsObject(stream, xmlParams);
        }

        public override byte[] ToByte(TClass serializableObject, RaldezaXmlSerializerParams xmlParams)
        {
            using (var stream = CreateMemoryStream())
            {
                SerializeXml(stream, serializableObject, xmlParams);
                // ToArray copies the whole buffer no matter what Position is, so unlike ToStream
                // no rewind is needed.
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

        private static XmlSerializer CreateXmlSerializer(RaldezaXmlSerializerParams xmlParams)
        {
            // The serialized type comes from the params, not from TClass. This lets the AsObject
            // methods handle other types. When ExtraTypes is non-null, the serializer is built
            // through GetXmlSerializer with those types so it can also handle them, and otherwise
            // a plain XmlSerializer for that one type is created.
            return xmlParams.ExtraTypes != null
               ? GetXmlSerializer(GetSerializerType(xmlParams), xmlParams.ExtraTypes) : new XmlSerializer(GetSerializerType(xmlParams));
        }

        private static void SerializeXml(TextWriter writer, TClass serializableObject, RaldezaXmlSerializerParams xmlParams)
        {
            var serializer = CreateXmlSerializer(xmlParams);

            // When Namespaces is null, the default overload is used, and XmlSerializer then adds
            // its standard xsi and xsd declarations to the root element.
            if (xmlParams.Namespaces == null) serializer.Serialize(writer, serializableObject);
            else serializer.Serialize(writer, serializableObject, xmlParams.Namespaces);
        }

        private static void SerializeXmlAsObject(TextWriter writer, object serializableObject, RaldezaXmlSerializerParams xmlParams)
        {
            var serializer = CreateXmlSerializer(xmlParams);

            // The object can be of any type, but XmlSerializer throws InvalidOperationException if
            // it does not match the type taken from the params or their extra types.
            if (xmlParams.Namespaces == null) serializer.Serialize(writer, serializableObject);
            else serializer.Serialize(writer, serializableObject, xmlParams.Namespaces);
        }

        private static void SerializeXml(Stream stream, TClass serializableObject, RaldezaXmlSerializerParams xmlParams)
        {
            var serializer = CreateXmlSerializer(xmlParams);

            if (xmlParams.Namespaces == null) serializer.Serialize(stream, serializableObject);
            else serializer.Serialize(stream, serializableObject, xmlParams.Namespaces);
        }

        private static TClass DeSerializeXml(TextReader reader, RaldezaXmlSerializerParams xmlParams)
        {
            // The "as" cast gives null instead of throwing when the deserialized object is not a
            // TClass.
            return DeSerializeXmlAsObject(reader, xmlParams) as TClass;
        }

        private static object DeSerializeXmlAsObject(TextReader reader, RaldezaXmlSerializerParams xmlParams)
        {
            var serializer = CreateXmlSerializer(xmlParams);
            return serializer.Deserialize(reader);
        }

        private static TClass DeSerializeXml(Stream stream, RaldezaXmlSerializerParams xmlParams)
        {
            return DeSerializeXmlAsObject(stream, xmlParams) as TClass;
        }

        private static object DeSerializeXmlAsObject(Stream stream, RaldezaXmlSerializerParams xmlParams)
        {
            var serializer = CreateXmlSerializer(xmlParams);
            // Reading from a raw stream lets XmlSerializer work out the encoding from the byte
            // order mark or the XML declaration.
            return serializer.Deserialize(stream);
        }

        private static TClass DeSerializeXml(byte[] bytes, RaldezaXmlSerializerParams xmlParams)
        {
            return DeSerializeXmlAsObject(bytes, xmlParams) as TClass;
        }

        private static object DeSerializeXmlAsObject(byte[] bytes, RaldezaXmlSerializerParams xmlParams)
        {
            // The byte array is wrapped in a temporary stream, which is disposed once Deserialize
            // returns.
            using (var memoryStream = CreateMemoryStream(bytes))
            {
                var serializer = CreateXmlSerializer(xmlParams);
                return serializer.Deserialize(memoryStream);
            }
        }
    }
}
