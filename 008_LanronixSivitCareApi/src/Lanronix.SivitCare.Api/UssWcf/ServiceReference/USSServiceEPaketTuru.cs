namespace Lanronix.SivitCare.Api.UssWcf.ServiceReference
{
    // USS servisindeki USSService.EPaketTuru (paket türü); svcutil'in ürettiği Reference.cs parçalarında yok.
    // Yalnızca kodun gönderdiği üye yazıldı; DataContract enum'ları adıyla gönderilir.
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="USSService.EPaketTuru", Namespace="http://schemas.datacontract.org/2004/07/USSSvc")]
    public enum USSServiceEPaketTuru : int
    {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        EriskinhastaNakilBilgileri = 0,
    }
}
