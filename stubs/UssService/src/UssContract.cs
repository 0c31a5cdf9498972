// Stand-in for the USS web service: the part of its contract (IUSSWS and its data contracts, as 008's svcutil
// Reference.cs declares them) that 008 UssClient calls.
using System.Runtime.Serialization;
using System.ServiceModel;

namespace UssService;

[ServiceContract(Namespace = "http://tempuri.org/", Name = "IUSSWS")]
public interface IUSSWS
{
    [OperationContract(Action = "http://tempuri.org/IUSSWS/UssPaketKayit", ReplyAction = "http://tempuri.org/IUSSWS/UssPaketKayitResponse")]
    Task<USSPaketKayitCevap> UssPaketKayit(int ReferansId, USSServiceEPaketTuru Tur, bool yenidogantakibi, int SabitKurumId);

    [OperationContract(Action = "http://tempuri.org/IUSSWS/UssVeriSetiSil", ReplyAction = "http://tempuri.org/IUSSWS/UssVeriSetiSilResponse")]
    Task<string> UssVeriSetiSil(int OnkayitId, USSServiceEPaketTuru Tur, bool TarihKontrolEt, int aDoktorNo, int SabitKurumId);
}

[DataContract(Name = "USSService.EPaketTuru", Namespace = "http://schemas.datacontract.org/2004/07/USSSvc")]
public enum USSServiceEPaketTuru
{
    [EnumMember] EriskinhastaNakilBilgileri = 0
}

[DataContract(Name = "USSPaketKayitCevap", Namespace = "http://schemas.datacontract.org/2004/07/USSSvc.Class.Dto")]
public class USSPaketKayitCevap
{
    [DataMember] public bool IslemDurumu { get; set; }
    [DataMember] public string IslemDurumuAciklama { get; set; }
    [DataMember] public string RequestXML { get; set; }
    [DataMember] public string ResponseXML { get; set; }
}
