/*
 * Merges a user's own permission settings with those of each group the user belongs to, and caches
 * most answers in memory for 120 seconds. The aggregate methods load the user's membership ids
 * through KullaniciUyeliklerAsync, fetch each record from IUserAuthCoreSvc and fold its flags,
 * enum sets and lists into one DTO. The generic Yetki* methods read a single column, from
 * KULLANICILAR or a named table, first for the user and then, unless the mode is HicBirsine, for
 * the user's groups, and pass both to IUserAuthCoreSvc to combine. Table and column names go
 * through SafeIdentifier before they are placed in SQL text, while the user id travels as a bound
 * parameter. Overloads without a user id use ICurrentUserSvc.UserId.
 */
using LanroNix.AspNetCore.Hbys.Services.Contracts;
using LanroNix.EntityFrameworkCore.Extensions;
using LanroNix.Hbys.UserAuth.Dto;
using LanroNix.Hbys.UserAuth.Enums;
using LanroNix.Hbys.UserAuth.Ef;
using LanroNix.Hbys.UserAuth.Ef.Entities;
using LanroNix.Hbys.UserAuth.Extensions;
using LanroNix.Hbys.UserAuth.Services.Contracts;
using LanroNix.Model.Dto;
using LanroNix.Utils.Types;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.Logging;
using System.Text.RegularExpressions;

namespace LanroNix.Hbys.UserAuth.Services;

/// <summary>
/// The class keeps no per-call state of its own. Anything reused between calls lives in the
/// injected IMemoryCache, under string keys built from CRootKey, the method name and the user id,
/// so two calls for the same user within the timeout share one result.
/// </summary>
internal class UserAuthSvc : IUserAuthSvc
{
    /// <summary>
    /// Lifetime in seconds of every cache entry written here. It is applied as an absolute expiry
    /// from DateTime.Now, so an entry set at 10:00:00 expires at 10:02:00 whether or not it was
    /// read in between. A permission change in the database can therefore take up to this long to
    /// show.
    /// </summary>
    private const int CCacheTimeout = 120;
    /// <summary>
    /// Prefix for every cache key of this class, which keeps its entries apart from other entries
    /// in the same memory cache.
    /// </summary>
    private const string CRootKey = "UserAuthSvc";

    private readonly UserAuthContext _context;
    private readonly ICurrentUserSvc _currentUser;
    private readonly IMemoryCache _cache;
    private readonly IProgramConstantsSvc _pcSvc;
    private readonly ILogger<UserAuthSvc> _logger;
    /// <summary>
    /// Supplies the per-record permission data and the rules that merge a user's own value with the
    /// group values. This class only gathers the inputs and caches the outputs.
    /// </summary>
    private readonly IUserAuthCoreSvc _authCore;
    /// <summary>
    /// Only stores the dependencies; no query runs until a method is called.
    /// </summary>
    public UserAuthSvc(UserAuthContext context, 
                       ICurrentUserSvc currentUser, 
                       IMemoryCache cache,
                       IProgramConstantsSvc pcSvc, 
                       IUserAuthCoreSvc authCore,
                       ILogger<UserAuthSvc> logger)
    {
        _context = context;
        _currentUser = currentUser;
        _cache = cache;
        _pcSvc = pcSvc;
        _logger = logger;
        _authCore = authCore;
    }

    #region [TABLE]: KULLANICILAR, KULLANICI_YETKI_TANIMLARI (KULLANICI_UYELIK)

    #region Kullanici Yetki Almak

    /// <summary>
    /// Builds one merged view over the user's membership records. Each boolean becomes true if any
    /// record grants it, each enum set becomes the union over records, store codes are collected,
    /// and the module count keeps the smallest value found.
    /// </summary>
    public async Task<KullaniciYetkiDto> GetKullaniciYetkiAsync(int? userId = null)
    {
        #region [CACHE read]
        // When userId is null the current user's id goes into the key, so a call with null and a
        // call passing the current id explicitly hit the same cache entry.
        string key = $"{CRootKey}_{nameof(GetKullaniciYetkiAsync)}_{userId ?? _currentUser.UserId}";
        if (_cache.TryGetValue(key, out KullaniciYetkiDto? value))
        {
            _logger.LogInformation($"{key} read from cache.");
            return value;
        }
        #endregion

        KullaniciYetkiDto result = new KullaniciYetkiDto();
        // The raw userId, null included, is passed on. An unknown user yields no membership ids,
        // so the loop never runs and every field keeps its default.
        IntListDto uyeler = await KullaniciUyeliklerAsync(userId);

        foreach (int id in uyeler.Liste)
        {
            KullaniciUyelikYetkiDto? lUyeKullanici = await _authCore.KullaniciYetkiDtoGetirAsync(id);

            // A membership id with no record is skipped; the merge continues with the next id.
            if (lUyeKullanici is null) continue;

            // The "if false, assign" pattern used for this and every later flag makes each flag an
            // OR over records. Once one record sets it true, a later record with a false value
            // cannot reset it, so the order of memberships does not change the outcome.
            if (result.IsYonetici is false) result.IsYonetici = lUyeKullanici.YonetimModulu.IsBool();
            // The code is trimmed before the blank check, so a code made only of spaces is skipped
            // just like null.
            if (lUyeKullanici.StokDepono is not null && !string.IsNullOrWhiteSpace(lUyeKullanici.StokDepono.Trim()))
                result.DepoYetkileri.AddSingle(lUyeKullanici.StokDepono);

            if (result.IsTop10Ekleyebilsin is false) result.IsTop10Ekleyebilsin = lUyeKullanici.TopEkle.IsBool();
            if (result.IsStoktanIlacIsleme is false) result.IsStoktanIlacIsleme = lUyeKullanici.StoktanIlacIsleme.IsBool();
            if (result.IsHastaFotoDegistirebilsin is false) result.IsHastaFotoDegistirebilsin = lUyeKullanici.Hastafotodegistirebilsin.IsBool();
            if (result.IsKisitliKullanici is false) result.IsKisitliKullanici = lUyeKullanici.KisitliKullanici.IsBool();

            // Each of these sets grows with every record. If one record grants two result-viewing
            // values and another grants a third, all three end up in SonucGorme.
            result.SonucGorme.AddList(UserAuthUtils.GetEnumSet<SonucGormeYetki>(lUyeKullanici.Labrontsonucugorme, false));
            result.DosyaAcmaTur.AddList(UserAuthUtils.GetEnumSet<YeniDosyaKaydiAcmaTurYetki>(lUyeKullanici.Yenidosyakaydiacmaturyetki, false));
            result.HizmetInceleme.AddList(UserAuthUtils.GetEnumSet<HizmetIncelemeYetki>(lUyeKullanici.Dosyahizmetincelemeyetki, false));
            result.DosyaAcma.AddList(UserAuthUtils.GetEnumSet<YeniDosyaKaydiAcmaYetki>(lUyeKullanici.Yenidosyakaydiacmayetki, false));
            result.ServisStokIslemleri.AddList(UserAuthUtils.GetEnumSet<StokIslemYetki>(lUyeKullanici.Stokislemleriyetki, false));
            result.LbysMenuYetkiTurleri.AddList(UserAuthUtils.GetEnumSet<LbysMenuYetkiTurleri>(lUyeKullanici.LabYetkiler, false));
            result.CalismaSaatKontrolu.AddList(UserAuthUtils.GetEnumSet<IslemYetkiTuru>(lUyeKullanici.CalismaSaatiKontrol, false));

            result.AyarYetkiKontrol.AddList(UserAuthUtils.GetEnumSet<PolserAyarYetki>(lUyeKullanici.PolserAyarYetki, false));

            // These two flags are read from the accumulated DosyaAcma set, not from the current
            // record. They must therefore stay after the DosyaAcma line above, or the current
            // record's values would be missed until the next pass.
            if (result.IsPolikliniktenDosyaAcabilir is false) result.IsPolikliniktenDosyaAcabilir = result.DosyaAcma.Contains(YeniDosyaKaydiAcmaYetki.PolikliniktenKayitAcabilsin);
            if (result.IsYetkiliPolikliniklereDosyaAcabilsin is false) result.IsYetkiliPolikliniklereDosyaAcabilsin = result.DosyaAcma.Contains(YeniDosyaKaydiAcmaYetki.YetkiliPolikliniklereDosyaAcabilsin);
            if (result.IsYatisaGonderebilir is false) result.IsYatisaGonderebilir = (lUyeKullanici.YatisAcma.IsBool() || lUyeKullanici.YatisAcma == "");
            if (result.IsMesaiTuruDegistirebilir is false) result.IsMesaiTuruDegistirebilir = lUyeKullanici.MesaiTuruDegistirebilir.IsBool();
            if (result.IsGizliHastalariGorebilir is false) result.IsGizliHastalariGorebilir = lUyeKullanici.GizliHastalariGorebilir.IsBool();
            if (result.IsGizliDosyaGorebilir is false) result.IsGizliDosyaGorebilir = lUyeKullanici.GizliDosyaGorebilir.IsBool();
            if (result.IsTaburcuIptalYapamaz is false) result.IsTaburcuIptalYapamaz = lUyeKullanici.TaburcuIptalYapamaz.IsBool();
            // This flag is the only one that comes from a database query instead of the record: a
            // synchronous Any over ServisYetkileri for the record's id. The query runs once per
            // record until one of them returns true.
            if (result.IsStokYetkisi is false) result.IsStokYetkisi = _context.ServisYetkileri.Any(a => a.KullaniciId == lUyeKullanici.Id);
            if (result.TedaviSurdurBitir is false) result.TedaviSurdurBitir = lUyeKullanici.TedaviSurdurBitir.IsBool();
            if (result.IsHizmetDoktorDegistirebilir is false) result.IsHizmetDoktorDegistirebilir = lUyeKullanici.HizmetDoktorDegistir.IsBool();
            if (result.IsPolDosyasiAcma is false) result.IsPolDosyasiAcma = lUyeKullanici.PolDosyasiAcma.IsBool();

            if (result.IsEngellemeNotuKaldirabilir is false) result.IsEngellemeNotuKaldirabilir = lUyeKullanici.EngellemeNotuKaldirabilir.IsBool();
            if (result.IsPolSerDsPuanGor is false) result.IsPolSerDsPuanGor = lUyeKullanici.PolserDspuanGor.IsBool();
            if (result.IsDosyaicerigiGorebilsin is false) result.IsDosyaicerigiGorebilsin = lUyeKullanici.DosyaicerigiGorebilsin.IsBool();
            if (result.IsDosyaKurumDegistirme is false) result.IsDosyaKurumDegistirme = lUyeKullanici.DosyaKurumDegistirme.IsBool();
            if (result.IsEczanedenIstemYapma is false) result.IsEczanedenIstemYapma = lUyeKullanici.EczanedenIstemYapma.IsBool();

            // Keeps the smallest count across records. For example, counts 5 then 3 give 3. Once a
            // value is set, a later record with null does not replace it, because a comparison
            // with null is false. If the first record has null, the next record's value is taken.
            if (result.ModulAcabilmeAdedi is null || result.ModulAcabilmeAdedi > lUyeKullanici.ModulAcabilmeAdedi)
                result.ModulAcabilmeAdedi = lUyeKullanici.ModulAcabilmeAdedi;
            if (result.PFiyatDegistirme is false)
                result.PFiyatDegistirme = lUyeKullanici.PFiyatDegistirme.IsBool();
            if (result.IsDogumhaneModulu is false)
                result.IsDogumhaneModulu = lUyeKullanici.DogumhaneModulu.IsBool();

            if (result.PDosyaGorme is false) result.PDosyaGorme = lUyeKullanici.PDosyaGorme.IsBool();

            result.LanronixMenuleri.AddList(UserAuthUtils.GetEnumSet<LanronixMenu>(lUyeKullanici.LanronixMenu, false));
        }

        // The pattern "is not > 0" covers null, zero and negative values alike, and all of them
        // become 2. A user with no memberships therefore always reports 2.
        if (result.ModulAcabilmeAdedi is not > 0) result.ModulAcabilmeAdedi = 2;

        // The merged result is cached even when the user had no memberships, so an empty answer is
        // also reused until the timeout.
        _cache.Set(key, result, DateTime.Now.AddSeconds(CCacheTimeout));

        return result;
    }

    /// <summary>
    /// Kullanici_Yetki_Tanimlari tablosunu deger iceren bir liste dondurur.
    /// Kullanicinin grup kodu (gruba bakarak) da tabloda yoksa hicbir deger donmez.
    /// </summary>
    /// <param name="userId"></param>
    /// <returns></returns>
    public async Task<KullaniciYetkiTanimDto> GetKullaniciYetkiTanimAsync(int? userId = null)
    {
        #region [CACHE read]
        // Uses the same key scheme as GetKullaniciYetkiAsync. A null userId and the current user's
        // id share one entry.
        string key = $"{CRootKey}_{nameof(GetKullaniciYetkiTanimAsync)}_{userId ?? _currentUser.UserId}";
        if (_cache.TryGetValue(key, out KullaniciYetkiTanimDto? value))
        {
            _logger.LogInformation($"{key} read from cache.");
            return value;
        }
        #endregion

        KullaniciYetkiTanimDto result = new KullaniciYetkiTanimDto();
        // The definition rows come from the core service for userId as given, null included. Every
        // returned row is merged, so each set below is the union over all rows.
        List<KullaniciYetkiTanim> lKullaniciYetkiTanimlar = await _authCore.KullaniciYetkiTanimlarGetirAsync(userId);

        // A null list returns an empty DTO at once. This early return skips the cache write, so
        // the lookup runs again on the next call.
        if (lKullaniciYetkiTanimlar is null) return result;

        foreach (KullaniciYetkiTanim lYetkiTanim in lKullaniciYetkiTanimlar)
        {
            // Each line unions one row value into the matching result set. Several result sets use
            // the same IslemYetkiTuru enum but are kept separate per operation, so a value granted
            // for one operation does not carry over to another.
            result.OdaYetkileri.AddList(UserAuthUtils.GetEnumSet<OdaYetki>(lYetkiTanim.OdaYetkileri, false));
            result.KimlikIslemleriYetki.AddList(UserAuthUtils.GetEnumSet<KimlikIslemYetki>(lYetkiTanim.KimlikmudahaleYetki, false));
            result.DosyaIslemleriYetki.AddList(UserAuthUtils.GetEnumSet<DosyaIslemYetki>(lYetkiTanim.DosyaMudahaleYetki, false));
            result.RandevuMudahaleYetki.AddList(UserAuthUtils.GetEnumSet<RandevuMudahaleYetki>(lYetkiTanim.RandevuMudahaleYetki, false));
            result.HizmetIslemleriYetki.AddList(UserAuthUtils.GetEnumSet<HizmetIslemYetki>(lYetkiTanim.HizmetMudahaleYetki, false));
            result.KanGrubuYetkisi.AddList(UserAuthUtils.GetEnumSet<IslemYetkiTuru>(lYetkiTanim.KanGrubuYetki, false));
            result.TaniIslemYetki.AddList(UserAuthUtils.GetEnumSet<IslemYetkiTuru>(lYetkiTanim.TaniIslemYetki, false));
            result.DosyaIncelemeYetki.AddList(UserAuthUtils.GetEnumSet<HastaListeGormeYetki>(lYetkiTanim.DosyaGormeYetki, false));
            result.MedulaYetki.AddList(UserAuthUtils.GetEnumSet<KullaniciMedulaIslemYetki>(lYetkiTanim.MedulaYetki, false));

            // All three report sets use HastaRaporTuru, so a report type can be in the viewing set
            // without being in the delete or edit set.
            result.HastaRaporGormeYetki.AddList(UserAuthUtils.GetEnumSet<HastaRaporTuru>(lYetkiTanim.HastaRaporGormeYetki, false));
            result.HastaRaporSilmeYetki.AddList(UserAuthUtils.GetEnumSet<HastaRaporTuru>(lYetkiTanim.HastaRaporSilmeYetki, false));
            result.HastaRaporDuzenlemeYetki.AddList(UserAuthUtils.GetEnumSet<HastaRaporTuru>(lYetkiTanim.HastaRaporDuzenlemmeYetki, false));

            result.EReceteIslemYetki.AddList(UserAuthUtils.GetEnumSet<IslemYetkiTuru>(lYetkiTanim.EreceteYetki, false));
            result.SevkIslemYetki.AddList(UserAuthUtils.GetEnumSet<IslemYetkiTuru>(lYetkiTanim.SevkYetki, false));
            result.OrderIslemYetkisi.AddList(UserAuthUtils.GetEnumSet<IslemYetkiTuru>(lYetkiTanim.OrderYetki, false));
            result.RezervedenDusurmeYetkisi.AddList(UserAuthUtils.GetEnumSet<IslemYetkiTuru>(lYetkiTanim.RezervedenDusurme, false));
            result.MamaOnayi.AddList(UserAuthUtils.GetEnumSet<IslemYetkiTuru>(lYetkiTanim.MamaOnayi, false));
            result.TetkikSonucDenetimliYapma.AddList(UserAuthUtils.GetEnumSet<IslemYetkiTuru>(lYetkiTanim.LabDenetimliYapmaYetki, false));
            result.HsbPlanYetkisi.AddList(UserAuthUtils.GetEnumSet<HsbPlanYetki>(lYetkiTanim.HsbPlanYetki, false));
            result.OrderIslemleriYetki.AddList(UserAuthUtils.GetEnumSet<OrderIslemYetki>(lYetkiTanim.OrderIslemleriYetki, false));
            result.KanGrubuYetkisi.AddList(UserAuthUtils.GetEnumSet<IslemYetkiTuru>(lYetkiTanim.KanGrubuYetki, false));
            result.KonsulteIslemleri.AddList(UserAuthUtils.GetEnumSet<IslemYetkiTuru>(lYetkiTanim.KonsulteIslemYetki, false));
            result.AnamnezYetki.AddList(UserAuthUtils.GetEnumSet<IslemYetkiTuru>(lYetkiTanim.AnamnezYetki, false));
            result.DogumRaporYetki.AddList(UserAuthUtils.GetEnumSet<DogumRaporYetki>(lYetkiTanim.EDogumRaporYetki, false));

            // The only boolean in this method; it is ORed across rows the same way as in
            // GetKullaniciYetkiAsync.
            if (result.IsHastayaUrunIslerkenServisSecebilsin is false) result.IsHastayaUrunIslerkenServisSecebilsin = lYetkiTanim.IlacIslServisSecebilir.IsBool();
        }

        _cache.Set(key, result, DateTime.Now.AddSeconds(CCacheTimeout));

        return result;
    }
    #endregion

    /// <summary>
    /// Verilen kullanicin ait oldugu gruplari, kullanici_uyelik tablolarindan bularak direk serviste yetkisi aktif olanlari dondurur.
    /// </summary>
    /// <param name="userId"></param>
    /// <returns></returns>
    public async Task<ServisYetkiDto> GetServisYetkiAsync(int? userId = null)
    {
        // The id is resolved before the key is built, so the cache key and the user lookup both
        // use the concrete id.
        userId ??= _currentUser.UserId;

        #region [CACHE read]
        string key = $"{CRootKey}_{nameof(GetServisYetkiAsync)}_{userId}";
        if (_cache.TryGetValue(key, out ServisYetkiDto? value))
        {
            _logger.LogInformation($"{key} read from cache.");
            return value;
        }
        #endregion

        ServisYetkiDto result = new ServisYetkiDto();

        //kullanicinin ait oldugu gruplar
        Kullanici? lKullanici = await _context.Kullanicilar.FirstOrDefaultAsync(a => a.Id == userId && a.Turu == (int?)KullaniciTuru.Kullanici);

        if (lKullanici is null) return result;

        // The service list starts with what the core service returns for the user directly; grants
        // from the user's groups are added after it.
        result.YetkiliServisListe = await _authCore.ServisleriGetirAsync(lKullanici.Id);

        IntListDto uyeler = await KullaniciUyeliklerAsync(userId);

        // Each group's entries are split on the Servis flag: true goes to the service lists,
        // anything else to the polyclinic lists. The main lists skip an entry already present,
        // judged by IndexOf and so by ServisDto's equality. The Alt lists keep every entry, so an
        // entry granted by two groups appears there twice.
        foreach (int id in uyeler.Liste)
        {
            List<ServisDto> lYetkili = await _authCore.YetkiliServisAltGetirAsync(id);
            foreach (ServisDto f in lYetkili)
            {
                if (f.Servis.IsBool())
                {
                    if (result.YetkiliServisListe.IndexOf(f) == -1) result.YetkiliServisListe.Add(f);

                    result.YetkiliServisAltListe.Add(f);
                }
                else
                {
                    if (result.YetkiliPoliklinikListe.IndexOf(f) == -1) result.YetkiliPoliklinikListe.Add(f);

                    result.YetkiliPoliklinikAltListe.Add(f);
                }
            }
        }

        // The result is cached only after the loop, so a failure in any group lookup leaves
        // nothing in the cache.
        _cache.Set(key, result, DateTime.Now.AddSeconds(CCacheTimeout));

        return result;
    }

    /// <summary>
    /// KULLANICI_BINA_YETKI table
    /// </summary>
    /// <param name="userId"></param>
    /// <returns></returns>
    public async Task<List<BinaYetkiDto>> GetKullaniciBinaYetkileriAsync(int? userId)
    {
        // Passes straight through with no caching at this level; a null userId is handed on as it
        // is.
        return await _authCore.KullaniciBinaYetkiGetirAsync(userId);
    }

    /// <summary>
    /// ACL - ACCESS CONTROL
    /// Returns the access control list of the user, from the cache when it is there.
    /// </summary>
    /// <returns></returns>
    private async Task<List<AccessControlListDto>> GetAccessControlAsync(int? userId = null)
    {
        // The id is resolved first so that the cache key always holds a concrete user id.
        userId ??= _currentUser.UserId;


        #region [CACHE read]
        string key = $"{CRootKey}_{nameof(GetAccessControlAsync)}_{userId}";
        if (_cache.TryGetValue(key, out List<AccessControlListDto>? value))
        {
            _logger.LogInformation($"{key} read from cache.");
            return value;
        }
        #endregion

        List<AccessControlListDto> result = new();
        IntListDto uyeler = await KullaniciUyeliklerAsync(userId);

        // The entries are fixed here. Their order matters, because CheckAccessControlAsync picks
        // the first entry whose pattern matches.
        result.Add(new AccessControlListDto { Desen="/hasta-process", AccessType = AccessType.Allow });
        result.Add(new AccessControlListDto { Desen="", AccessType = AccessType.Allow });

        // The fixed list is cached per user like the other results.
        _cache.Set(key, result, DateTime.Now.AddSeconds(CCacheTimeout));

        return result;

    }

    /// <summary>
    /// When page based access control is on (WEB_SAYFA_BAZLI_YETKI_DEVREDE), checks the given path against the user's access control list.
    /// Thus,we can implement WEB level User Authentication.
    /// </summary>
    /// <param name="path"></param>
    /// <param name="userId"></param>
    /// <returns>The access type of the matching entry, otherwise Allow.</returns>
    public async Task<AccessType> CheckAccessControlAsync(string path, int? userId = null)
    {
        // A null or empty path is allowed without reading configuration or building the list.
        if (String.IsNullOrEmpty(path)) return AccessType.Allow;

        // The switch is read from program constants on every call. When it is off every path is
        // allowed and the access list is never built.
        bool isAccessControlOn = _pcSvc.GetAsBooleanAsync("WEB_SAYFA_BAZLI_YETKI_DEVREDE").Result;
        if (!isAccessControlOn) return AccessType.Allow;

        // Each pattern is also lower-cased before the exact comparison below, so the exact match
        // ignores case.
        path = path.ToLower();

        List<AccessControlListDto> lAcl = await GetAccessControlAsync(userId);

        // An exact match wins over any pattern. For "/HASTA-PROCESS" the path becomes
        // "/hasta-process", which equals the first fixed entry, and that entry's access type is
        // returned.
        AccessControlListDto? lPage = lAcl.FirstOrDefault(a => a.Desen.ToLower() == path);

        if (lPage is not null)
            return lPage.AccessType;

        // Otherwise each Desen is used as a regular expression against the lower-cased path.
        // Regex.IsMatch is unanchored, so the pattern "/hasta-process" also matches
        // "/hasta-process/12" unless it carries ^ and $.
        lAcl = lAcl.Where(w => Regex.IsMatch(path, w.Desen)).ToList();

        // The first matching entry, in list order, decides. With no match the path is allowed.
        return lAcl.Count > 0 ? lAcl[0].AccessType : AccessType.Allow;
    }

    /// <summary>
    /// userId ile giris yapilan kullanici ve kullaniciya yetkili olan gruplari bulur.
    /// </summary>
    /// <param name="userId"></param>
    /// <returns></returns>
    public async Task<IntListDto> KullaniciUyeliklerAsync(int? userId = null)
    {
        // KullaniciKontrolGetirAsync serves as an existence check. When it returns null, the
        // method returns a fresh IntListDto and never asks for memberships.
        IntListDto lResult = new IntListDto();

        int? lKullanici = await _authCore.KullaniciKontrolGetirAsync(userId);
        if (lKullanici is null) return lResult;

        // The checked value is used only for its null test. Memberships are loaded with the
        // original userId, which may still be null.
        lResult.Liste = await _authCore.KullaniciUyelikleriGetirAsync(userId);

        return lResult;
    }

    /// <summary>
    /// Verilen tablonun verilen alan adindaki degerini alir.
    /// KULLANICILAR (Kullanici_ID), KULLANICI_YETKI_TANIMLARI (Kullanici_Kodu),... genel amacli fonksiyon
    /// </summary>
    /// <param name="tableName"></param>
    /// <param name="fieldName"></param>
    /// <param name="kullaniciFieldName"></param>
    /// <param name="userId"></param>
    /// <returns></returns>
    private async Task<ValueDto<T?>?> AnyTableValueGetirAsync<T>(int userId, string tableName, string fieldName, string kullaniciFieldName)
    {
        // Returns the first row of the list query, or null when no row matches; caching happens
        // inside the list query.
        return (await AnyTableListValueGetirAsync<T>(userId, tableName, fieldName, kullaniciFieldName)).FirstOrDefault();
    }

    private async Task<List<ValueDto<T?>>?> AnyTableListValueGetirAsync<T>(int userId, string tableName, string fieldName, string kullaniciFieldName)
    {
        // The key holds the method name, table, field and user id, so each combination gets its
        // own cached list.
        string key = $"{CRootKey}_{nameof(AnyTableListValueGetirAsync)}_{tableName}_{fieldName}_{userId}";
        // For example, table "kullanicilar", field "yonetim_modulu" and key column "sira_no" give
        // SELECT K."YONETIM_MODULU" AS "Value" FROM "KULLANICILAR" K WHERE K."SIRA_NO" = :SIRA_NO,
        // with userId bound to SIRA_NO. Every query here aliases its column as "Value" to return
        // the same one-column shape.
        return await SqlQueryAsync<ValueDto<T?>>($"SELECT K.{SafeIdentifier(fieldName)} AS \"Value\" FROM {SafeIdentifier(tableName)} K WHERE K.{SafeIdentifier(kullaniciFieldName)} = :SIRA_NO", new[] { "SIRA_NO" }, new object[] { userId }, key);
    }

    /// <summary>
    /// Kullanicinin uye oldugu gruplarin, verilen tablodaki verilen alan degerlerini dondurur.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="userId"></param>
    /// <param name="tableName"></param>
    /// <param name="fieldName"></param>
    /// <param name="kullaniciFieldName"></param>
    /// <returns></returns>
    private async Task<List<ValueDto<T?>>?> AnyTableUyelikValueGetirAsync<T>(int userId, string tableName, string fieldName, string kullaniciFieldName)
    {
        // Uses a different method-name segment from the user-side key, so a user's own values and
        // the group values for the same table and field are cached separately.
        string key = $"{CRootKey}_{nameof(AnyTableUyelikValueGetirAsync)}_{tableName}_{fieldName}_{userId}";
        // The query goes from the user's KULLANICI_UYELIK rows to the group rows in KULLANICILAR
        // with TURU = 1, then to the target table on each group's SIRA_NO. It returns one value
        // per matching group row. The user's own row is not part of this result.
        return await SqlQueryAsync<ValueDto<T?>>("SELECT KYT." + SafeIdentifier(fieldName) + " AS \"Value\" \n" +
                                                    "FROM \"KULLANICI_UYELIK\" UYE \n" +
                                                    "JOIN \"KULLANICILAR\" K ON K.\"SIRA_NO\"=UYE.\"GRUP_KODU\" AND K.\"TURU\"=1 \n" +
                                                    $"JOIN {SafeIdentifier(tableName)} KYT ON KYT.{SafeIdentifier(kullaniciFieldName)} = K.\"SIRA_NO\" \n" +
                                                    "WHERE UYE.\"KULLANICI_KODU\" = :KULLANICI_KODU", new[] { KullaniciYetkiTanimKullaniciField }, new object[] { userId }, key);
    }

    /// <summary>
    /// Reads the user's own value and, unless islem is HicBirsine, the group values, then lets
    /// YetkiGetirIsNull decide. With HicBirsine the group list stays null and the group query never
    /// runs.
    /// </summary>
    public async Task<bool> YetkiAnyTableGetirIsNullAsync<T>(int userId, 
                                                             string tableName, 
                                                             string fieldName, 
                                                             string kullaniciFieldName, 
                                                             KullaniciYetkiIslemIsNull islem)
    {
        ValueDto<T?>? kullaniciValue = await AnyTableValueGetirAsync<T>(userId, tableName, fieldName, kullaniciFieldName);
        
        List<ValueDto<T?>>? kullaniciUyelikValue = null;
        
        if (islem != KullaniciYetkiIslemIsNull.HicBirsine)
            kullaniciUyelikValue = await AnyTableUyelikValueGetirAsync<T>(userId, tableName, fieldName, kullaniciFieldName);
        
        return _authCore.YetkiGetirIsNull(kullaniciValue, kullaniciUyelikValue, islem);
    }

    /// <summary>
    /// Same two-step read for a text column; the user's value and the group values are read as
    /// strings and combined by YetkiGetirTf.
    /// </summary>
    public async Task<bool> YetkiAnyTableGetirTfAsync(int userId, 
                                                      string tableName, 
                                                      string fieldName, 
                                                      string kullaniciFieldName, 
                                                      KullaniciYetkiIslemTf islem)
    {
        ValueDto<string?>? kullaniciValue = await AnyTableValueGetirAsync<string?>(userId, tableName, fieldName, kullaniciFieldName);

        List<ValueDto<string?>>? kullaniciUyelikValue = null;

        if (islem != KullaniciYetkiIslemTf.HicBirsine)
            kullaniciUyelikValue = await AnyTableUyelikValueGetirAsync<string>(userId, tableName, fieldName, kullaniciFieldName);

        return _authCore.YetkiGetirTf(kullaniciValue, kullaniciUyelikValue, islem);
    }

    /// <summary>
    /// Same flow, but YetkiGetirStr returns a string instead of a flag.
    /// </summary>
    public async Task<string?> YetkiAnyTableGetirStrAsync(int userId, 
                                                          string tableName, 
                                                          string fieldName, 
                                                          string kullaniciFieldName, 
                                                          KullaniciYetkiIslemStr islem)
    {
        ValueDto<string?>? kullaniciValue = await AnyTableValueGetirAsync<string?>(userId, tableName, fieldName, kullaniciFieldName);

        List<ValueDto<string?>>? kullaniciUyelikValue = null;

        if (islem != KullaniciYetkiIslemStr.HicBirsine)
            kullaniciUyelikValue = await AnyTableUyelikValueGetirAsync<string>(userId, tableName, fieldName, kullaniciFieldName);

        return _authCore.YetkiGetirStr(kullaniciValue, kullaniciUyelikValue, islem);
    }

    /// <summary>
    /// The column is read as int? so that a database NULL reaches the core service as null; the
    /// core service turns the pair into a plain int.
    /// </summary>
    public async Task<int> YetkiAnyTableGetirIntAsync(int userId, 
                                                      string tableName, 
                                                      string fieldName, 
                                                      string kullaniciFieldName, 
                                                      KullaniciYetkiIslemInt islem)
    {
        ValueDto<int?>? kullaniciValue = await AnyTableValueGetirAsync<int?>(userId, tableName, fieldName, kullaniciFieldName);

        List<ValueDto<int?>>? kullaniciUyelikValue = null;

        if (islem != KullaniciYetkiIslemInt.HicBirsine)
            kullaniciUyelikValue = await AnyTableUyelikValueGetirAsync<int?>(userId, tableName, fieldName, kullaniciFieldName);

        return _authCore.YetkiGetirInt(kullaniciValue, kullaniciUyelikValue, islem);
    }

    /// <summary>
    /// The column is read as long?, and YetkiGetirEnumSet turns the numbers into an
    /// EnumSet&lt;T&gt;, with T limited to structs implementing IConvertible.
    /// </summary>
    public async Task<EnumSet<T>> YetkiAnyTableGetirEnumSetAsync<T>(int userId, 
                                                                    string tableName, 
                                                                    string fieldName, 
                                                                    string kullaniciFieldName, 
                                                                    KullaniciYetkiIslemEnumSet islem) where T : struct,
                                                                                                            IConvertible
    {
        ValueDto<long?>? kullaniciValue = await AnyTableValueGetirAsync<long?>(userId, tableName, fieldName, kullaniciFieldName);

        List<ValueDto<long?>>? kullaniciUyelikValue = null;

        if (islem != KullaniciYetkiIslemEnumSet.HicBirsine)
            kullaniciUyelikValue = await AnyTableUyelikValueGetirAsync<long?>(userId, tableName, fieldName, kullaniciFieldName);

        return _authCore.YetkiGetirEnumSet<T>(kullaniciValue, kullaniciUyelikValue, islem);
    }

    public async Task<List<T>?> YetkiAnyTableGetirListAsync<T>(int userId,
                                                              string tableName, 
                                                              string fieldName,
                                                              string kullaniciFieldName ,
                                                              KullaniciYetkiIslemList islem )
    {
        // Unlike the other variants, the user side here is the full row list rather than its first
        // row, so a table with several rows per user hands every value to YetkiGetirList.
        List<ValueDto<T?>>? kullaniciValue = await AnyTableListValueGetirAsync<T>(userId, tableName, fieldName, kullaniciFieldName);

        List<ValueDto<T?>>? kullaniciUyelikValue = null;

        if (islem != KullaniciYetkiIslemList.HicBirsine)
            kullaniciUyelikValue = await AnyTableUyelikValueGetirAsync<T>(userId, tableName, fieldName, kullaniciFieldName);

        return _authCore.YetkiGetirList<T>(kullaniciValue, kullaniciUyelikValue, islem);

    }

    /// <summary>
    /// This overload and the five after it substitute _currentUser.UserId and delegate; they add no
    /// logic of their own.
    /// </summary>
    public async Task<bool> YetkiAnyTableGetirIsNullAsync<T>(string tableName, 
                                                             string fieldName, 
                                                             string kullaniciFieldName, 
                                                             KullaniciYetkiIslemIsNull islem)
    {
        return await YetkiAnyTableGetirIsNullAsync<T>(_currentUser.UserId, tableName, fieldName,kullaniciFieldName , islem);
    }

    public async Task<bool> YetkiAnyTableGetirTfAsync(string tableName,
                                                      string fieldName,
                                                      string kullaniciFieldName ,
                                                      KullaniciYetkiIslemTf islem)
    {
        return await YetkiAnyTableGetirTfAsync(_currentUser.UserId, tableName, fieldName, kullaniciFieldName ,islem);
    }

    public async Task<string?> YetkiAnyTableGetirStrAsync(string tableName, 
                                                          string fieldName,
                                                          string kullaniciFieldName ,
                                                          KullaniciYetkiIslemStr islem)
    {
        return await YetkiAnyTableGetirStrAsync(_currentUser.UserId, tableName, fieldName, kullaniciFieldName,islem);
    }

    public async Task<int> YetkiAnyTableGetirIntAsync(string tableName,
                                                      string fieldName, 
                                                      string kullaniciFieldName,
                                                      KullaniciYetkiIslemInt islem)
    {
        return await YetkiAnyTableGetirIntAsync(_currentUser.UserId, tableName, fieldName, kullaniciFieldName , islem);
    }

    public async Task<EnumSet<T>> YetkiAnyTableGetirEnumSetAsync<T>(string tableName, 
                                                                    string fieldName,
                                                                    string kullaniciFieldName ,
                                                                    KullaniciYetkiIslemEnumSet islem) where T : struct ,
                                                                                                            IConvertible
    {
        return await YetkiAnyTableGetirEnumSetAsync<T>(_currentUser.UserId, tableName, fieldName,kullaniciFieldName , islem);
    }

    public async Task<List<T>?> YetkiAnyTableGetirListAsync<T>(string tableName,
                                                              string fieldName, 
                                                              string kullaniciFieldName,
                                                              KullaniciYetkiIslemList islem)
    {
        return await YetkiAnyTableGetirListAsync<T>(_currentUser.UserId, tableName, fieldName,kullaniciFieldName ,islem);
    }

    public async Task<bool> YetkiTanimYetkiGetirIsNullAsync<T>(int userId, string fieldName, KullaniciYetkiIslemIsNull islem)
    {
        // The YetkiTanim overloads fix the table to KULLANICI_YETKI_TANIMLARI and the key column
        // to KULLANICI_KODU. A call for one field reads that column from the user's definition row
        // and from each group's definition row.
        return await YetkiAnyTableGetirIsNullAsync<T>(userId, KullaniciYetkiTanimTable, fieldName, KullaniciYetkiTanimKullaniciField, islem);
    }

    public async Task<bool> YetkiTanimYetkiGetirTfAsync(int userId, string fieldName, KullaniciYetkiIslemTf islem)
    {
        return await YetkiAnyTableGetirTfAsync(userId, KullaniciYetkiTanimTable, fieldName, KullaniciYetkiTanimKullaniciField, islem);
    }

    public async Task<string?> YetkiTanimYetkiGetirStrAsync(int userId, string fieldName, KullaniciYetkiIslemStr islem)
    {
        return await YetkiAnyTableGetirStrAsync(userId, KullaniciYetkiTanimTable, fieldName, KullaniciYetkiTanimKullaniciField, islem);
    }

    public async Task<int> YetkiTanimYetkiGetirIntAsync(int userId, string fieldName, KullaniciYetkiIslemInt islem)
    {
        return await YetkiAnyTableGetirIntAsync(userId, KullaniciYetkiTanimTable, fieldName, KullaniciYetkiTanimKullaniciField, islem);
    }

    public async Task<EnumSet<T>> YetkiTanimYetkiGetirEnumSetAsync<T>(int userId, string fieldName, KullaniciYetkiIslemEnumSet islem)
                                                                      where T : struct, IConvertible
    {
        return await YetkiAnyTableGetirEnumSetAsync<T>(userId, KullaniciYetkiTanimTable, fieldName, KullaniciYetkiTanimKullaniciField, islem);
    }

    public async Task<List<T>?> YetkiTanimYetkiGetirListAsync<T>(int userId, string fieldName, KullaniciYetkiIslemList islem)
    {
        return await YetkiAnyTableGetirListAsync<T>(userId, KullaniciYetkiTanimTable, fieldName, KullaniciYetkiTanimKullaniciField, islem);

    }
    public async Task<bool> YetkiTanimYetkiGetirIsNullAsync<T>(string fieldName, KullaniciYetkiIslemIsNull islem)
    {
        // This overload and the five after it only supply the current user's id.
        return await YetkiTanimYetkiGetirIsNullAsync<T>(_currentUser.UserId, fieldName, islem);
    }

    public async Task<bool> YetkiTanimYetkiGetirTfAsync(string fieldName, KullaniciYetkiIslemTf islem)
    {
        return await YetkiTanimYetkiGetirTfAsync(_currentUser.UserId, fieldName, islem);
    }

    public async Task<string?> YetkiTanimYetkiGetirStrAsync(string fieldName, KullaniciYetkiIslemStr islem)
    {
        return await YetkiTanimYetkiGetirStrAsync(_currentUser.UserId, fieldName, islem);
    }

    public async Task<int> YetkiTanimYetkiGetirIntAsync(string fieldName, KullaniciYetkiIslemInt islem)
    {
        return await YetkiTanimYetkiGetirIntAsync(_currentUser.UserId, fieldName, islem);
    }

    public async Task<EnumSet<T>> YetkiTanimYetkiGetirEnumSetAsync<T>(string fieldName, KullaniciYetkiIslemEnumSet islem) where T : struct, IConvertible
    {
        return await YetkiTanimYetkiGetirEnumSetAsync<T>(_currentUser.UserId, fieldName, islem);
    }

    public async Task<List<T>?> YetkiTanimYetkiGetirListAsync<T>(string fieldName, KullaniciYetkiIslemList islem)
    {
        return await YetkiTanimYetkiGetirListAsync<T>(_currentUser.UserId, fieldName, islem);
    }

    #region Private methods & Fields
    /// <summary>
    /// Default table and key column for the YetkiTanim methods. KULLANICI_KODU is also the
    /// bind-parameter name in both membership queries, where it matches their :KULLANICI_KODU
    /// placeholder.
    /// </summary>
    private const string KullaniciYetkiTanimTable = "KULLANICI_YETKI_TANIMLARI";
    private const string KullaniciYetkiTanimKullaniciField = "KULLANICI_KODU";

    /// <summary>
    /// Accepts one or two dot-separated parts, each starting with a letter or underscore and
    /// followed by letters, digits, _, $ or #. "hbys.kullanicilar" passes, while "a.b.c", a name
    /// with a space, or one with a quote or semicolon fails.
    /// </summary>
    private static readonly Regex IdentifierRegex = new(@"^[A-Za-z_][A-Za-z0-9_$#]*(\.[A-Za-z_][A-Za-z0-9_$#]*)?$");

    #region KULLANICILAR (SIRA_NO), KULLANICI_YETKI_TANIMLARI (KULLANICI_KODU)


    private async Task<ValueDto<T?>?> KullaniciValueGetirAsync<T>(int userId, string fieldName)
    {
        // Returns the first row of the user's own column values, or null when the user has no row.
        return (await KullaniciListValueGetirAsync<T>(userId, fieldName))!.FirstOrDefault();
    }

    private async Task<List<ValueDto<T?>>?> KullaniciListValueGetirAsync<T>(int userId, string fieldName)
    {
        // The key holds the field and the user id; the table is always KULLANICILAR, so it is not
        // part of the key.
        string key = $"{CRootKey}_{nameof(KullaniciListValueGetirAsync)}_{fieldName}_{userId}";

        return await SqlQueryAsync<ValueDto<T?>>("SELECT K." + SafeIdentifier(fieldName) + " AS \"Value\" FROM \"KULLANICILAR\" K WHERE K.\"SIRA_NO\" = :SIRA_NO", new[] { "SIRA_NO" }, new object[] { userId }, key);
    }

    private async Task<List<ValueDto<T?>>?> KullaniciUyelikValueGetirAsync<T>(int userId, string fieldName)
    {
        string key = $"{CRootKey}_Get_{nameof(KullaniciUyelikValueGetirAsync)}_{fieldName}_{userId}";
        // Reads the same column from each group's own KULLANICILAR row, reached through
        // KULLANICI_UYELIK with TURU = 1. The key carries an extra "_Get_" segment and this
        // method's name, so it stays apart from the user-side entries of the same field.
        return await SqlQueryAsync<ValueDto<T?>>("SELECT \n" +
                                                 $"  K.{SafeIdentifier(fieldName)} AS \"Value\" \n" +
                                                 "FROM \"KULLANICI_UYELIK\" UYE \n" +
                                                 "JOIN \"KULLANICILAR\" K ON K.\"SIRA_NO\" = UYE.\"GRUP_KODU\" AND K.\"TURU\" = 1 \n" +
                                                 "WHERE UYE.\"KULLANICI_KODU\" = :KULLANICI_KODU",
                                                  new[] { KullaniciYetkiTanimKullaniciField },
                                                  new object[] { userId },
                                                  key);
    }

    /// <summary>
    /// For Yetki Getir V2 methods.
    /// </summary>
    private async Task<bool> YetkiGetirIsNullAsync<T>(int userId, string fieldName, KullaniciYetkiIslemIsNull islem)
    {
        // Same two-step read as the table-based methods, but always against KULLANICILAR: the
        // user's own value first, then the group values unless islem is HicBirsine.
        ValueDto<T?>? kullaniciValue = await KullaniciValueGetirAsync<T>(userId, fieldName);
        List<ValueDto<T?>>? kullaniciUyelikValue = default;

        if (islem != KullaniciYetkiIslemIsNull.HicBirsine)
            kullaniciUyelikValue = await KullaniciUyelikValueGetirAsync<T>(userId, fieldName);

        return _authCore.YetkiGetirIsNull(kullaniciValue, kullaniciUyelikValue, islem);
    }

    /// <summary>
    /// For Yetki Getir V2 methods.
    /// </summary>
    public async Task<bool> YetkiGetirTfAsync(int userId, string fieldName, KullaniciYetkiIslemTf islem)
    {
        // The user side is read as string? and the group side as string; both are plain strings at
        // run time, and YetkiGetirTf combines them.
        ValueDto<string?>? kullaniciValue = await KullaniciValueGetirAsync<string?>(userId, fieldName);
        List<ValueDto<string?>>? kullaniciUyelikValue = default;
        if (islem != KullaniciYetkiIslemTf.HicBirsine)
            kullaniciUyelikValue = await KullaniciUyelikValueGetirAsync<string>(userId, fieldName);

        return _authCore.YetkiGetirTf(kullaniciValue, kullaniciUyelikValue, islem);
    }

    /// <summary>
    /// For Yetki Getir V2 methods.
    /// </summary>
    public async Task<string?> YetkiGetirStrAsync(int userId, string fieldName, KullaniciYetkiIslemStr islem)
    {
        // Same reads as the flag variant; YetkiGetirStr picks or builds the resulting text.
        ValueDto<string?>? kullaniciValue = await KullaniciValueGetirAsync<string?>(userId, fieldName);
        List<ValueDto<string?>>? kullaniciUyelikValue = default;
        if (islem != KullaniciYetkiIslemStr.HicBirsine)
            kullaniciUyelikValue = await KullaniciUyelikValueGetirAsync<string>(userId, fieldName);

        return _authCore.YetkiGetirStr(kullaniciValue, kullaniciUyelikValue, islem);
    }

    /// <summary>
    /// For Yetki Getir V2 methods.
    /// </summary>
    public async Task<int> YetkiGetirIntAsync(int userId, string fieldName, KullaniciYetkiIslemInt islem)
    {
        // The value is nullable so that a NULL column stays distinguishable until the core service
        // resolves it to an int.
        ValueDto<int?>? kullaniciValue = await KullaniciValueGetirAsync<int?>(userId, fieldName);
        List<ValueDto<int?>>? kullaniciUyelikValue = default;
        if (islem != KullaniciYetkiIslemInt.HicBirsine)
            kullaniciUyelikValue = await KullaniciUyelikValueGetirAsync<int?>(userId, fieldName);

        return _authCore.YetkiGetirInt(kullaniciValue, kullaniciUyelikValue, islem);
    }

    /// <summary>
    /// For Yetki Getir V2 methods.
    /// </summary>
    public async Task<EnumSet<T>> YetkiGetirEnumSetAsync<T>(int userId, string fieldName, KullaniciYetkiIslemEnumSet islem) where T : struct, IConvertible
    {
        // The stored number is read as long? and converted by the core service into flags of T.
        ValueDto<long?>? kullaniciValue = await KullaniciValueGetirAsync<long?>(userId, fieldName);
        List<ValueDto<long?>>? kullaniciUyelikValue = default;
        if (islem != KullaniciYetkiIslemEnumSet.HicBirsine)
            kullaniciUyelikValue = await KullaniciUyelikValueGetirAsync<long?>(userId, fieldName);

        return _authCore.YetkiGetirEnumSet<T>(kullaniciValue, kullaniciUyelikValue, islem);
    }

    /// <summary>
    /// For Yetki Getir V2 methods.
    /// </summary>
    public async Task<List<T>?> YetkiGetirListAsync<T>(int userId, string fieldName, KullaniciYetkiIslemList islem)
    {
        // Here the user side keeps every row instead of only the first.
        List<ValueDto<T?>>? kullaniciValue = await KullaniciListValueGetirAsync<T>(userId, fieldName);
        List<ValueDto<T?>>? kullaniciUyelikValue = default;
        if (islem != KullaniciYetkiIslemList.HicBirsine)
            kullaniciUyelikValue = await KullaniciUyelikValueGetirAsync<T>(userId, fieldName);

        return _authCore.YetkiGetirList<T>(kullaniciValue, kullaniciUyelikValue, islem);
    }

    /// <summary>
    /// Get Yetki Methods V2
    /// For V2 methods.
    /// </summary>
    public async Task<bool> YetkiGetirIsNullAsync<T>(string fieldName, KullaniciYetkiIslemIsNull islem)
    {
        // This overload and the five after it use the current user's id.
        return await YetkiGetirIsNullAsync<T>(_currentUser.UserId, fieldName, islem);
    }

    /// <summary>
    /// Get Yetki Methods V2
    /// For V2 methods.
    /// </summary>
    public async Task<bool> YetkiGetirTfAsync(string fieldName, KullaniciYetkiIslemTf islem)
    {
        return await YetkiGetirTfAsync(_currentUser.UserId, fieldName, islem);
    }

    /// <summary>
    /// Get Yetki Methods V2
    /// For V2 methods.
    /// </summary>
    public async Task<string?> YetkiGetirStrAsync(string fieldName, KullaniciYetkiIslemStr islem)
    {
        return await YetkiGetirStrAsync(_currentUser.UserId, fieldName, islem);
    }

    /// <summary>
    /// Get Yetki Methods V2
    /// For V2 methods.
    /// </summary>
    public async Task<int> YetkiGetirIntAsync(string fieldName, KullaniciYetkiIslemInt islem)
    {
        return await YetkiGetirIntAsync(_currentUser.UserId, fieldName, islem);
    }

    /// <summary>
    /// Get Yetki Methods V2
    /// For V2 methods.
    /// </summary>
    public async Task<EnumSet<T>> YetkiGetirEnumSetAsync<T>(string fieldName, KullaniciYetkiIslemEnumSet islem) where T : struct, IConvertible
    {
        return await YetkiGetirEnumSetAsync<T>(_currentUser.UserId, fieldName, islem);
    }

    /// <summary>
    /// Get Yetki Methods V2
    /// For V2 methods.
    /// </summary>
    public async Task<List<T>?> YetkiGetirListAsync<T>(string fieldName, KullaniciYetkiIslemList islem)
    {
        return await YetkiGetirListAsync<T>(_currentUser.UserId, fieldName, islem);
    }

    #endregion

    /// <summary>
    /// Checks a table or column name against IdentifierRegex and returns each part upper-cased and
    /// in double quotes. A null or non-matching name throws ArgumentException before any SQL is
    /// built. For example, "kullanici_kodu" becomes "KULLANICI_KODU" in double quotes, and
    /// "hbys.kullanicilar" becomes "HBYS"."KULLANICILAR".
    /// </summary>
    private static string SafeIdentifier(string name)
    {
        if (name is null || !IdentifierRegex.IsMatch(name))
            throw new ArgumentException($"Invalid SQL identifier: {name}", nameof(name));

        // Tablolar ve alanlar büyük harfle, tırnak içinde tanımlı (PostgreSQL); Oracle'da tırnaksız ad da büyük harftir.
        return string.Join(".", name.Split('.').Select(part => "\"" + part.ToUpperInvariant() + "\""));
    }

    /// <summary>
    /// Cache-aside wrapper for every raw query in the class. A hit returns the cached list and logs
    /// the key; a miss runs the query, then caches the result, an empty list included, for
    /// CCacheTimeout seconds. The ValueDto&lt;T?&gt; wrappers meet the class and
    /// parameterless-constructor constraint even when the inner T is int? or long?.
    /// </summary>
    private async Task<List<T>> SqlQueryAsync<T>(string sql, string[] paramNames, object[] paramValues, string cacheKey) where T : class, new()
    {
        if (_cache.TryGetValue(cacheKey, out List<T>? value))
        {
            _logger.LogInformation($"{cacheKey} read from cache.");
            return value;
        }
        // Parameter names and values are handed over as two parallel arrays; every caller here
        // passes one name with the user id as its value.
        value = await _context.Database.SqlQueryAsync<T>(sql, paramNames, paramValues);
        _cache.Set(cacheKey, value, DateTime.Now.AddSeconds(CCacheTimeout));

        return value;
    }
    #endregion
}
#endregion
