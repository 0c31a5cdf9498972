/*
 * Contract for turning a TClass instance into a file, string, stream or byte array and back, each
 * call taking RaldezaXmlSerializerParams; the AsObject readers return a plain object, and
 * ToStringAsObject accepts any object rather than a TClass.
 */
using System.IO;

namespace LanroNix.Utils.Serialization.Base
{
    /// <summary>
    /// serializer contract (implemented by BaseSerializer and its formats)
    /// </summary>
    /// <typeparam name="TClass"></typeparam>
    public interface IBaseSerializer<TClass> where TClass : class
    {
        /// <summary>
        /// Reports its outcome as a bool, unlike the other writers, which return the serialized
        /// form.
        /// </summary>
        bool ToFile(TClass serializableObject, string fileName, RaldezaXmlSerializerParams xmlParams);
        TClass FromFile(string fileName, RaldezaXmlSerializerParams xmlParams);
        /// <summary>
        /// Same input as FromFile but the result is typed object, so a caller must cast it itself.
        /// </summary>
        object FromFileAsObject(string fileName, RaldezaXmlSerializerParams xmlParams);
        string ToString(TClass serializableObject, RaldezaXmlSerializerParams xmlParams);
        string ToStringAsObject(object serializableObject, RaldezaXmlSerializerParams xmlParams);
        TClass FromString(string str, RaldezaXmlSerializerParams xmlParams);
        object FromStringAsObject(string str, RaldezaXmlSerializerParams xmlParams);
        Stream ToStream(TClass serializableObject, RaldezaXmlSerializerParams xmlParams);
        TClass FromStream(Stream stream, RaldezaXmlSerializerParams xmlParams);
        object FromStreamAsObject(Stream stream, RaldezaXmlSerializerParams xmlParams);
        byte[] ToByte(TClass serializableObject, RaldezaXmlSerializerParams xmlParams);
        TClass FromByte(byte[] bytes, RaldezaXmlSerializerParams xmlParams);
        object FromByteAsObject(byte[] bytes, RaldezaXmlSerializerParams xmlParams);
    }
}
