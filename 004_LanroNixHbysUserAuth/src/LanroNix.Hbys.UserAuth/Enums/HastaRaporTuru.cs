/*
 * Enumerates the values held by three lists of KullaniciYetkiTanimDto, and each member carries a
 * Description attribute with display text. The values are implicit: TurSecilmedi is 0 and each
 * following member adds one, so KaplicaRaporu is 21.
 */
using System.ComponentModel;

namespace LanroNix.Hbys.UserAuth.Enums;

public enum HastaRaporTuru
{
    /// <summary>
    /// ToString returns the member name, not this text, so the Description must be read through
    /// reflection or TypeDescriptor. Inserting a member mid-list shifts every later number.
    /// </summary>
    [Description("Tür Seçilmedi")]
    TurSecilmedi,
    [Description("İstirahat Raporu")]
    IstirahatRaporu,
    [Description("Diyaliz Raporu")]
    DiyalizRaporu,
    [Description("Durum Bildirir Raporu")]
    DurumBildirirRaporu,
    [Description("İlaç Raporu")]
    IlacRaporu,
    [Description("Eswl Raporu")]
    EswlRaporu,
    [Description("Malzeme Raporu")]
    MalzemeRaporu,
    [Description("Eeg")]
    Eeg,
    [Description("Hiperbarik Oksijen Tedavisi")]
    HiperbarikOksijenTedavisi,
    [Description("Eswt Raporu")]
    EswtRaporu,
    [Description("Tüp Bebek Raporu")]
    TupBebekRaporu,
    [Description("Ftr Raporu")]
    FtrRaporu,
    [Description("İş Göremezlik Raporu")]
    IsGormezlikRaporu,
    [Description("Sağlik Kurulu")]
    SaglikKurulu,
    [Description("Günlük İşBaşı Raporu")]
    GunlukIsbasiRaporu,
    [Description("Sürücü Belgesi")]
    SurucuBelgesi,
    [Description("Tıbbi Tanılı Rapor")]
    TibbiTaniliRapor,
    [Description("TRSM İçin Rapor")]
    TrsmIcinRapor,
    [Description("Gözlük Raporu")]
    GozlukRaporu,
    [Description("Tübligasyon Raporu")]
    TubligasyonRaporu,
    [Description("Silah Ruhsati Raporu")]
    SilahRuhsatiRaporu,
    [Description("Kaplıca Raporu")]
    KaplicaRaporu
}
