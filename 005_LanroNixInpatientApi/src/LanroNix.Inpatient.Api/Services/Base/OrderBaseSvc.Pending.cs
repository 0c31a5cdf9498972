// Helpers that the order code calls and that are written nowhere (shared/notes/inpatient.md, section 2). They belong to
// the issue "Inpatient orders: every OrderController action works". Their signatures are taken from the calls; until
// that issue writes their bodies, each throws, so that the program builds and its other jobs run.
using LanroNix.Inpatient.Api.Model.Dto;
using LanroNix.Inpatient.Api.Model.Dto.Base;
using LanroNix.Inpatient.Api.Model.Dto.Entry;
using LanroNix.Inpatient.Api.Model.Dto.Question;
using LanroNix.Inpatient.Api.Model.Dto.Response.Base;
using LanroNix.Inpatient.Ef.Entities.Enums;
using LanroNix.Inpatient.Ef.Entities.Utils;

namespace LanroNix.Inpatient.Api.Services.Base;

public abstract partial class OrderBaseSvc : Disposable
{
    private static NotImplementedException NotWritten(string name) => new($"{name}: not written yet");

    internal decimal GirisSiraNo(decimal stokTakipSirano, decimal receteAyrintiSirano, decimal orderUygulamaSiraNo, DateTime miat)
        => throw NotWritten(nameof(GirisSiraNo));

    internal bool IslenmemisOrderVarmi<TCevap>(ref TCevap cevap, decimal onkayitSirano, DateTime kayitTarihi)
        where TCevap : OrderBaseResponseDto, new()
        => throw NotWritten(nameof(IslenmemisOrderVarmi));

    internal bool KayitliOrderVarmi<TCevap>(ref TCevap cevap, decimal onkayitSirano, DateTime kayitTarihi)
        where TCevap : OrderBaseResponseDto, new()
        => throw NotWritten(nameof(KayitliOrderVarmi));

    internal bool ServiseGoreUygulanmamisOrderVarmi<TCevap>(ref TCevap cevap, decimal servisAltSirano)
        where TCevap : OrderBaseResponseDto, new()
        => throw NotWritten(nameof(ServiseGoreUygulanmamisOrderVarmi));

    internal OrderBaseResponseDto OrderHareketKaydet(OrderApplicationMovementDto giris)
        => throw NotWritten(nameof(OrderHareketKaydet));

    internal AntibiyotikTedaviTuruCevap AntibiyotikTedaviKontroluYap(decimal protokolNo, int receteAyrintiId, decimal urunId,
        bool profilaksiUygulanabilir, AntibiyotikTedaviOnayTuru onayTuru, AntibiyotikTedaviTuru? tedaviTuru)
        => throw NotWritten(nameof(AntibiyotikTedaviKontroluYap));

    internal DtoKarekodOtomatikDoldur KarekodOtomatikDoldur(string barkodNo, int miktar)
        => throw NotWritten(nameof(KarekodOtomatikDoldur));

    internal void YuklenenAlisFiyatiniSetEt(decimal urunCikisNo, decimal yuklenenSirano, decimal alisFiyati)
        => throw NotWritten(nameof(YuklenenAlisFiyatiniSetEt));

    internal List<StokBilgisi> IstemliOrderOnayIcinGirisler(int receteAyrintiSirano, int orderUygulamaAyrintiSirano)
        => throw NotWritten(nameof(IstemliOrderOnayIcinGirisler));

    internal List<StokBilgisi> IstemsizOrderOnayIcinGirisler(decimal stokKodu, int urunSirano)
        => throw NotWritten(nameof(IstemsizOrderOnayIcinGirisler));

    internal List<StokBilgisi> HastayaDirekCikislarIcinGirisler(int stokTakipSirano, DateTime? miat)
        => throw NotWritten(nameof(HastayaDirekCikislarIcinGirisler));

    internal List<StokBilgisi> TuketimCikislariIcinGirisler(int stokTakipSirano, DateTime miat)
        => throw NotWritten(nameof(TuketimCikislariIcinGirisler));

    internal float DepoUrunStok(decimal servisStokSiraNo, decimal urunId)
        => throw NotWritten(nameof(DepoUrunStok));

    internal IEnumerable<EtkenMaddeUrunListesiDto> EtkenMaddeListesi(decimal urunId, decimal servisStokSiraNo)
        => throw NotWritten(nameof(EtkenMaddeListesi));

    internal bool AuthSuccess()
        => throw NotWritten(nameof(AuthSuccess));

    internal bool GbSuccess(out decimal gbDeger)
        => throw NotWritten(nameof(GbSuccess));

    internal bool OrderAyrintiKopyala<TOrder, TGiris, TCevap>(ref TCevap cevap, TGiris giris, TOrder order,
        OrderNakilBilgisi orderNakilBilgisi, int receteId)
        where TOrder : BaseorderDto
        where TGiris : OrderDuplicateEntry
        where TCevap : OrderBaseResponseDto, new()
        => throw NotWritten(nameof(OrderAyrintiKopyala));

    internal int ReceteOtoKayit(int onkayitSirano)
        => throw NotWritten(nameof(ReceteOtoKayit));

    internal OrderUygulamaBilgisi OrderUygulamaBilgisiGetir(int orderUygulamaAyrintiSirano)
        => throw NotWritten(nameof(OrderUygulamaBilgisiGetir));

    internal bool OrderUygulanabilirMi(ref OrderApplyResultDto cevap, OrderUygulamaBilgisi uygulamaBilgisi)
        => throw NotWritten(nameof(OrderUygulanabilirMi));

    internal bool GecUygulamaNotuKontroluTamam(ref OrderApplyResultDto cevap, OrderUygulamaBilgisi uygulamaBilgisi, DelayNote gecUygulamaNotu)
        => throw NotWritten(nameof(GecUygulamaNotuKontroluTamam));

    internal bool PandemiIlacStoktanUygulamaEczaciOnayKontrolu(ref OrderApplyResultDto cevap, int receteAyrintiSirano, string urunAdi)
        => throw NotWritten(nameof(PandemiIlacStoktanUygulamaEczaciOnayKontrolu));

    internal InpatientBaseResponse ReceteAyrintiyaGoreImhaIslemiYap(int orderUygulamaAyrintiSirano)
        => throw NotWritten(nameof(ReceteAyrintiyaGoreImhaIslemiYap));
}
