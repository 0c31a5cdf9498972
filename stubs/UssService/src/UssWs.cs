// Stand-in for the USS web service: records the adult patient-transfer package of a 112 ambulance request
// (ACIL112_TALEP) as the real service does after the ministry accepts it (USS_SON_GONDERIMTAR, USS_SONUCKODU
// S0000), and deletes the data set of a stay (clears them). The package is built from the request row.
using Npgsql;

namespace UssService;

public class UssWs : IUSSWS
{
    private const string Accepted = "S0000";
    private readonly NpgsqlDataSource _db;

    public UssWs(string connectionString) => _db = NpgsqlDataSource.Create(connectionString);

    public async Task<USSPaketKayitCevap> UssPaketKayit(int ReferansId, USSServiceEPaketTuru Tur, bool yenidogantakibi, int SabitKurumId)
    {
        await using var read = _db.CreateCommand("""
            SELECT t."ONKAYIT_SIRANO", t."SEVK_TARIHI", t."KBL_EDN_KURUM", t."KBL_EDN_KLNK", t."USS_SONUCKODU", o."SABIT_KURUM_ID"
            FROM "ACIL112_TALEP" t LEFT JOIN "ONKAYIT" o ON o."SIRA_NO" = t."ONKAYIT_SIRANO"
            WHERE t."SIRA_NO" = $1
            """);
        read.Parameters.AddWithValue(ReferansId);
        await using var r = await read.ExecuteReaderAsync();
        if (!await r.ReadAsync())
            return new USSPaketKayitCevap { IslemDurumu = false, IslemDurumuAciklama = $"112 talebi bulunamadı: {ReferansId}" };

        var stayId = r.IsDBNull(0) ? (int?)null : r.GetInt32(0);
        var request = $"<{Tur} ReferansId=\"{ReferansId}\" OnkayitId=\"{stayId}\" SevkTarihi=\"{(r.IsDBNull(1) ? "" : r.GetDateTime(1).ToString("s"))}\"" +
                      $" KabulEdenKurum=\"{(r.IsDBNull(2) ? "" : r.GetDecimal(2))}\" KabulEdenKlinik=\"{(r.IsDBNull(3) ? "" : r.GetDecimal(3))}\" SabitKurumId=\"{SabitKurumId}\" />";
        var institution = r.IsDBNull(5) ? (int?)null : r.GetInt32(5);
        await r.CloseAsync();

        if (stayId is null)
            return new USSPaketKayitCevap { IslemDurumu = false, IslemDurumuAciklama = "Talebin ön kaydı bulunamadı.", RequestXML = request };
        if (institution is not null && institution != SabitKurumId)
            return new USSPaketKayitCevap { IslemDurumu = false, IslemDurumuAciklama = "Talep başka bir kuruma ait.", RequestXML = request };

        await using var write = _db.CreateCommand("""UPDATE "ACIL112_TALEP" SET "USS_SON_GONDERIMTAR" = $2, "USS_SONUCKODU" = $3 WHERE "SIRA_NO" = $1""");
        write.Parameters.AddWithValue(ReferansId);
        write.Parameters.AddWithValue(DateTime.Now);
        write.Parameters.AddWithValue(Accepted);
        await write.ExecuteNonQueryAsync();

        return new USSPaketKayitCevap
        {
            IslemDurumu = true,
            IslemDurumuAciklama = "Paket kaydedildi.",
            RequestXML = request,
            ResponseXML = $"<Sonuc Kod=\"{Accepted}\" ReferansId=\"{ReferansId}\" />"
        };
    }

    public async Task<string> UssVeriSetiSil(int OnkayitId, USSServiceEPaketTuru Tur, bool TarihKontrolEt, int aDoktorNo, int SabitKurumId)
    {
        await using var cmd = _db.CreateCommand("""
            UPDATE "ACIL112_TALEP" SET "USS_SON_GONDERIMTAR" = NULL, "USS_SONUCKODU" = NULL
            WHERE "ONKAYIT_SIRANO" = $1 AND "USS_SON_GONDERIMTAR" IS NOT NULL
            """);
        cmd.Parameters.AddWithValue(OnkayitId);
        var count = await cmd.ExecuteNonQueryAsync();
        return count == 0
            ? $"Ön kayıt {OnkayitId} için gönderilmiş {Tur} veri seti yok."
            : $"{count} veri seti silindi.";
    }
}
