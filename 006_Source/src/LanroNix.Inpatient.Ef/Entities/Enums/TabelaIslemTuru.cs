/*
 * Operation kinds numbered 1 to 14, each with a Description label. A second set of names reuses
 * twelve of those numbers, so both names in a pair are the same value and carry the same label.
 */
using System.ComponentModel;

namespace LanroNix.Inpatient.Ef.Entities.Enums;

// TABELA_ISLEMLER.ISLEM_TURU. İki isim kuşağı aynı kayıtları okur: InpatientUtil.TabelaIslemTuruString eski isimlerle,
// TransactionsListDto yeni isimlerle aynı seçenek listelerine aynı sırayla bakar; eski isim yeninin eşidir.
public enum TabelaIslemTuru
{
    /// <summary>
    /// This block fixes the stored numbers. 0 is no member, so default(TabelaIslemTuru) has no
    /// name, and Rejim (2) and IdrarTakip (4) have no second name.
    /// </summary>
    [Description("Antibiyotik Tedavisi")] AntibiyotikTedavisi = 1,
    [Description("Rejim")] Rejim = 2,
    [Description("Aktivite")] Aktivite = 3,
    [Description("İdrar Takip")] IdrarTakip = 4,
    [Description("Mayi İlaçları")] MayiIlaclari = 5,
    [Description("Mobilizasyonla İlgili İşlemler")] MobilizasyonlaIlgiliIslemler = 6,
    [Description("Mide Sondası")] MideSondasi = 7,
    [Description("Oksijen Tedavisi")] OksijenTedavisi = 8,
    [Description("Sırt Pozisyonu")] SirtPozisyonu = 9,
    [Description("Tansiyon Problemleri")] Tansiyonproblemleri = 10,
    [Description("Uzuv Gözlemleri")] Uzuvgozlemleri = 11,
    [Description("Kan Şekeri Takibi")] KanSekeriTakibi = 12,
    [Description("Yatakta Monitorizasyon")] YataktaMonitorizasyon = 13,
    [Description("Kan Transfüzyon Süreci")] KanTransfuzyonSureci = 14,

    /// <summary>
    /// Each alias equals its first-block member, so comparisons and casts cannot tell them apart,
    /// and ToString of a shared value may give either name. The repeated Description keeps the
    /// label the same whichever name is found.
    /// </summary>
    [Description("Antibiyotik Tedavisi")] Ant = AntibiyotikTedavisi,
    [Description("Aktivite")] Act = Aktivite,
    [Description("Mayi İlaçları")] Mayi = MayiIlaclari,
    [Description("Mobilizasyonla İlgili İşlemler")] Mobilizasyon = MobilizasyonlaIlgiliIslemler,
    [Description("Mide Sondası")] Diren = MideSondasi,
    [Description("Oksijen Tedavisi")] Ng = OksijenTedavisi,
    [Description("Sırt Pozisyonu")] GogusTupu = SirtPozisyonu,
    [Description("Tansiyon Problemleri")] Cvp = Tansiyonproblemleri,
    [Description("Uzuv Gözlemleri")] Ekstremite = Uzuvgozlemleri,
    [Description("Kan Şekeri Takibi")] KanSekeri = KanSekeriTakibi,
    [Description("Yatakta Monitorizasyon")] Monitorizasyon = YataktaMonitorizasyon,
    [Description("Kan Transfüzyon Süreci")] Kan = KanTransfuzyonSureci
}
