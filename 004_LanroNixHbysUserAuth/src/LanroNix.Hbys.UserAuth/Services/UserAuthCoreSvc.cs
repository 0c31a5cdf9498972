/*
 * Reads a user's records, group memberships, permission rows and service authorisations from the
 * UserAuthContext database, and merges permission values held on the user and on its memberships.
 * Each query method that takes a userId resolves it the same way: null or 0 falls back to the
 * current user's id from ICurrentUserSvc. KullaniciUyelikleriGetirAsync builds the membership id
 * list (the user's groups plus the user's own id), and the permission-definition and
 * building-permission queries filter by that list. The YetkiGetir* helpers touch no database: each
 * starts from the user's own value and then, unless the operation is SadeceKullanici, folds in
 * every non-null membership entry according to the chosen operation.
 */
#nullable enable

namespace LanroNix.Hbys.UserAuth.Services;

using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using LanroNix.Utils.Types;
using LanroNix.Model.Dto;
using EntityFrameworkCore;
using LanroNix.AspNetCore.Hbys.Services.Contracts;
using Enums;
using Dto;
using Ef;
using Ef.Entities;

/// <summary>
/// Holds only the two injected services, so every query in an instance runs through the same
/// UserAuthContext.
/// </summary>
class UserAuthCoreSvc : Contracts.IUserAuthCoreSvc
{
    #region Private DI

    private readonly ICurrentUserSvc _curUser;
    private readonly UserAuthContext _context;

    #endregion

    #region Constructor

    public UserAuthCoreSvc(
        ICurrentUserSvc curUser,
        UserAuthContext context)
    {
        _curUser = curUser;
        _context = context;
    }

    #endregion

    /// <summary>
    /// Passes the current user's id explicitly; the id rule in the overload below would pick the
    /// same id anyway.
    /// </summary>
    public async Task<Kullanici?> KullaniciGetirAsync()
        => await KullaniciGetirAsync(_curUser.UserId);

    public async Task<Kullanici?> KullaniciGetirAsync(
        int? userId)
    {
        // Id rule shared by the query methods: userId null or 0 keeps the current user's id, any
        // other value (negative included) is used as given; e.g. userId 0 → _curUser.UserId,
        // userId 42 → 42.
        int id = _curUser.UserId;

        if (userId is not null and not 0)
            id = userId.Value;

        // FindAsync searches by primary key and first checks entities already tracked by this
        // context, so the returned Kullanici is tracked; it yields null when no row has that id.
        return await _context.Kullanicilar.FindAsync(id);
    }

    public async Task<KullaniciUyelikYetkiDto?> KullaniciYetkiDtoGetirAsync(
        int? userId)
    {
        int id = _curUser.UserId;

        if (userId is not null and not 0)
            id = userId.Value;

        // The projection reads only the listed columns into the DTO without tracking; when no user
        // has the id, FirstOrDefaultAsync yields null. GizliHastalariGorebilir is filled from
        // GizliHastaGorebilir, so the DTO and entity names differ there.
        return await _context.Kullanicilar
            .AsNoTracking()
            // where
            .Where(p => p.Id == id)
            // select
            .Select(x => new KullaniciUyelikYetkiDto
            {
                Id = x.Id,
                DogumhaneModulu = x.DogumhaneModulu,
                PFiyatDegistirme = x.PFiyatDegistirme,
                Labrontsonucugorme = x.Labrontsonucugorme,
                Yenidosyakaydiacmayetki = x.Yenidosyakaydiacmayetki,
                Dosyahizmetincelemeyetki = x.Dosyahizmetincelemeyetki,
                Stokislemleriyetki = x.Stokislemleriyetki,
                Yenidosyakaydiacmaturyetki = x.Yenidosyakaydiacmaturyetki,
                GizliHastalariGorebilir = x.GizliHastaGorebilir,
                CalismaSaatiKontrol = x.CalismaSaatiKontrol,
                DosyaKurumDegistirme = x.DosyaKurumDegistirme,
                DosyaicerigiGorebilsin = x.DosyaicerigiGorebilsin,
                EczanedenIstemYapma = x.EczanedenIstemYapma,
                EngellemeNotuKaldirabilir = x.EngellemeNotuKaldirabilir,
                GizliDosyaGorebilir = x.GizliDosyaGorebilir,
                Hastafotodegistirebilsin = x.Hastafotodegistirebilsin,
                HizmetDoktorDegistir = x.HizmetDoktorDegistir,
                LanronixMenu = x.LanronixMenu,
                KisitliKullanici = x.KisitliKullanici,
                LabYetkiler = x.LabYetkiler,
                MesaiTuruDegistirebilir = x.MesaiTuruDegistirebilir,
                ModulAcabilmeAdedi = x.ModulAcabilmeAdedi,
                PolDosyasiAcma = x.PolDosyasiAcma,
                PolserAyarYetki = x.PolserAyarYetki,
                PolserDspuanGor = x.PolserDspuanGor,
                StokDepono = x.StokDepono,
                StoktanIlacIsleme = x.StoktanIlacIsleme,
                TaburcuIptalYapamaz = x.TaburcuIptalYapamaz,
                TedaviSurdurBitir = x.TedaviSurdurBitir,
                TopEkle = x.TopEkle,
                YatisAcma = x.YatisAcma,
                YonetimModulu = x.YonetimModulu,
                PDosyaGorme = x.PDosyaGorme,
            })
            // firstOrDefault
            .FirstOrDefaultAsync();
    }

    public async Task<int?> KullaniciKontrolGetirAsync(
        int? userId)
    {
        int id = _curUser.UserId;

        if (userId is not null and not 0)
            id = userId.Value;

        // Selects only the Id column, so the method serves as an existence check: it returns the
        // resolved id when the row exists and null otherwise.
        var sorgu = await _context.Kullanicilar
            .AsNoTracking()
            // where
            .Where(p => p.Id == id)
            // select
            .Select(s => new { s.Id })
            // firstOrDefault
            .FirstOrDefaultAsync();

        if (sorgu is null)
            return null;

        return sorgu.Id;
    }

    public async Task<List<KullaniciYetkiTanim>> KullaniciYetkiTanimlarGetirAsync()
        => await KullaniciYetkiTanimlarGetirAsync(_curUser.UserId);

    public async Task<List<KullaniciYetkiTanim>> KullaniciYetkiTanimlarGetirAsync(
        int? userId)
    {
        int id = _curUser.UserId;

        if (userId is not null and not 0)
            id = userId.Value;

        // The membership list includes the user's own id, so definitions keyed by the user's id
        // and those keyed by any of its group ids are both returned.
        var uyelikler = await KullaniciUyelikleriGetirAsync(id);

        // Contains on the in-memory list is translated by EF Core into an IN filter over the
        // membership ids.
        return await _context.KullaniciYetkiTanimlari
            .AsNoTracking()
            .Where(p => uyelikler.Contains(p.Id))
            .ToListAsync();
    }

    public async Task<List<BinaYetkiDto>> KullaniciBinaYetkiGetirAsync()
    => await KullaniciBinaYetkiGetirAsync(_curUser.UserId);

    public async Task<List<BinaYetkiDto>> KullaniciBinaYetkiGetirAsync(
        int? userId)
    {
        int id = _curUser.UserId;

        if (userId is not null and not 0)
            id = userId.Value;

        var uyelikler = await KullaniciUyelikleriGetirAsync(id);

        // Filtering KullaniciKodu by membership ids makes building permissions granted to a group
        // apply to each of its members, alongside rows granted to the user directly.
        return await _context.RaporlamaBinaYetkileri
            .AsNoTracking()
            .Where(p => uyelikler.Contains(p.KullaniciKodu))
            .Select(x => new BinaYetkiDto
            {
                KullaniciId = x.KullaniciKodu,
                BinaId = x.BinaNo

            }).ToListAsync();
    }

    public async Task<List<int>> KullaniciUyelikleriGetirAsync()
        => await KullaniciUyelikleriGetirAsync(_curUser.UserId);

    public async Task<List<int>> KullaniciUyelikleriGetirAsync(
        int? userId)
    {
        int id = _curUser.UserId;

        if (userId is not null and not 0)
            id = userId.Value;

        // Joins each membership row to the user row named by its GrupKodu and keeps only rows
        // whose target has Turu equal to KullaniciTuru.Grup and whose member is id, then selects
        // the group ids. Only ints are selected, so no entities are tracked.
        var uyelikler = await _context.KullaniciUyelikler
            // join
            .Join(
                _context.Kullanicilar,
                ku => ku.GrupKodu,
                k => k.Id,
                (ku, k) => new { ku, k })
            // where
            .Where(p => p.k.Turu == (int)KullaniciTuru.Grup
                && p.ku.KullaniciKodu == id)
            // select
            .Select(s => s.k.Id)
            // toListAsync
            .ToListAsync();

        // Appending the user's own id after the query guarantees the list is never empty and puts
        // the user's id last, e.g. groups [7, 9] for user 3 → [7, 9, 3].
        uyelikler.Add(id);

        return uyelikler;
    }

    /// <summary>
    /// Kullanıcının SERVIS_YETKI tablosunda servis olarak (SERVIS = 'T') yetkili olduğu servisler
    /// </summary>
    public async Task<List<ServisDto>> ServisleriGetirAsync(
        int? userId)
    {
        int id = _curUser.UserId;

        if (userId is not null and not 0)
            id = userId.Value;

        // The user filter runs before the join; ServisId is nullable, so Servis.Id is cast to int?
        // to make the key types match, and rows with a null ServisId find no partner and drop out.
        // Distinct removes repeats when several permission rows point at the same service. Servis
        // is set to "T" because the filter admits only such rows.
        return await _context.ServisYetkileri
            .AsNoTracking()
            // where
            .Where(p => p.KullaniciId == id && p.Servis == "T")
            // join
            .Join(
                _context.Servisler,
                sy => sy.ServisId,
                s => (int?)s.Id,
                (sy, s) => s)
            // distinct
            .Distinct()
            // select
            .Select(s => new ServisDto
            {
                ServisId = s.Id,
                ServisAdi = s.Ad,
                Servis = "T"
            })
            // toListAsync
            .ToListAsync();
    }

    /// <summary>
    /// Kullanıcının (ya da grubun) SERVIS_YETKI satırları; servis ve alt servis adlarıyla.
    /// Servis = 'T' ise servis, değilse poliklinik yetkisidir.
    /// </summary>
    public async Task<List<ServisDto>> YetkiliServisAltGetirAsync(
        int? userId)
    {
        int id = _curUser.UserId;

        if (userId is not null and not 0)
            id = userId.Value;

        // Both joins are left joins through DefaultIfEmpty, so a permission row with no matching
        // service or sub-service still appears, with ServisAdi or ServisAltAdi null. Unlike
        // ServisleriGetirAsync there is no filter on Servis, so service and clinic rows both come
        // back.
        return await (
                from sy in _context.ServisYetkileri.AsNoTracking()
                join s in _context.Servisler on sy.ServisId equals (int?)s.Id into servisler
                from s in servisler.DefaultIfEmpty()
                join sa in _context.ServisAltlar on sy.ServisAltId equals (int?)sa.Id into servisAltlar
                from sa in servisAltlar.DefaultIfEmpty()
                where sy.KullaniciId == id
                select new ServisDto
                {
                    // Id is the permission row's own key, not the service id, so one service can
                    // appear under several Ids.
                    Id = sy.Id,
                    ServisId = sy.ServisId,
                    ServisAltId = sy.ServisAltId,
                    ServisAdi = s.Ad,
                    ServisAltAdi = sa.Ad,
                    Servis = sy.Servis
                })
            // toListAsync
            .ToListAsync();
    }

    #region Yetki Getirme

    /// <summary>
    /// Kullanıcı bilgilerinde yetkiyi kontrol eder (Value null)
    /// Üyelik bilgilerindeki yetkileri kontrol eder (Any)
    /// </summary>
    /// <param name="kullaniciValue">Kullanıcıyı belirtir</param>
    /// <param name="uyelikValue">Üyelikleri belirtir</param>
    /// <param name="islem">Bazı uygulamalarda değer isnotnull işleminin hangi şart altında gerçekleşeceğini belirtmek için</param>
    public bool YetkiGetirIsNull<T>(
        ValueDto<T>? kullaniciValue,
        List<ValueDto<T>>? uyelikValue,
        KullaniciYetkiIslemIsNull islem)
    {
        // The user's part counts as false when kullaniciValue itself is null; it is true only when
        // a user entry exists and its Value is null.
        bool sonuc = false;

        if (kullaniciValue is not null)
            sonuc = kullaniciValue.Value is null;

        if (islem == KullaniciYetkiIslemIsNull.SadeceKullanici)
            return sonuc;

        if (uyelikValue is null)
            return sonuc;

        foreach (var uyelik in uyelikValue)
        {
            if (uyelik is null)
                continue;

            switch (islem)
            {
                // Any: once true the result stays true, so it is true if the user or any
                // membership has a null Value; e.g. user "A", memberships ["B", null] → true.
                case KullaniciYetkiIslemIsNull.Any:
                    if (!sonuc)
                        sonuc = uyelik.Value is null;
                    break;

                // All: the result can only drop from true to false, so it needs the user and every
                // non-null membership to hold null; e.g. user null, memberships [null, "x"] →
                // false. A user entry with a value gives false whatever the memberships hold.
                case KullaniciYetkiIslemIsNull.All:
                    if (sonuc)
                        sonuc = uyelik.Value is null;
                    break;
            }
        }

        return sonuc;
    }

    /// <summary>
    /// Kullanıcı bilgilerinde yetkiyi kontrol eder (Value = T)
    /// Üyelik bilgilerindeki yetkileri kontrol eder (Any)
    /// </summary>
    /// <param name="kullaniciValue">Kullanıcıyı belirtir</param>
    /// <param name="uyelikValue">Üyelikleri belirtir</param>
    /// <param name="islem">Bazı uygulamalarda değer true/false işleminin hangi şart altında gerçekleşeceğini belirtmek için</param>
    public bool YetkiGetirTf(
        ValueDto<string>? kullaniciValue,
        List<ValueDto<string>>? uyelikValue,
        KullaniciYetkiIslemTf islem)
    {
        bool sonuc = false;

        if (kullaniciValue is not null)
            sonuc = "T".Equals(kullaniciValue.Value);

        if (islem == KullaniciYetkiIslemTf.SadeceKullanici)
            return sonuc;

        if (uyelikValue is null)
            return sonuc;

        foreach (var uyelik in uyelikValue)
        {
            if (uyelik is null)
                continue;

            switch (islem)
            {
                // AnyT: true if the user or any membership holds "T"; e.g. user "F", memberships
                // ["F", "T"] → true.
                case KullaniciYetkiIslemTf.AnyT:
                    if (!sonuc)
                        sonuc = "T".Equals(uyelik.Value);
                    break;

                // AnyF: the result starts from the user's value and becomes false at the first
                // membership not holding "T"; e.g. user "T", memberships ["T", "F"] → false. A
                // user value other than "T" gives false.
                case KullaniciYetkiIslemTf.AnyF:
                    if (sonuc)
                        sonuc = "T".Equals(uyelik.Value);
                    break;
            }
        }

        return sonuc;
    }

    /// <param name="kullaniciValue">Kullanıcıyı belirtir</param>
    /// <param name="uyelikValue">Üyelikleri belirtir</param>
    /// <param name="islem">Değerlerin nasıl toplanacağını belirtir</param>
    public string YetkiGetirStr(
        ValueDto<string>? kullaniciValue,
        List<ValueDto<string>>? uyelikValue,
        KullaniciYetkiIslemStr islem)
    {
        string sonuc = "";

        if (kullaniciValue is not null)
            sonuc = sonuc + kullaniciValue.Value;

        if (islem == KullaniciYetkiIslemStr.SadeceKullanici)
            return sonuc;

        if (uyelikValue is null)
            return sonuc;

        foreach (var uyelik in uyelikValue)
        {
            if (uyelik is null)
                continue;

            switch (islem)
            {
                case KullaniciYetkiIslemStr.Topla:
                    // A separator is added only once the text already holds non-blank content;
                    // e.g. user "", memberships ["a", "b"] → "a" + NewLine + "b". NewLine is
                    // platform-dependent.
                    sonuc = sonuc + (string.IsNullOrWhiteSpace(sonuc) ? "" : System.Environment.NewLine) + uyelik.Value;
                    break;
            }
        }

        return sonuc;
    }

    /// <param name="kullaniciValue">Kullanıcıyı belirtir</param>
    /// <param name="uyelikValue">Üyelikleri belirtir</param>
    /// <param name="islem">Değerlerin nasıl toplanacağını belirtir</param>
    public int YetkiGetirInt(
        ValueDto<int?>? kullaniciValue,
        List<ValueDto<int?>>? uyelikValue,
        KullaniciYetkiIslemInt islem)
    {
        int sonuc = 0;

        if (kullaniciValue is not null)
            sonuc = kullaniciValue.Value ?? 0;

        if (islem == KullaniciYetkiIslemInt.SadeceKullanici)
            return sonuc;

        if (uyelikValue is null)
            return sonuc;

        foreach (var uyelik in uyelikValue)
        {
            if (uyelik is null)
                continue;

            // A membership with a null Value counts as 0, so with Min it pulls the result down to
            // 0 when the other values are positive.
            int deger = uyelik.Value ?? 0;

            switch (islem)
            {
                // Min example: user 5, memberships [3, 8] → 3; with memberships [3, null] → 0.
                case KullaniciYetkiIslemInt.Min:
                    if (sonuc > deger)
                        sonuc = deger;
                    break;

                // Max example: user 2, memberships [7, 4] → 7; a missing user value (0) cannot
                // raise the result above the memberships' largest value.
                case KullaniciYetkiIslemInt.Max:
                    if (sonuc < deger)
                        sonuc = deger;
                    break;
            }
        }

        return sonuc;
    }

    /// <param name="kullaniciValue">Kullanıcıyı belirtir</param>
    /// <param name="uyelikValue">Üyelikleri belirtir</param>
    /// <param name="islem">Değerlerin nasıl toplanacağını belirtir</param>
    /// <typeparam name="T">Enum ifadeleri tutan type</typeparam>
    public EnumSet<T> YetkiGetirEnumSet<T>(
        ValueDto<long?>? kullaniciValue,
        List<ValueDto<long?>>? uyelikValue,
        KullaniciYetkiIslemEnumSet islem)
        where T : struct, System.IConvertible
    {
        #pragma warning disable IL2091 // Target generic argument does not satisfy 'DynamicallyAccessedMembersAttribute', 'RequiresDynamicCodeAttribute' or 'RequiresUnreferencedCodeAttribute'. The return value of the source method does not have matching annotations.
        EnumSet<T> sonuc = new();

        if (kullaniciValue is not null)
            sonuc = sonuc.Add(kullaniciValue.Value ?? 0);

        if (islem == KullaniciYetkiIslemEnumSet.SadeceKullanici)
            return sonuc;

        if (uyelikValue is null)
            return sonuc;

        foreach (var uyelik in uyelikValue)
        {
            if (uyelik is null)
                continue;

            long deger = uyelik.Value ?? 0;

            switch (islem)
            {
                case KullaniciYetkiIslemEnumSet.Or:
                    // Or adds each membership's long value to the set; a null membership Value
                    // adds 0.
                    sonuc = sonuc.Add(deger);
                    break;

                case KullaniciYetkiIslemEnumSet.And:
                    // And passes each membership's long value to Intersect in turn, so the result
                    // reflects the user's value intersected with every membership value, with null
                    // values taken as 0.
                    sonuc = sonuc.Intersect(deger);
                    break;
            }
        }

        return sonuc;
        #pragma warning restore IL2091
    }

    public List<T> YetkiGetirList<T>(
        List<ValueDto<T>>? kullaniciValue,
        List<ValueDto<T>>? uyelikValue,
        KullaniciYetkiIslemList islem)
    {
        // Values keep first-seen order with the user's entries ahead of the memberships'; null
        // Values are skipped.
        List<T> sonuc = new();

        if (kullaniciValue is not null)
        {
            foreach (var lKullaniciValue in kullaniciValue)
            {
                if (lKullaniciValue is null)
                    continue;

                // Duplicates are found by a linear Any scan using Equals, so building the list
                // costs time quadratic in the number of values.
                if (lKullaniciValue.Value is not null
                    && !sonuc.Any(a => a!.Equals(lKullaniciValue.Value)))
                {
                    sonuc.Add(lKullaniciValue.Value);
                }
            }
        }

        if (islem == KullaniciYetkiIslemList.SadeceKullanici)
            return sonuc;

        if (uyelikValue is null)
            return sonuc;

        foreach (var lUyelikValue in uyelikValue)
        {
            if (lUyelikValue is null)
                continue;

            switch (islem)
            {
                // TumUyelikler appends each membership value not already present, giving the union
                // of the user's and all memberships' values.
                case KullaniciYetkiIslemList.TumUyelikler:
                    if (lUyelikValue.Value is not null
                        && !sonuc.Any(a => a!.Equals(lUyelikValue.Value)))
                    {
                        sonuc.Add(lUyelikValue.Value);
                    }
                    break;
            }
        }

        return sonuc;
    }

    #endregion
}
