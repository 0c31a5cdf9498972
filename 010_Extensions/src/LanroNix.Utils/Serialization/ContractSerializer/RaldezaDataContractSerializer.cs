/*
 * Serializes objects of TClass, or of any type passed as object, to and from files, strings,
 * streams and byte arrays using the framework's DataContractSerializer. Each public override picks
 * a transport and passes it to a small set of private Serialize/DeSerialize helpers. These build a
 * fresh serializer on every call from the params' serializer type and optional extra types. For
 * strings, the params' UseStream flag chooses between decoding the serializer's raw bytes as UTF-8
 * and going through an XML text writer or reader with the encoding from the params. Typed reads
 * cast with "as", so a payload of another type comes back as null instead of throwing.
 */
using LanroNix.Utils.Serialization.Base;
using System.IO;
using System.Runtime.Serialization;
using System.Text;
using System.Xml;

namespace LanroNix.Utils.Serialization.ContractSerializer
{
    internal class RaldezaDataContractSerializer<TClass> : BaseSerializer<TClass> where TClass : class
    {
        /// <summary>
        /// Always returns true; any serialization or I/O failure propagates as an exception rather
        /// than a false result.
        /// </summary>
        public override bool ToFile(TClass serializableObject, string fileName, RaldezaXmlSerializerParams xmlParams)
        {
            using var fileStream = CreateFileStream(fileName, xmlParams);
            SerializeDataContract(fileStream, serializableObject, xmlParams);
            return true;
        }

        /// <summary>
        /// The stream comes from the base CreateFileStream and is disposed once the object has been
        /// read.
        /// </summary>
        public override TClass FromFile(string fileName, RaldezaXmlSerializerParams xmlParams)
        {
            using var fileStream = CreateFileStream(fileName, xmlParams);
            return DeSerializeDataContract(fileStream, xmlParams);
        }

        /// <summary>
        /// Untyped counterpart of FromFile: it returns whatever root the serializer reads, without
        /// casting to TClass.
        /// </summary>
        public override object FromFileAsObject(string fileName, RaldezaXmlSerializerParams xmlParams)
        {
            using var fileStream = CreateFileStream(fileName, xmlParams);
            return DeSerializeDataContractAsObject(fileStream, xmlParams);
        }

        public override string ToString(TClass serializableObject, RaldezaXmlSerializerParams xmlParams)
        {
            // With UseStream, the bytes are decoded as UTF-8 whatever encoding the params carry;
            // otherwise the XmlWriter path uses GetEncoding.
            return xmlParams.UseStream ? ToStringWithStream(serializableObject, xmlParams) : ToStringWithXmlWriter(serializableObject, xmlParams);
        }

        public override string ToStringAsObject(object serializableObject, RaldezaXmlSerializerParams xmlParams)
        {
            return xmlParams.UseStream ? ToStringWithStreamAsObject(serializableObject, xmlParams) : ToStringWithXmlWriterAsObject(serializableObject, xmlParams);
        }

        public override TClass FromString(string str, RaldezaXmlSerializerParams xmlParams)
        {
            // Use the same UseStream setting as the ToString call that produced str, because the
            // two paths may encode the text differently.
            return xmlParams.UseStream ? FromStringWithStream(str, xmlParams) : FromStringWithXmlReader(str, xmlParams);
        }

        public override object FromStringAsObject(string str, RaldezaXmlSerializerParams xmlParams)
        {
            return xmlParams.UseStream ? FromStringWithStreamAsObject(str, xmlParams) : FromStringWithXmlReaderAsObject(str, xmlParams);
        }
        /// <summary>
        /// Position is reset to 0 so the caller can read the result at once. The stream is returned
        /// undisposed, and the caller owns it.
        /// </summary>
        public override Stream ToStream(TClass serializableObject, RaldezaXmlSerializerParams xmlParams)
        {
            var stream = CreateMemoryStream();
            SerializeDataContract(stream, serializableObject, xmlParams);
            stream.Position = 0;
            return stream;
        }

        /// <summary>
        /// Reads from the stream's current position and leaves disposal to the caller.
        /// </summary>
        public override TClass FromStream(Stream stream, RaldezaXmlSerializerParams xmlParams)
        {
            return DeSerializeDataContract(stream, xmlParams);
        }

        public override object FromStreamAsObject(Stream stream, RaldezaXmlSerializerParams xmlParams)
        {
            return DeSerializeDataContractAsObject(stream, xmlParams);
        }

        /// <summary>
        /// ToArray copies the whole buffer whatever the position, so no rewind is needed here.
        /// </summary>
        public override byte[] ToByte(TClass serializableObject, RaldezaXmlSerializerParams xmlParams)
        {
            using var stream = CreateMemoryStream();
            SerializeDataContract(stream, serializableObject, xmlParams);
            return stream.ToArray();
        }

        public override TClass FromByte(byte[] bytes, RaldezaXmlSerializerParams xmlParams)
        {
            return DeSerializeDataContract(bytes, xmlParams);
        }

        public override object FromByteAsObject(byte[] bytes, RaldezaXmlSerializerParams xmlParams)
        {
            return DeSerializeDataContractAsObject(bytes, xmlParams);
        }

        private static string ToStringWithStream(TClass serializableObject, RaldezaXmlSerializerParams xmlParams)
        {
            using var stream = CreateMemoryStream();
            SerializeDataContract(stream, serializableObject, xmlParams);
            // Decodes with UTF-8, which matches the text encoding that DataContractSerializer
            // writes to a plain stream.
            return Encoding.UTF8.GetString(stream.ToArray());
        }

        private static string ToStringWithStreamAsObject(object serializableObject, RaldezaXmlSerializerParams xmlParams)
        {
            using var stream = CreateMemoryStream();
            SerializeDataContractAsObject(stream, serializableObject, xmlParams);
            return Encoding.UTF8.GetString(stream.ToArray());
        }

        /// <summary>
        /// Flush is required before ToArray because the writer buffers its output; without it the
        /// returned string can be cut short.
        /// </summary>
        private static string ToStringWithXmlWriter(TClass serializableObject, RaldezaXmlSerializerParams xmlParams)
        {
            var stream = CreateMemoryStream();
            using var writer = CreateXmlTextWriter(stream, xmlParams);
            SerializeDataContract(writer, serializableObject, xmlParams);
            writer.Flush();
            return GetEncoding(xmlParams).GetString(stream.ToArray());
        }

        private static string ToStringWithXmlWriterAsObject(object serializableObject, RaldezaXmlSerializerParams xmlParams)
        {
            var stream = CreateMemoryStream();
            using var writer = CreateXmlTextWriter(stream, xmlParams);
            SerializeDataContractAsObject(writer, serializableObject, xmlParams);
            writer.Flush();
            return GetEncoding(xmlParams).GetString(stream.ToArray());
        }

        private static TClass FromStringWithStream(string str, RaldezaXmlSerializerParams xmlParams)
        {
            using var stream = CreateMemoryStream(Encoding.UTF8.GetBytes(str));
            return DeSerializeDataContract(stream, xmlParams);
        }

        private static object FromStringWithStreamAsObject(string str, RaldezaXmlSerializerParams xmlParams)
        {
            using var stream = CreateMemoryStream(Encoding.UTF8.GetBytes(str));
            return DeSerializeDataContractAsObject(stream, xmlParams);
        }

        /// <summary>
        /// Encodes str with the params' encoding so that the reader gets bytes matching what
        /// ToStringWithXmlWriter produced.
        /// </summary>
        private static TClass FromStringWithXmlReader(string str, RaldezaXmlSerializerParams xmlParams)
        {
            var stream = CreateMemoryStream(GetEncoding(xmlParams).GetBytes(str));
            using var reader = CreateXmlTextReader(stream, xmlParams);
            return DeSerializeDataContract(reader, xmlParams);
        }

        private static object FromStringWithXmlReaderAsObject(string str, RaldezaXmlSerializerParams xmlParams)
        {
            var stream = CreateMemoryStream(GetEncoding(xmlParams).GetBytes(str));
            using var reader = CreateXmlTextReader(stream, xmlParams);
            return DeSerializeDataContractAsObject(reader, xmlParams);
        }

        /// <summary>
        /// The root type comes from GetSerializerType. When ExtraTypes is non-null, those types are
        /// passed as known types, which lets derived types in the graph round-trip.
        /// </summary>
        private static XmlObjectSerializer CreateDataContractSerializer(RaldezaXmlSerializerParams xmlParams)
        {
            return xmlParams.ExtraTypes != null ? new DataContractSerializer(GetSerializerType(xmlParams), xmlParams.ExtraTypes) : new DataContractSerializer(GetSerializerType(xmlParams));
        }

        private static void SerializeDataContract(Stream stream, TClass serializableObject, RaldezaXmlSerializerParams xmlParams)
        {
            var serializer = CreateDataContractSerializer(xmlParams);
            serializer.WriteObject(stream, serializableObject);
        }

        /// <summary>
        /// The AsObject variants accept any object, but the serializer still expects the configured
        /// root type or a known type. Other types fail at write time.
        /// </summary>
        private static void SerializeDataContractAsObject(Stream stream, object serializableObject, RaldezaXmlSerializerParams xmlParams)
        {
            var serializer = CreateDataContractSerializer(xmlParams);
            serializer.WriteObject(stream, serializableObject);
        }

        private static void SerializeDataContract(XmlWriter writer, TClass serializableObject, RaldezaXmlSerializerParams xmlParams)
        {
            var serializer = CreateDataContractSerializer(xmlParams);
            serializer.WriteObject(writer, serializableObject);
        }

        private static void SerializeDataContractAsObject(XmlWriter writer, object serializableObject, RaldezaXmlSerializerParams xmlParams)
        {
            var serializer = CreateDataContractSerializer(xmlParams);
            serializer.WriteObject(writer, serializableObject);
        }

        /// <summary>
        /// Returns null when the deserialized root is not a TClass.
        /// </summary>
        private static TClass DeSerializeDataContract(Stream stream, RaldezaXmlSerializerParams xmlParams)
        {
            return DeSerializeDataContractAsObject(stream, xmlParams) as TClass;
        }

        private static object DeSerializeDataContractAsObject(Stream stream, RaldezaXmlSerializerParams xmlParams)
        {
            var serializer = CreateDataContractSerializer(xmlParams);
            return serializer.ReadObject(stream);
        }

        private static TClass DeSerializeDataContract(byte[] bytes, RaldezaXmlSerializerParams xmlParams)
        {
            return DeSerializeDataContractAsObject(bytes, xmlParams) as TClass;
        }

        /// <summary>
        /// Wraps the bytes in a memory stream that is disposed after reading.
        /// </summary>
        private static object DeSerializeDataContractAsObject(byte[] bytes, RaldezaXmlSerializerParams xmlParams)
        {
            using var stream = CreateMemoryStream(bytes);
            var serializer = CreateDataContractSerializer(xmlParams);
            return serializer.ReadObject(stream);
        }

        private static TClass DeSerializeDataContract(XmlReader reader, RaldezaXmlSerializerParams xmlParams)
        {
            return DeSerializeDataContractAsObject(reader, xmlParams) as TClass;
        }

        /// <summary>
        /// Reads starting at the reader's current node; the caller owns the reader and disposes it.
        /// </summary>
        private static object DeSerializeDataContractAsObject(XmlReader reader, RaldezaXmlSerializerParams xmlParams)
        {
            var serializer = CreateDataContractSerializer(xmlParams);
            return serializer.ReadObject(reader);
        }
    }
}
