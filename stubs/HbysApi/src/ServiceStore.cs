// Stand-in for the main HBYS API ("karmedapi"): the service-processing (hizmet işleme) calls that 008 ServiceSharedSvc
// and PatientServiceSvc send, done with SQL on the hbys database: a service charged to a stay is a YUKLENEN_HIZMETLER
// row of the service item (HIZMET_KALEMI). A stay whose file is locked (ONKAYIT.DOSYA_KILITLE = 1) takes no changes.
using Npgsql;

namespace HbysApi;

public class ServiceStore
{
    private readonly NpgsqlDataSource _db;

    public ServiceStore(string connectionString) => _db = NpgsqlDataSource.Create(connectionString);

    /// <summary>One service of a HizmetIsle call (HizmetIlacEklemeDto): its item, physician, date, type and count.</summary>
    public record Hizmet(int? HizmetId, int? DoktorId, bool DosyaDoktorunuKullan, DateTime? IslemTarihi, int YuklenenHizmetTuru,
        decimal Adet, decimal DsPuan, bool Ucretli);

    public record Eklenen(decimal YuklenenId, decimal HizmetId, decimal? Adet, int YuklenenHizmetTuru);

    public record IslemeCevap(bool Islem, string HataKodu, string Aciklama, List<Eklenen> CevapHizmetIlaclar,
        List<string> EklenmeyenHizmetAciklamalari);

    public record KuralCevap(bool Islem, string HataKodu, string Aciklama, List<object> Items);

    public record SilCevap(bool Islem, string HataKodu, string Aciklama);

    private NpgsqlCommand Command(string sql, params object[] values)
    {
        var cmd = _db.CreateCommand(sql);
        foreach (var v in values) cmd.Parameters.Add(new NpgsqlParameter { Value = v ?? DBNull.Value });
        return cmd;
    }

    /// <summary>The stay's refusal of service changes: unknown stay or locked file; null when it takes them.</summary>
    private async Task<(string Code, string Message)?> RefuseAsync(int? stayId)
    {
        await using var cmd = Command("""SELECT COALESCE("DOSYA_KILITLE", 0) FROM "ONKAYIT" WHERE "SIRA_NO" = $1""", stayId);
        return await cmd.ExecuteScalarAsync() switch
        {
            null => ("404", $"Ön kayıt bulunamadı: {stayId}"),
            1 => ("423", "Hasta dosyası kilitli."),
            _ => null
        };
    }

    /// <summary>api/hastakabul/HizmetIsle: a YUKLENEN_HIZMETLER row per service, priced from its item (AKTIF_FIYAT
    /// chooses FIYAT1..3); a DsPuan below 0 takes the item's DS_PUAN, DosyaDoktorunuKullan the stay's physician
    /// when none is given. Services whose item is unknown are not added and are named in EklenmeyenHizmetAciklamalari.</summary>
    public async Task<IslemeCevap> AddAsync(int? stayId, IReadOnlyList<Hizmet> services, int? userId)
    {
        if (await RefuseAsync(stayId) is { } refused)
            return new IslemeCevap(false, refused.Code, refused.Message, new(), new());

        var added = new List<Eklenen>();
        var notAdded = new List<string>();
        foreach (var s in services)
        {
            await using var insert = Command("""
                INSERT INTO "YUKLENEN_HIZMETLER" ("ONKAYIT_SIRANO", "YAT_POL", "PROTOKOL_NO", "TETKIK_KODU", "ADET", "FIYAT",
                    "GELIR_KODU", "DS_PUAN", "DOKTOR_KODU", "ISLEM_TARIHI", "ISLEM_YAPAN", "KURUM_HASTA", "YIL")
                SELECT o."SIRA_NO", COALESCE(o."YAT_POL", 'Y'),
                    CASE WHEN COALESCE(o."YAT_POL", 'Y') = 'Y' THEN o."YPROTOKOL_NO" ELSE o."PROTOKOL_NO" END,
                    h."SIRANO", $3,
                    COALESCE(CASE h."AKTIF_FIYAT" WHEN 2 THEN h."FIYAT2" WHEN 3 THEN h."FIYAT3" ELSE h."FIYAT1" END, 0),
                    h."GELIR_KODU", CASE WHEN $4 < 0 THEN h."DS_PUAN" ELSE $4 END,
                    CASE WHEN $5 THEN COALESCE($6, o."DOKTOR") ELSE $6 END, $7, $8, $9, EXTRACT(YEAR FROM $7)::integer
                FROM "ONKAYIT" o, "HIZMET_KALEMI" h
                WHERE o."SIRA_NO" = $1 AND h."SIRANO" = $2
                RETURNING "SIRA_NO"
                """, stayId, s.HizmetId, (float)s.Adet, (float)s.DsPuan, s.DosyaDoktorunuKullan, s.DoktorId is > 0 ? s.DoktorId : null,
                s.IslemTarihi ?? DateTime.Now, userId, s.Ucretli ? "H" : "K");
            if (await insert.ExecuteScalarAsync() is int id)
                added.Add(new Eklenen(id, s.HizmetId ?? 0, s.Adet, s.YuklenenHizmetTuru));
            else
                notAdded.Add($"Hizmet bulunamadı: {s.HizmetId}");
        }

        return added.Count == 0
            ? new IslemeCevap(false, "400", "Hizmet eklenemedi. " + string.Join(" ", notAdded), added, notAdded)
            : new IslemeCevap(true, null, null, added, notAdded);
    }

    /// <summary>api/hastakabul/HizmetIsle/{id}/kural: whether services can be processed on the stay.</summary>
    public async Task<KuralCevap> CheckAsync(int stayId) =>
        await RefuseAsync(stayId) is { } refused
            ? new KuralCevap(false, refused.Code, refused.Message, new())
            : new KuralCevap(true, null, null, new());

    /// <summary>api/hastakabul/hizmetsil: deletes the YUKLENEN_HIZMETLER row.</summary>
    public async Task<SilCevap> RemoveAsync(int? id)
    {
        await using (var find = Command("""SELECT "ONKAYIT_SIRANO" FROM "YUKLENEN_HIZMETLER" WHERE "SIRA_NO" = $1""", id))
        {
            var stayId = await find.ExecuteScalarAsync();
            if (stayId == null)
                return new SilCevap(false, "404", $"Hizmet bulunamadı: {id}");
            if (stayId is int stay && await RefuseAsync(stay) is { } refused)
                return new SilCevap(false, refused.Code, refused.Message);
        }

        await using var delete = Command("""DELETE FROM "YUKLENEN_HIZMETLER" WHERE "SIRA_NO" = $1""", id);
        await delete.ExecuteNonQueryAsync();
        return new SilCevap(true, null, null);
    }
}
