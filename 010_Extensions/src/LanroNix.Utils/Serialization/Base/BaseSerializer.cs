#region

using System;
using System.Collections.Concurrent;
using System.Runtime.CompilerServices;
using System.IO;
using System.IO.IsolatedStorage;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

#endregion

namespace LanroNix.Utils.Serialization.Base
{
    /// <summary>
    /// base serializer
    /// </summary>
    /// <typeparam name="TClass"></typeparam>
    internal abstract class BaseSerializer<TClass> : IBaseSerializer<TClass> where TClass : class
    {
        /// <summary>
        /// serialize to file
        /// </summary>
        public abstract bool ToFile(TClass serializableObject, string fileName, RaldezaXmlSerializerParams xmlParams);

        /// <summary>
        /// deserialize from file
        /// </summary>
        public abstract TClass FromFile(string fileName, RaldezaXmlSerializerParams xmlParams);

        /// <summary>
        /// deserialize from file as object
        /// </summary>
        public abstract object FromFileAsObject(string fileName, RaldezaXmlSerializerParams xmlParams);

        /// <summary>
        /// serialize to string
        /// </summary>
        public abstract string ToString(TClass serializableObject, RaldezaXmlSerializerParams xmlParams);

        /// <summary>
        /// serialize to string as object
        /// </summary>
        public abstract string ToStringAsObject(object serializableObject, RaldezaXmlSerializerParams xmlParams);

        /// <summary>
        /// deserialize from string
        /// </summary>
        public abstract TClass FromString(string str, RaldezaXmlSerializerParams xmlParams);

        /// <summary>
        /// deserialize from string as object
        /// </summary>
        public abstract object FromStringAsObject(string str, RaldezaXmlSerializerParams xmlParams);

        /// <summary>
        /// serialize to stream
        /// </summary>
        public abstract Stream ToStream(TClass serializableObject, RaldezaXmlSerializerParams xmlParams);

        /// <summary>
        /// deserialize from stream
        /// </summary>
        public abstract TClass FromStream(Stream stream, RaldezaXmlSerializerParams xmlParams);

        /// <summary>
        /// deserialize from stream as object
        /// </summary>
        public abstract object FromStreamAsObject(Stream stream, RaldezaXmlSerializerParams xmlParams);

        /// <summary>
        /// serialize to byte[]
        /// </summary>
        public abstract byte[] ToByte(TClass serializableObject, RaldezaXmlSerializerParams xmlParams);

        /// <summary>
        /// deserialize from byte[]
        /// </summary>
        public abstract TClass FromByte(byte[] bytes, RaldezaXmlSerializerParams xmlParams);

        /// <summary>
        /// deserialize from byte[] as object
        /// </summary>
        public abstract object FromByteAsObject(byte[] bytes, RaldezaXmlSerializerParams xmlParams);

        /// <summary>
        /// get encoding
        /// </summary>
        /// <param name="xmlParams"></param>
        /// <returns></returns>
        protected static Encoding GetEncoding(RaldezaXmlSerializerParams xmlParams)
        {
            return xmlParams.Encodings ?? Encoding.UTF8;
        }

        /// <summary>
        /// create file stream
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="xmlParams"></param>
        /// <returns></returns>
        protected static FileStream CreateFileStream(string fileName, RaldezaXmlSerializerParams xmlParams)
        {
            return xmlParams.IsolatedStorageDirectory == null
                ? new FileStream(fileName, FileMode.OpenOrCreate)
                : new IsolatedStorageFileStream(fileName, FileMode.OpenOrCreate, xmlParams.IsolatedStorageDirectory);
        }

        /// <summary>
        /// create stream writer
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="xmlParams"></param>
        /// <returns></returns>
        protected static TextWriter CreateStreamWriter(string fileName, RaldezaXmlSerializerParams xmlParams)
        {
            return xmlParams.IsolatedStorageDirectory == null
                ? new StreamWriter(fileName, false, GetEncoding(xmlParams))
                : new StreamWriter(new IsolatedStorageFileStream(fileName, FileMode.Create, xmlParams.IsolatedStorageDirectory), GetEncoding(xmlParams));
        }

        /// <summary>
        /// create stream reader
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="xmlParams"></param>
        /// <returns></returns>
        protected static TextReader CreateStreamReader(string fileName, RaldezaXmlSerializerParams xmlParams)
        {
            return xmlParams.IsolatedStorageDirectory == null
                ? new StreamReader(fileName, GetEncoding(xmlParams))
                : new StreamReader(new IsolatedStorageFileStream(fileName, FileMode.Open, xmlParams.IsolatedStorageDirectory), GetEncoding(xmlParams));
        }

        /// <summary>
        /// create string writer
        /// </summary>
        /// <returns></returns>
        protected static TextWriter CreateStringWriter()
        {
            return new StringWriter();
        }

        /// <summary>
        /// create string reader
        /// </summary>
        /// <param name="xml"></param>
        /// <returns></returns>
        protected static TextReader CreateStringReader(string xml)
        {
            return new StringReader(xml);
        }

        /// <summary>
        /// create memory stream
        /// </summary>
        /// <returns></returns>
        protected static MemoryStream CreateMemoryStream()
        {
            return new MemoryStream();
        }

        /// <summary>
        /// create memory stream from buffer
        /// </summary>
        /// <param name="buffer"></param>
        /// <returns></returns>
        protected static MemoryStream CreateMemoryStream(byte[] buffer)
        {
            return new MemoryStream(buffer);
        }

        private static readonly ConcurrentDictionary<string, XmlSerializer> ExtraTypesSerializerCache = new ConcurrentDictionary<string, XmlSerializer>();

        /// <summary>
        /// xml serializer for a type with extra types, built once: .NET keeps the generated assembly of such a serializer
        /// </summary>
        /// <param name="type"></param>
        /// <param name="extraTypes"></param>
        /// <returns></returns>
        protected static XmlSerializer GetXmlSerializer(Type type, Type[] extraTypes)
        {
            var key = type.AssemblyQualifiedName + "|" + string.Join("|", Array.ConvertAll(extraTypes, t => t.AssemblyQualifiedName));
            return ExtraTypesSerializerCache.GetOrAdd(key, _ => new XmlSerializer(type, extraTypes));
        }

        private static readonly ConditionalWeakTable<XmlAttributeOverrides, ConcurrentDictionary<Type, XmlSerializer>> OverridesSerializerCache = new ConditionalWeakTable<XmlAttributeOverrides, ConcurrentDictionary<Type, XmlSerializer>>();

        /// <summary>
        /// xml serializer for a type with attribute overrides, built once for the same overrides: .NET keeps the generated assembly of such a serializer too
        /// </summary>
        /// <param name="type"></param>
        /// <param name="overrides"></param>
        /// <returns></returns>
        protected static XmlSerializer GetXmlSerializer(Type type, XmlAttributeOverrides overrides)
        {
            return OverridesSerializerCache.GetOrCreateValue(overrides).GetOrAdd(type, _ => new XmlSerializer(type, overrides));
        }

        /// <summary>
        /// create xml writer for file
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="xmlParams"></param>
        /// <returns></returns>
        protected static XmlWriter CreateXmlTextWriter(string fileName, RaldezaXmlSerializerParams xmlParams)
        {
            return xmlParams.IsolatedStorageDirectory == null
                ? new RaldezaSpecialXmlTextWriter(fileName, GetEncoding(xmlParams), xmlParams)
                : new RaldezaSpecialXmlTextWriter(new IsolatedStorageFileStream(fileName, FileMode.Create, xmlParams.IsolatedStorageDirectory), GetEncoding(xmlParams), xmlParams);
        }

        /// <summary>
        /// create xml writer for memory stream
        /// </summary>
        /// <param name="stream"></param>
        /// <param name="xmlParams"></param>
        /// <returns></returns>
        protected static XmlWriter CreateXmlTextWriter(MemoryStream stream, RaldezaXmlSerializerParams xmlParams)
        {
            return new RaldezaSpecialXmlTextWriter(stream, GetEncoding(xmlParams), xmlParams);
        }

        /// <summary>
        /// create xml writer for text writer
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="xmlParams"></param>
        /// <returns></returns>
        protected static XmlWriter CreateXmlTextWriter(TextWriter writer, RaldezaXmlSerializerParams xmlParams)
        {
            return new RaldezaSpecialXmlTextWriter(writer, xmlParams);
        }

        /// <summary>
        /// create xml reader for memory stream
        /// </summary>
        /// <param name="stream"></param>
        /// <param name="xmlParams"></param>
        /// <returns></returns>
        protected static XmlReader CreateXmlTextReader(MemoryStream stream, RaldezaXmlSerializerParams xmlParams)
        {
            return new XmlTextReader(stream) { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };
        }

        /// <summary>
        /// create xml reader for file
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="xmlParams"></param>
        /// <returns></returns>
        protected static XmlReader CreateXmlTextReader(string fileName, RaldezaXmlSerializerParams xmlParams)
        {
            return xmlParams.IsolatedStorageDirectory == null
                ? new XmlTextReader(fileName) { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }
                : new XmlTextReader(new IsolatedStorageFileStream(fileName, FileMode.Open, xmlParams.IsolatedStorageDirectory)) { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };
        }

        /// <summary>
        /// get serializer type
        /// </summary>
        /// <param name="xmlParams"></param>
        /// <returns></returns>
        public static Type GetSerializerType(RaldezaXmlSerializerParams xmlParams)
        {
            if (xmlParams.SerializeType != null)
                return xmlParams.SerializeType;
            return typeof(TClass);
        }
    }
}
