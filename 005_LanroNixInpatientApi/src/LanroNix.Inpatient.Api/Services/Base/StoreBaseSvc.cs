/*
 * Answers stock queries for three things: the pharmacy depots of the user's institution, what
 * remains of drugs a patient brought from outside, and the service stock. Service stock can be
 * listed per stock-tracking item without amounts, per entry row with its remaining amount and
 * expiry, or per item with totals. The constructor keeps the injected services and sets a database
 * session from the current user. The three service-stock lists share StokTakipSorgu as the item
 * filter and map rows through Dto. The two lists that carry amounts share GirisSatirlari, which
 * loads entry rows with their exits summed and works out what is left in memory.
 */
using LanroNix.AspNetCore.Hbys.Services.Contracts;
using LanroNix.Inpatient.Api.Constants;
using LanroNix.Inpatient.Api.Model.Dto.Stock;
using LanroNix.Inpatient.Api.Services.Contracts;
using LanroNix.Inpatient.Ef;
using LanroNix.Inpatient.Ef.Entities.Enums;
using LanroNix.Inpatient.Ef.Entities.Utils;
using Microsoft.EntityFrameworkCore;

namespace LanroNix.Inpatient.Api.Services.Base;

/// <summary>
/// Depo ve servis stoğu sorguları (StoreSvc'nin tabanı).
/// Servis stoğu: SERVIS_STOK_GIRIS_CIKIS içinde "G" (giriş) satırları; bir girişten yapılan çıkışlar
/// GIRIS_DETAY_NO ile o girişi gösterir. Kalan = giriş miktarı - çıkışların toplamı.
/// Girişin ORDER_AYRINTI_NO'su doluysa giriş bir order için rezervedir.
/// </summary>
public abstract class StoreBaseSvc : Disposable
{
    protected readonly ILogger<StoreSvc> _logger;
    protected readonly InpatientContext _context;
    protected readonly ICurrentUserSvc _currentUser;
    protected readonly IPConstantsSvc _pConstantsSvc;

    protected StoreBaseSvc(ILogger<StoreSvc> logger, InpatientContext context,
        ICurrentUserSvc currentUser, IPConstantsSvc pConstantsSvc)
    {
        _logger = logger;
        _context = context;
        _currentUser = currentUser;
        _pConstantsSvc = pConstantsSvc;
        // Runs in the constructor with the user's session id, module code, user name and
        // institution, so it comes before any method of this class can query the context.
        _context.PostgreDbSetSession(_currentUser.Sid, inpatientConstants.ModuleCode, _currentUser.Username,
            _currentUser.InstutionId);
    }

    /// <summary>
    /// Kullanıcının istem yapabileceği depolar: kullanıcının kurumuna ait eczane depoları.
    /// </summary>
    internal List<int> IstenebilecekDepolar()
    {
        // Returns ids only; an empty list means no depot is tied to the user's institution.
        return _context.EczDepolar
            .Where(d => d.SabitKurumId == _currentUser.InstutionId)
            .Select(d => d.Id)
            .ToList();
    }

    /// <summary>
    /// Hastanın dışarıdan getirdiği (DIŞARDAN depolarına girilen) üründen kalan miktar.
    /// </summary>
    internal float DisardanIlacKontrol(int visitId, int drugId)
    {
        var onkayit = _context.Onkayit.Where(o => o.Id == visitId)
            .Select(o => new { o.KimlikId, o.ProtokolNo }).FirstOrDefault();
        // An unknown visit gives 0 instead of an error, the same value as a visit with nothing
        // brought in.
        if (onkayit == null)
            return 0;

        // Matches entries in depots whose operation type is the outside marker, by the visit's
        // identity, protocol number and product id; each entry carries the sum of pharmacy exits
        // that point back to it.
        var girisler = from gg in _context.EczUrunGirisGenel
                       join d in _context.EczDepolar on gg.DepoNo equals d.Id
                       join g in _context.EczUrunGiris on gg.Id equals g.GenelNo
                       where d.DepoIslemTuru == "DIŞARDAN"
                             && gg.KimlikNo == onkayit.KimlikId
                             && gg.ProtokolNo == onkayit.ProtokolNo
                             && g.UrunKodu == drugId
                       select new
                       {
                           g.GirisMiktari,
                           Cikan = _context.EczUrunCikis.Where(c => c.GirisDetayNo == g.Id).Sum(c => c.Miktar)
                       };

        // The query runs first and the sum is taken in memory, with a missing entry amount or exit
        // sum read as 0: entries of 10 and 5 with exits of 4 and none give 6 + 5 = 11.
        return girisler.ToList().Sum(x => (x.GirisMiktari ?? 0) - (x.Cikan ?? 0));
    }

    /// <summary>
    /// Servis stoğunda tanımlı ürünler, miktar hesaplanmadan.
    /// </summary>
    internal async Task<List<StockListDto>> ServisStokListesi_StoksuzListe(decimal stokKodu, decimal stokAltKodu,
        string urunGrubu, StokHareketTurleri hareketTuru)
    {
        // Yields one row per filtered stock-tracking item that has a product record; stock,
        // service and tender names come through left joins, so a missing one leaves a null name
        // and the row stays.
        var satirlar = await (from st in StokTakipSorgu(stokKodu, stokAltKodu, urunGrubu)
                              join u in _context.EczUrunKayit on st.IlacKodu equals u.Id
                              join ss in _context.ServisStok on st.StokAltKodu equals ss.Id into ssj
                              from ss in ssj.DefaultIfEmpty()
                              join sa in _context.ServisAlt on ss.StokAdi equals sa.Id into saj
                              from sa in saj.DefaultIfEmpty()
                              join ih in _context.EczIhaleUrunTanimlari on u.IhaleUrunTanimSirano equals ih.Id into ihj
                              from ih in ihj.DefaultIfEmpty()
                              select new StokSatiri
                              {
                                  St = st,
                                  Urun = u,
                                  StokAdi = ss.AltStokAdi,
                                  ServisAdi = sa.ServisAdi,
                                  IhaleAdi = ih.UrunIhaleAdi
                              }).ToListAsync();

        // Id is the stock-tracking id and the quantity is null, which sets this list apart from
        // the two that carry amounts.
        return satirlar.Select(s => Dto(s, s.St.Id, null)).ToList();
    }

    /// <summary>
    /// Servis stoğu, giriş (miat) bazında: her giriş satırı kendi kalanı ve son kullanma tarihiyle.
    /// </summary>
    internal async Task<List<StockListDto>> ServisStokListesi_MiatliSorgu(decimal stokKodu, decimal stokAltKodu,
        string urunGrubu, StokHareketTurleri hareketTuru, bool stoktaOlmayanGizle, bool rezerveOlmayanlar,
        bool rezerveOlanlar)
    {
        var girisler = await GirisSatirlari(stokKodu, stokAltKodu, urunGrubu, rezerveOlmayanlar, rezerveOlanlar);
        // Empty entries are dropped one by one here, before mapping, so an item vanishes only once
        // every one of its entries is empty.
        if (stoktaOlmayanGizle)
            girisler = girisler.Where(g => g.Kalan > 0).ToList();

        return girisler.Select(g =>
        {
            // Id, EntryDatailNo and SsggId all carry the entry row id, so an item appears once per
            // entry.
            var dto = Dto(g, g.Giris.Id, g.Kalan);
            dto.Expiry = g.Giris.SonKullanmaTarihi;
            dto.EntryDatailNo = g.Giris.Id;
            dto.SsggId = g.Giris.Id;
            dto.IsReserved = g.Giris.OrderAyrintiNo != null ? 1 : 0;
            return dto;
        }).ToList();
    }

    /// <summary>
    /// Servis stoğu, ürün bazında toplam: bir ürünün girişlerinden kalanların toplamı ve en yakın miadı.
    /// </summary>
    internal async Task<List<StockListDto>> ServisStokListesi_ToplamSorgu(decimal stokKodu, decimal stokAltKodu,
        string urunGrubu, StokHareketTurleri hareketTuru, bool stoktaOlmayanGizle, bool rezerveOlmayanlar,
        bool rezerveOlanlar)
    {
        var girisler = await GirisSatirlari(stokKodu, stokAltKodu, urunGrubu, rezerveOlmayanlar, rezerveOlanlar);

        // Rows are grouped by stock-tracking id; product and item fields come from the first row,
        // and they are the same across the group because they join on that id.
        var result = girisler.GroupBy(g => g.St.Id).Select(grp =>
        {
            var ilk = grp.First();
            // The total adds every entry's remaining amount, including empty ones: entries with 3
            // and 0 left give 3.
            var kalan = grp.Sum(g => g.Kalan);
            var dto = Dto(ilk, ilk.St.Id, kalan);
            // Only entries that still have stock count, so an empty entry with an earlier date
            // does not pull the expiry forward.
            dto.Expiry = grp.Where(g => g.Kalan > 0).Min(g => g.Giris.SonKullanmaTarihi);
            // An item counts as reserved only when a reserved entry still has something left.
            dto.IsReserved = grp.Any(g => g.Kalan > 0 && g.Giris.OrderAyrintiNo != null) ? 1 : 0;
            return dto;
        }).ToList();

        // Unlike the per-entry list, empty stock is hidden by the item total after grouping.
        if (stoktaOlmayanGizle)
            result = result.Where(r => r.StockQuantity > 0).ToList();
        return result;
    }

    private IQueryable<Ef.Entities.StokTakip> StokTakipSorgu(decimal stokKodu, decimal stokAltKodu, string urunGrubu)
    {
        // Items with no fixed institution are kept alongside those of the user's institution.
        var sorgu = _context.StokTakip.Where(st => st.SabitKurumId == null || st.SabitKurumId == _currentUser.InstutionId);
        // A code of 0 or below means no filter; the decimal is truncated to int for the
        // comparison.
        if (stokKodu > 0)
            sorgu = sorgu.Where(st => st.StokKodu == (int)stokKodu);
        if (stokAltKodu > 0)
            sorgu = sorgu.Where(st => st.StokAltKodu == (int)stokAltKodu);
        if (!string.IsNullOrWhiteSpace(urunGrubu))
            sorgu = sorgu.Where(st => _context.EczUrunKayit.Any(u => u.Id == st.IlacKodu && u.GrupKodu == urunGrubu));
        return sorgu;
    }

    private async Task<List<StokSatiri>> GirisSatirlari(decimal stokKodu, decimal stokAltKodu, string urunGrubu,
        bool rezerveOlmayanlar, bool rezerveOlanlar)
    {
        // Only entry rows ("G") are loaded; exits are reached only through the per-entry sum
        // below.
        var girisSorgu = _context.ServisStokGirisCikis.Where(g => g.DevirGirisCikis == "G");
        // Unreserved alone keeps entries without an order line, and reserved alone keeps entries
        // with one; both flags set or both clear apply no filter.
        if (rezerveOlmayanlar && !rezerveOlanlar)
            girisSorgu = girisSorgu.Where(g => g.OrderAyrintiNo == null);
        else if (rezerveOlanlar && !rezerveOlmayanlar)
            girisSorgu = girisSorgu.Where(g => g.OrderAyrintiNo != null);

        // The entry rows drive an inner join here, so an item with no entries yields no row,
        // unlike the list without amounts.
        var satirlar = await (from g in girisSorgu
                              join st in StokTakipSorgu(stokKodu, stokAltKodu, urunGrubu) on g.StokTakipId equals st.Id
                              join u in _context.EczUrunKayit on st.IlacKodu equals u.Id
                              join ss in _context.ServisStok on st.StokAltKodu equals ss.Id into ssj
                              from ss in ssj.DefaultIfEmpty()
                              join sa in _context.ServisAlt on ss.StokAdi equals sa.Id into saj
                              from sa in saj.DefaultIfEmpty()
                              join ih in _context.EczIhaleUrunTanimlari on u.IhaleUrunTanimSirano equals ih.Id into ihj
                              from ih in ihj.DefaultIfEmpty()
                              select new StokSatiri
                              {
                                  Giris = g,
                                  St = st,
                                  Urun = u,
                                  StokAdi = ss.AltStokAdi,
                                  ServisAdi = sa.ServisAdi,
                                  IhaleAdi = ih.UrunIhaleAdi,
                                  Cikan = _context.ServisStokGirisCikis.Where(c => c.GirisDetayNo == g.Id).Sum(c => c.Miktar)
                              }).ToListAsync();

        // Remaining is the entry amount minus its summed exits, with nulls read as 0: an entry of
        // 20 with exits of 5 and 3 leaves 12.
        satirlar.ForEach(s => s.Kalan = (s.Giris.Miktar ?? 0) - (s.Cikan ?? 0));
        return satirlar;
    }

    /// <summary>
    /// Id and quantity are passed in because each list chooses them differently; every other field
    /// comes from the product or the stock-tracking row.
    /// </summary>
    private static StockListDto Dto(StokSatiri s, decimal id, float? miktar) => new()
    {
        Id = id,
        ProductId = s.Urun.Id,
        ProductCode = s.Urun.UrunKodu,
        ProductName = s.Urun.UrunAdi,
        Unit = s.Urun.Birimi,
        EquivalentProductGroup = s.Urun.EsdegerUrunGrubu,
        ProductAlerts = s.Urun.UrunUyarilari,
        UnitPcs = (decimal?)s.Urun.BirimAdeti,
        MinQuantity = s.St.MinMiktar,
        MaxQuantity = s.St.MaxMiktar,
        CriticalMount = s.St.KritikMiktar,
        IncomeCode = s.Urun.GelirKodu,
        Opiate = s.Urun.Uyusturucu,
        BarcodeNo = s.Urun.BarkodNo,
        StockName = s.StokAdi,
        ServiceName = s.ServisAdi,
        WasteStorageIsDiscarded = s.Urun.AtikDepoyaAtilabilir,
        ActiveIngredient = s.Urun.EtkenMadde,
        ProductTenderName = s.IhaleAdi,
        StockQuantity = miktar,
        SutCode = s.Urun.SutKodu,
        HighRiskDrug = s.Urun.YuksekRiskliIlac,
        TenderImiraDescriptionId = s.Urun.IhaleUrunTanimSirano,
        SalePrice = s.Urun.SatisFiyati,
        MaterialRegistrationId = s.Urun.TibbiMalzemeKayitId,
        DisposableQuantity = s.Urun.TekSeferlikMiktar,
        StockSubcCode = s.St.StokAltKodu,
        StockCode = s.St.StokKodu,
        NotapplyPatient = s.Urun.HastayaDusmesin,
        StockTrackingId = s.St.Id,
        PersonalProtectiveEquipment = s.Urun.KisiselKoruyucuEkipman
    };

    /// <summary>
    /// Holds one joined row while a list is built; Giris stays null in the list without amounts,
    /// and Kalan is filled in memory after loading.
    /// </summary>
    private sealed class StokSatiri
    {
        public Ef.Entities.ServisStokGirisCikis Giris { get; set; }
        public Ef.Entities.StokTakip St { get; set; }
        public Ef.Entities.EczUrunKayit Urun { get; set; }
        public string StokAdi { get; set; }
        public string ServisAdi { get; set; }
        public string IhaleAdi { get; set; }
        public float? Cikan { get; set; }
        public float Kalan { get; set; }
    }
}
