#region

using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using LanroNix.Utils.Serialization.Base;

#endregion

namespace LanroNix.Utils.Serialization.BinarySerializer
{
    /// <summary>
    /// binary serializer
    /// </summary>
    /// <typeparam name="TClass"></typeparam>
    internal class RaldezaBinarySerializer<TClass> : BaseSerializer<TClass> where TClass : class
    {
        /// <summary>
        /// serialize to file
        /// </summary>
        /// <param name="serializableObject"></param>
        /// <param name="fileName"></param>
        /// <param name="xmlParams"></param>
        /// <returns></returns>
        public override bool ToFile(TClass serializableObject, string fileName, RaldezaXmlSerializerParams xmlParams)
        {
            using FileStream fs = CreateFileStream(fileName, xmlParams);
            SerializeBinary(fs, serializableObject);
            return true;
        }

        /// <summary>
        /// deserialize from file
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="xmlParams"></param>
        /// <returns></returns>
        public override TClass FromFile(string fileName, RaldezaXmlSerializerParams xmlParams)
        {
            using FileStream fs = CreateFileStream(fileName, xmlParams);
            return DeSerializeBinary(fs);
        }

        /// <summary>
        /// deserialize from file as object
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="xmlParams"></param>
        /// <returns></returns>
        public override object FromFileAsObject(string fileName, RaldezaXmlSerializerParams xmlParams)
        {
            using FileStream fs = CreateFileStream(fileName, xmlParams);
            return DeSerializeBinaryAsObject(fs);
        }

        /// <summary>
        /// serialize to string
        /// </summary>
        /// <param name="serializableObject"></param>
        /// <param name="xmlParams"></param>
        /// <returns></returns>
        public override string ToString(TClass serializableObject, RaldezaXmlSerializerParams xmlParams)
        {
            using MemoryStream ms = CreateMemoryStream();
            SerializeBinary(ms, serializableObject);
            return Convert.ToBase64String(ms.ToArray());
        }

        /// <summary>
        /// serialize to string as object
        /// </summary>
        /// <param name="serializableObject"></param>
        /// <param name="xmlParams"></param>
        /// <returns></returns>
        public override string ToStringAsObject(object serializableObject, RaldezaXmlSerializerParams xmlParams)
        {
            using MemoryStream ms = CreateMemoryStream();
            SerializeBinaryAsObject(ms, serializableObject);
            return Convert.ToBase64String(ms.ToArray());
        }

        /// <summary>
        /// deserialize from string
        /// </summary>
        /// <param name="str"></param>
        /// <param name="xmlParams"></param>
        /// <returns></returns>
        public override TClass FromString(string str, RaldezaXmlSerializerParams xmlParams)
        {
            using MemoryStream ms = CreateMemoryStream(Convert.FromBase64String(str));
            return DeSerializeBinary(ms);
        }

        /// <summary>
        /// deserialize from string as object
        /// </summary>
        /// <param name="str"></param>
        /// <param name="xmlParams"></param>
        /// <returns></returns>
        public override object FromStringAsObject(string str, RaldezaXmlSerializerParams xmlParams)
        {
            using MemoryStream ms = CreateMemoryStream(Convert.FromBase64String(str));
            return DeSerializeBinaryAsObject(ms);
        }

        /// <summary>
        /// serialize to stream
        /// </summary>
        /// <param name="serializableObject"></param>
        /// <param name="xmlParams"></param>
        /// <returns></returns>
        public override Stream ToStream(TClass serializableObject, RaldezaXmlSerializerParams xmlParams)
        {
            MemoryStream stream = CreateMemoryStream();
            SerializeBinary(stream, serializableObject);
            stream.Position = 0;
            return stream;
        }

        /// <summary>
        /// deserialize from stream
        /// </summary>
        /// <param name="stream"></param>
        /// <param name="xmlParams"></param>
        /// <returns></returns>
        public override TClass FromStream(Stream stream, RaldezaXmlSerializerParams xmlParams)
        {
            return DeSerializeBinary(stream);
        }

        /// <summary>
        /// deserialize from stream as object
        /// </summary>
        /// <param name="stream"></param>
        /// <param name="xmlParams"></param>
        /// <returns></returns>
        public override object FromStreamAsObject(Stream stream, RaldezaXmlSerializerParams xmlParams)
        {
            return DeSerializeBinaryAsObject(stream);
        }

        /// <summary>
        /// serialize to byte[]
        /// </summary>
        /// <param name="serializableObject"></param>
        /// <param name="xmlParams"></param>
        /// <returns></returns>
        public override byte[] ToByte(TClass serializableObject, RaldezaXmlSerializerParams xmlParams)
        {
            using MemoryStream ms = CreateMemoryStream();
            SerializeBinary(ms, serializableObject);
            return ms.ToArray();
        }

        /// <summary>
        /// deserialize from byte[]
        /// </summary>
        /// <param name="bytes"></param>
        /// <param name="xmlParams"></param>
        /// <returns></returns>
        public override TClass FromByte(byte[] bytes, RaldezaXmlSerializerParams xmlParams)
        {
            return DeSerializeBinary(bytes);
        }

        /// <summary>
        /// deserialize from byte[] as object
        /// </summary>
        /// <param name="bytes"></param>
        /// <param name="xmlParams"></param>
        /// <returns></returns>
        public override object FromByteAsObject(byte[] bytes, RaldezaXmlSerializerParams xmlParams)
        {
            return DeSerializeBinaryAsObject(bytes);
        }

        /// <summary>
        /// create binary formatter
        /// </summary>
        /// <returns></returns>
        private static IFormatter CreateBinaryFormatter()
        {
            return new BinaryFormatter { Binder = new TClassBinder() };
        }

        /// <summary>
        /// binds only the types of TClass's assembly and of the core library, so no other type is built from the content
        /// </summary>
        private sealed class TClassBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                Type type = Type.GetType($"{typeName}, {assemblyName}", true);
                if (!IsAllowed(type))
                    throw new SerializationException($"{type} is not deserialized as {typeof(TClass)}");
                return type;
            }

            private static bool IsAllowed(Type type)
            {
                if (type.HasElementType)
                    return IsAllowed(type.GetElementType());
                return (type.Assembly == typeof(TClass).Assembly || type.Assembly == typeof(object).Assembly)
                       && Array.TrueForAll(type.GetGenericArguments(), IsAllowed);
            }
        }

        /// <summary>
        /// serialize to binary
        /// </summary>
        /// <param name="stream"></param>
        /// <param name="serializableObject"></param>
        private static void SerializeBinary(Stream stream, TClass serializableObject)
        {
            IFormatter formatter = CreateBinaryFormatter();
            formatter.Serialize(stream, serializableObject);
        }

        /// <summary>
        /// serialize to binary as object
        /// </summary>
        /// <param name="stream"></param>
        /// <param name="serializableObject"></param>
        private static void SerializeBinaryAsObject(Stream stream, object serializableObject)
        {
            IFormatter formatter = CreateBinaryFormatter();
            formatter.Serialize(stream, serializableObject);
        }

        /// <summary>
        /// deserialize from binary
        /// </summary>
        /// <param name="stream"></param>
        /// <returns></returns>
        private static TClass DeSerializeBinary(Stream stream)
        {
            return DeSerializeBinaryAsObject(stream) as TClass;
        }

        /// <summary>
        /// deserialize from binary as object
        /// </summary>
        /// <param name="stream"></param>
        /// <returns></returns>
        private static object DeSerializeBinaryAsObject(Stream stream)
        {
            IFormatter formatter = CreateBinaryFormatter();
            return formatter.Deserialize(stream);
        }

        /// <summary>
        /// deserialize from binary
        /// </summary>
        /// <param name="bytes"></param>
        /// <returns></returns>
        private static TClass DeSerializeBinary(byte[] bytes)
        {
            return DeSerializeBinaryAsObject(bytes) as TClass;
        }

        /// <summary>
        /// deserialize from binary as object
        /// </summary>
        /// <param name="bytes"></param>
        /// <returns></returns>
        private static object DeSerializeBinaryAsObject(byte[] bytes)
        {
            using MemoryStream ms = CreateMemoryStream(bytes);
            IFormatter formatter = CreateBinaryFormatter();
            return formatter.Deserialize(ms);
        }
    }
}
