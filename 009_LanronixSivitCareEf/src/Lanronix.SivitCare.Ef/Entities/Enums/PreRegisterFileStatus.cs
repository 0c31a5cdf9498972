/*
 * Registration file states numbered implicitly from Secilmemis = 0 to Limited = 13, with no
 * description attributes, so inserting a member mid-list renumbers every member after it.
 */
namespace Lanronix.SivitCare.Ef.Entities.Enums;

public enum PreRegisterFileStatus
{
    Secilmemis = 0,

    KayitIptal = 1,

    HataliKayit = 2,

    NormalKayit = 3,

    UcretTakipte = 4,

    BeklemeyeAlindi = 5,

    TaahhutnameYapildi = 6,

    Firar = 7,

    SenetYapildi = 8,

    DssMemuru = 9,

    OlayliDosya = 10,

    TedavisiDevamEden = 11,

    TaksitlendirmeYapildi = 12,
    Limited = 13
}
