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



    internal bool OrderAyrintiKopyala<TOrder, TGiris, TCevap>(ref TCevap cevap, TGiris giris, TOrder order,
        OrderNakilBilgisi orderNakilBilgisi, int receteId)
        where TOrder : BaseorderDto
        where TGiris : OrderDuplicateEntry
        where TCevap : OrderBaseResponseDto, new()
        => throw NotWritten(nameof(OrderAyrintiKopyala));

    internal InpatientBaseResponse ReceteAyrintiyaGoreImhaIslemiYap(int orderUygulamaAyrintiSirano)
        => throw NotWritten(nameof(ReceteAyrintiyaGoreImhaIslemiYap));
}
