// Stand-in for the main HBYS API ("karmedapi"): the diagnosis (TANI_ONTANI) calls that 008 PatientDiagnosisSvc sends,
// done with SQL on the hbys database. TURU: 1 draft (taslak), 2 definitive (kesin); ANA_EK_TANI: 0 additional, 1 main.
using Npgsql;

namespace HbysApi;

public class DiagnosisStore
{
    private const int Draft = 1;

    private readonly NpgsqlDataSource _db;

    public DiagnosisStore(string connectionString) => _db = NpgsqlDataSource.Create(connectionString);

    public record Eklenen(bool Islem, string Aciklama, decimal Icd10Id, string TaniKodu, string TaniAdi, decimal TaniOntaniId);
    public record EklemeCevap(bool Islem, string Aciklama, List<Eklenen> Tanilar);
    public record Cevap(bool Islem, string Aciklama);

    private NpgsqlCommand Command(string sql, params object[] values)
    {
        var cmd = _db.CreateCommand(sql);
        foreach (var v in values) cmd.Parameters.Add(new NpgsqlParameter { Value = v ?? DBNull.Value });
        return cmd;
    }

    /// <summary>api/hastakabul/taniekle: adds the diagnoses (ICD-10 ids) to the stay as drafts.</summary>
    public async Task<EklemeCevap> AddAsync(int? stayId, IEnumerable<(int? Icd10Id, int? TaniTuru)> diagnoses)
    {
        await using (var stay = Command("""SELECT 1 FROM "ONKAYIT" WHERE "SIRA_NO" = $1""", stayId))
            if (await stay.ExecuteScalarAsync() == null)
                return new EklemeCevap(false, $"Ön kayıt bulunamadı: {stayId}", new());

        var added = new List<Eklenen>();
        foreach (var (icdId, type) in diagnoses)
        {
            await using var icd = Command("""SELECT "KOD", "ACIKLAMA" FROM "ICD_10" WHERE "SIRA_NO" = $1""", icdId);
            await using var r = await icd.ExecuteReaderAsync();
            if (!await r.ReadAsync())
            {
                added.Add(new Eklenen(false, $"ICD-10 bulunamadı: {icdId}", icdId ?? 0, null, null, 0));
                continue;
            }
            var (code, name) = (r.GetString(0), r.GetString(1));
            await using var insert = Command("""
                INSERT INTO "TANI_ONTANI" ("KAYIT_SIRANO", "KIMLIK_NO", "PROTOKOL_NO", "YAT_POL", "POL_SER", "TANI_ONTANI",
                    "TANI_TURU", "TURU", "ANA_EK_TANI", "KAYIT_TARIHI", "YIL")
                SELECT o."SIRA_NO", o."KIMLIK_NO", COALESCE(o."YPROTOKOL_NO", o."PROTOKOL_NO", 0), COALESCE(o."YAT_POL", 'Y'),
                    o."POL_SER", $2, $3, $4, 0, $5, $6
                FROM "ONKAYIT" o WHERE o."SIRA_NO" = $1
                RETURNING "SIRA_NO"
                """, stayId, icdId, type ?? 0, Draft, DateTime.Now, DateTime.Now.Year);
            var id = (int)(await insert.ExecuteScalarAsync())!;
            added.Add(new Eklenen(true, null, icdId.Value, code, name, id));
        }
        return new EklemeCevap(added.All(a => a.Islem), added.All(a => a.Islem) ? null : "Tanı eklenemedi.", added);
    }

    /// <summary>api/hastakabul/anatani: the diagnosis becomes the stay's main diagnosis, the others additional.</summary>
    public async Task<Cevap> SetMainAsync(int? stayId, int? id)
    {
        await using var cmd = Command("""
            UPDATE "TANI_ONTANI" SET "ANA_EK_TANI" = CASE WHEN "SIRA_NO" = $2 THEN 1 ELSE 0 END
            WHERE "KAYIT_SIRANO" = $1 AND EXISTS (SELECT 1 FROM "TANI_ONTANI" WHERE "SIRA_NO" = $2 AND "KAYIT_SIRANO" = $1)
            """, stayId, id);
        return await cmd.ExecuteNonQueryAsync() > 0 ? new Cevap(true, null) : new Cevap(false, $"Tanı bulunamadı: {id}");
    }

    /// <summary>api/hastakabul/kesintani: sets the diagnosis' TURU (draft or definitive).</summary>
    public async Task<Cevap> SetTypeAsync(int? stayId, int? id, int? type)
    {
        await using var cmd = Command("""UPDATE "TANI_ONTANI" SET "TURU" = $3 WHERE "SIRA_NO" = $2 AND "KAYIT_SIRANO" = $1""", stayId, id, type);
        return await cmd.ExecuteNonQueryAsync() > 0 ? new Cevap(true, null) : new Cevap(false, $"Tanı bulunamadı: {id}");
    }

    /// <summary>api/hastakabul/tanisil: deletes the diagnosis of the stay.</summary>
    public async Task<Cevap> RemoveAsync(int? stayId, int? id)
    {
        await using var cmd = Command("""DELETE FROM "TANI_ONTANI" WHERE "SIRA_NO" = $2 AND "KAYIT_SIRANO" = $1""", stayId, id);
        return await cmd.ExecuteNonQueryAsync() > 0 ? new Cevap(true, null) : new Cevap(false, $"Tanı bulunamadı: {id}");
    }
}
