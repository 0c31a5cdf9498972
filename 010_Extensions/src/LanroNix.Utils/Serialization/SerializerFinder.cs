/*
 * Maps each serialized format to a new instance of the matching serializer class. Every format not
 * listed in the switch, including SpecialXML, falls through to the special XML serializer.
 */
using LanroNix.Utils.Serialization.Base;
using LanroNix.Utils.Serialization.BinarySerializer;
using LanroNix.Utils.Serialization.ContractJsonSerializer;
using LanroNix.Utils.Serialization.ContractSerializer;
using LanroNix.Utils.Serialization.DocumentSerializer;
using LanroNix.Utils.Serialization.SpecialSerializer;

namespace LanroNix.Utils.Serialization
{
    public class SerializerFinder<TClass> where TClass : class
    {
        public static IBaseSerializer<TClass> GetSerializer(RaldezaXMLSerializedFormat format)
        {
            switch (format)
            {
                case RaldezaXMLSerializedFormat.Binary:
                    return new RaldezaBinarySerializer<TClass>();
                case RaldezaXMLSerializedFormat.Document:
                    return new RaldezaDocumentSerializer<TClass>();
                case RaldezaXMLSerializedFormat.DataContract:
                    return new RaldezaDataContractSerializer<TClass>();
                case RaldezaXMLSerializedFormat.DataContractJson:
                    return new RaldezaDataContractJsonSerializer<TClass>();
                // Any unlisted value lands here, so an unknown format still gets a serializer
                // instead of an error.
                default:
                    return new RaldezaSpecialXmlSerializer<TClass>();
            }
        }
    }
}
