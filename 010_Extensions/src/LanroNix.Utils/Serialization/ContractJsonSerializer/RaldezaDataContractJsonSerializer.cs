/*
 * Serializes TClass instances to JSON with DataContractJsonSerializer and reads them back, with
 * files, strings, streams and byte arrays as the targets. Each public override hands off to
 * private helpers that build a new serializer for every call, from the root type and optional
 * extra types in the params. Only the string paths rewrite dates: output turns "\/Date(ms+zzzz)\/"
 * tokens into local "yyyy-MM-dd HH:mm:ss" text, and input turns such text back into tokens before
 * parsing. Typed reads cast with "as", so JSON whose root is some other type gives null instead of
 * an exception.
 */
using LanroNix.Utils.Serialization.Base;
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Text;
using System.Text.RegularExpressions;

namespace LanroNix.Utils.Serialization.ContractJsonSerializer
{
    internal class RaldezaDataContractJsonSerializer<TClass> : BaseSerializer<TClass> where TClass : class
    {
        public override bool ToFile(TClass serializableObject, string fileName, RaldezaXmlSerializerParams xmlParams)
        {
            // The using declaration closes the file stream when the method returns; failures come
            // out as exceptions, so the method returns true whenever it completes.
            using var fileStream = CreateFileStream(fileName, xmlParams);
            SerializeDataContractJson(fileStream, serializableObject, xmlParams);
            return true;
        }

        public override TClass FromFile(string fileName, RaldezaXmlSerializerParams xmlParams)
        {
            using var fileStream = CreateFileStream(fileName, xmlParams);
            return DeSerializeDataContractJson(fileStream, xmlParams);
        }

        public override object FromFileAsObject(string fileName, RaldezaXmlSerializerParams xmlParams)
        {
            using var fileStream = CreateFileStream(fileName, xmlParams);
            return DeSerializeDataContractJsonAsObject(fileStream, xmlParams);
        }

        public override string ToString(TClass serializableObject, RaldezaXmlSerializerParams xmlParams)
        {
            return ToStringWithStream(serializableObject, xmlParams);
        }

        public override string ToStringAsObject(object serializableObject, RaldezaXmlSerializerParams xmlParams)
        {
            return ToStringWithStreamAsObject(serializableObject, xmlParams);
        }

        public override TClass FromString(string str, RaldezaXmlSerializerParams xmlParams)
        {
            return FromStringWithStream(str, xmlParams);
        }

        public override object FromStringAsObject(string str, RaldezaXmlSerializerParams xmlParams)
        {
            return FromStringWithStreamAsObject(str, xmlParams);
        }

        public override Stream ToStream(TClass serializableObject, RaldezaXmlSerializerParams xmlParams)
        {
            var stream = CreateMemoryStream();
            SerializeDataContractJson(stream, serializableObject, xmlParams);
            // Rewinds the stream so the caller reads from the start. The stream is returned open,
            // and the caller must dispose it.
            stream.Position = 0;
            return stream;
        }

        public override TClass FromStream(Stream stream, RaldezaXmlSerializerParams xmlParams)
        {
            return DeSerializeDataContractJson(stream, xmlParams);
        }

        public override object FromStreamAsObject(Stream stream, RaldezaXmlSerializerParams xmlParams)
        {
            return DeSerializeDataContractJsonAsObject(stream, xmlParams);
        }

        public override byte[] ToByte(TClass serializableObject, RaldezaXmlSerializerParams xmlParams)
        {
            using var stream = CreateMemoryStream();
            SerializeDataContractJson(stream, serializableObject, xmlParams);
            return stream.ToArray();
        }

        public override TClass FromByte(byte[] bytes, RaldezaXmlSerializerParams xmlParams)
        {
            return DeSerializeDataContractJson(bytes, xmlParams);
        }

        public override object FromByteAsObject(byte[] bytes, RaldezaXmlSerializerParams xmlParams)
        {
            return DeSerializeDataContractJsonAsObject(bytes, xmlParams);
        }

        private static string ToStringWithStream(TClass serializableObject, RaldezaXmlSerializerParams xmlParams)
        {
            using var stream = CreateMemoryStream();
            SerializeDataContractJson(stream, serializableObject, xmlParams);
            var jsonString = Encoding.UTF8.GetString(stream.ToArray());
            // The date rewrite is applied only here and in ToStringWithStreamAsObject; ToStream,
            // ToByte and ToFile keep the raw "\/Date(...)\/" form.
            jsonString = ToJsonDate(jsonString);
            return jsonString;
        }

        private static string ToStringWithStreamAsObject(object serializableObject, RaldezaXmlSerializerParams xmlParams)
        {
            using var stream = CreateMemoryStream();
            SerializeDataContractJsonAsObject(stream, serializableObject, xmlParams);
            var jsonString = Encoding.UTF8.GetString(stream.ToArray());
            jsonString = ToJsonDate(jsonString);
            return jsonString;
        }

        private static TClass FromStringWithStream(string str, RaldezaXmlSerializerParams xmlParams)
        {
            // The text form of dates must be turned back into Date tokens first, or the serializer
            // cannot read those values as DateTime.
            var str2 = FromJsonDate(str);
            using var stream = CreateMemoryStream(Encoding.UTF8.GetBytes(str2));
            return DeSerializeDataContractJson(stream, xmlParams);
        }

        private static object FromStringWithStreamAsObject(string str, RaldezaXmlSerializerParams xmlParams)
        {
            var str2 = FromJsonDate(str);
            using var stream = CreateMemoryStream(Encoding.UTF8.GetBytes(str2));
            return DeSerializeDataContractJsonAsObject(stream, xmlParams);
        }

        private static XmlObjectSerializer CreateDataContractJsonSerializer(RaldezaXmlSerializerParams xmlParams)
        {
            // Extra types are passed only when the params supply them; otherwise the serializer
            // knows only the root type.
            return xmlParams.ExtraTypes != null ? new DataContractJsonSerializer(GetSerializerType(xmlParams), xmlParams.ExtraTypes) : new DataContractJsonSerializer(GetSerializerType(xmlParams));
        }

        private static void SerializeDataContractJson(Stream stream, TClass serializableObject, RaldezaXmlSerializerParams xmlParams)
        {
            var serializer = CreateDataContractJsonSerializer(xmlParams);
            serializer.WriteObject(stream, serializableObject);
        }

        private static void SerializeDataContractJsonAsObject(Stream stream, object serializableObject, RaldezaXmlSerializerParams xmlParams)
        {
            var serializer = CreateDataContractJsonSerializer(xmlParams);
            serializer.WriteObject(stream, serializableObject);
        }

        private static TClass DeSerializeDataContractJson(Stream stream, RaldezaXmlSerializerParams xmlParams)
        {
            // Reading as object and then casting means a root of another type gives null.
            return DeSerializeDataContractJsonAsObject(stream, xmlParams) as TClass;
        }

        private static object DeSerializeDataContractJsonAsObject(Stream stream, RaldezaXmlSerializerParams xmlParams)
        {
            var serializer = CreateDataContractJsonSerializer(xmlParams);
            return serializer.ReadObject(stream);
        }

        private static TClass DeSerializeDataContractJson(byte[] bytes, RaldezaXmlSerializerParams xmlParams)
        {
            return DeSerializeDataContractJsonAsObject(bytes, xmlParams) as TClass;
        }

        private static object DeSerializeDataContractJsonAsObject(byte[] bytes, RaldezaXmlSerializerParams xmlParams)
        {
            using var stream = CreateMemoryStream(bytes);
            var serializer = CreateDataContractJsonSerializer(xmlParams);
            return serializer.ReadObject(stream);
        }

        private static string ConvertJsonDateToDateString(Match m)
        {
            // The digits are taken as milliseconds after midnight on 1970-01-01. ToLocalTime
            // treats this unspecified-kind value as UTC, so the offset digits in the token are
            // ignored. For example, "\/Date(0+0800)\/" becomes "1970-01-01 08:00:00" on a machine
            // at UTC+8.
            var dt = new DateTime(1970, 1, 1);
            dt = dt.AddMilliseconds(long.Parse(m.Groups[1].Value));
            dt = dt.ToLocalTime();
            return dt.ToString("yyyy-MM-dd HH:mm:ss");
        }

        private static string ConvertDateStringToJsonDate(Match m)
        {
            // The parsed text has no kind, so ToUniversalTime treats it as local time. On a
            // machine at UTC+8, "1970-01-01 08:00:00" becomes 00:00 UTC, which is 0 ms, giving
            // "\/Date(0+0800)\/". The "+0800" suffix is fixed, whatever the machine's zone.
            var dt = DateTime.Parse(m.Groups[0].Value);
            dt = dt.ToUniversalTime();
            var ts = dt - DateTime.Parse("1970-01-01");
            return string.Format("\\/Date({0}+0800)\\/", ts.TotalMilliseconds);
        }

        private static string ToJsonDate(string str)
        {
            var matchEvaluator = new MatchEvaluator(ConvertJsonDateToDateString);
            // Matches only non-negative millisecond counts followed by a "+" offset. Tokens with a
            // "-" offset or no offset are left as they are.
            var reg = new Regex(@"\\/Date\((\d+)\+\d+\)\\/");
            return reg.Replace(str, matchEvaluator);
        }

        private static string FromJsonDate(string str)
        {
            var matchEvaluator = new MatchEvaluator(ConvertDateStringToJsonDate);
            // The lookarounds require the value to fill a whole quoted JSON string, and they keep
            // the quotes. Any string value of exactly this shape is converted, whichever property
            // holds it.
            var reg = new Regex(@"(?<="")\d{4}-\d{2}-\d{2}\s\d{2}:\d{2}:\d{2}(?="")");
            return reg.Replace(str, matchEvaluator);
        }
    }
}
