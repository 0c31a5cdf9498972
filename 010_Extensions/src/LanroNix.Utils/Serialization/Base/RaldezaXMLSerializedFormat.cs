namespace LanroNix.Utils.Serialization.Base
{
    /// <summary>
    /// serialized format, chosen by SerializerFinder
    /// </summary>
    public enum RaldezaXMLSerializedFormat
    {
        /// <summary>
        /// Member order fixes the underlying values: SpecialXML is 0 and DataContractJson is 4.
        /// </summary>
        SpecialXML,
        Binary,
        Document,
        DataContract,
        DataContractJson
    }
}
