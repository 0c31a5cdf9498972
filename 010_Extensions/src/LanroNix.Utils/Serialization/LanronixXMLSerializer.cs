/*
 * Offers static entry points that read and write TClass objects as files, strings, streams and
 * byte arrays. Each call picks a concrete serializer through SerializerFinder, using the
 * SerializedFormat in the params, and hands the same params on to it. No state is kept between
 * calls, and a new serializer instance is fetched every time. FromFile first checks that the file
 * exists, in isolated storage when a directory is given. ToString skips serialization and returns
 * the object's own text when the params resolve to the Message type.
 */
using System.IO;
using LanroNix.Utils.Serialization.Base;
using System.ServiceModel.Channels;

namespace LanroNix.Utils.Serialization
{
    public class LanronixXMLSerializer<TClass> where TClass : class
    {
        public static TClass FromFile(string fileName, RaldezaXmlSerializerParams xmlParams)
        {
            // When IsolatedStorageDirectory is set, the existence test looks there instead of the
            // local file system. A missing file yields null rather than an exception from the
            // serializer.
            if (xmlParams.IsolatedStorageDirectory == null ? !File.Exists(fileName) : !xmlParams.IsolatedStorageDirectory.FileExists(fileName))
                return null;

            return GetSerializer(xmlParams).FromFile(fileName, xmlParams);
        }

        public static object FromFileAsObject(string fileName, RaldezaXmlSerializerParams xmlParams)
        {
            return GetSerializer(xmlParams).FromFileAsObject(fileName, xmlParams);
        }

        public static bool ToFile(TClass serializableObject, string fileName, RaldezaXmlSerializerParams xmlParams)
        {
            // Any existing file is deleted first, and a failed delete is swallowed so the write
            // still goes ahead. The returned bool comes from the underlying serializer.
            try
            {
                if (File.Exists(fileName))
                    File.Delete(fileName);
            }
            catch { }
            return GetSerializer(xmlParams).ToFile(serializableObject, fileName, xmlParams);
        }

        public static string ToString(TClass serializableObject, RaldezaXmlSerializerParams xmlParams)
        {
            // For the Message type the object is not serialized at all; the private overload
            // returns the object's own ToString text.
            if (BaseSerializer<TClass>.GetSerializerType(xmlParams) == typeof(Message))
                return ToString(serializableObject);
            else
                return GetSerializer(xmlParams).ToString(serializableObject, xmlParams);
        }
        public static string ToStringAsObject(object serializableObject, RaldezaXmlSerializerParams xmlParams)
        {
            return GetSerializer(xmlParams).ToStringAsObject(serializableObject, xmlParams);
        }
        public static TClass FromString(string xml, RaldezaXmlSerializerParams xmlParams)
        {
            return GetSerializer(xmlParams).FromString(xml, xmlParams);
        }
        public static object FromStringAsObject(string xml, RaldezaXmlSerializerParams xmlParams)
        {
            return GetSerializer(xmlParams).FromStringAsObject(xml, xmlParams);
        }

        public static Stream ToStream(TClass serializableObject, RaldezaXmlSerializerParams xmlParams)
        {
            return GetSerializer(xmlParams).ToStream(serializableObject, xmlParams);
        }
        public static TClass FromStream(Stream stream, RaldezaXmlSerializerParams xmlParams)
        {
            return GetSerializer(xmlParams).FromStream(stream, xmlParams);
        }
        public static object FromStreamAsObject(Stream stream, RaldezaXmlSerializerParams xmlParams)
        {
            return GetSerializer(xmlParams).FromStreamAsObject(stream, xmlParams);
        }

        public static byte[] ToByte(TClass serializableObject, RaldezaXmlSerializerParams xmlParams)
        {
            return GetSerializer(xmlParams).ToByte(serializableObject, xmlParams);
        }
        public static TClass FromByte(byte[] bytes, RaldezaXmlSerializerParams xmlParams)
        {
            return GetSerializer(xmlParams).FromByte(bytes, xmlParams);
        }
        public static object FromByteAsObject(byte[] bytes, RaldezaXmlSerializerParams xmlParams)
        {
            return GetSerializer(xmlParams).FromByteAsObject(bytes, xmlParams);
        }

        private static string ToString(TClass serializableObject)
        {
            return serializableObject.ToString();
        }

        /// <summary>
        /// Returns a new serializer chosen only by SerializedFormat; the other param fields are
        /// used by the serializer itself, not by this lookup.
        /// </summary>
        private static IBaseSerializer<TClass> GetSerializer(RaldezaXmlSerializerParams xmlParams)
        {
            return SerializerFinder<TClass>.GetSerializer(xmlParams.SerializedFormat);
        }
    }
}
