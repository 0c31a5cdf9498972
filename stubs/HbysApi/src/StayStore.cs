// Stand-in for the main HBYS API ("karmedapi"): the stay (ONKAYIT) operations, done with SQL on the hbys database.
using System.Collections.Concurrent;
using Npgsql;

namespace HbysApi;

public class StayStore
{
    // ODABILGISI.ODA_DURUM (RoomStatus): 1 empty, 2 occupied, 5 dirty.
    private const int RoomOccupied = 2;
    private const int RoomDirty = 5;

    private readonly NpgsqlDataSource _db;

    // The unit and physician a stay had before each transfer, so that a transfer can be undone.
    private readonly ConcurrentDictionary<int, Stack<(int PolSer, int PolSerAlt, int? Doktor)>> _transfers = new();

    public StayStore(string connectionString) => _db = NpgsqlDataSource.Create(connectionString);

    private record Stay(int Id, int KimlikNo, int PolSer, int PolSerAlt, int? Doktor, string Yatis, int? OdaNo,
        DateTime KayitTarihi, DateTime? DosyaAcmaTarihi, DateTime? CikisTarihi, int? CikisDurumuHazirlik);

    private async Task<Stay> GetStayAsync(int? id)
    {
        if (id is null) return null;
        await using var cmd = _db.CreateCommand(
            """SELECT "SIRA_NO", "KIMLIK_NO", "POL_SER", "POL_SER_ALT", "DOKTOR", "YATIS", "ODA_NO", "KAYIT_TARIHI", "DOSYA_ACMA_TARIH", "CIKIS_TARIHI", "CIKIS_DURUMU_HAZIRLIK" FROM "ONKAYIT" WHERE "SIRA_NO" = $1""");
        cmd.Parameters.AddWithValue(id.Value);
        await using var r = await cmd.ExecuteReaderAsync();
        if (!await r.ReadAsync()) return null;
        return new Stay(r.GetInt32(0), r.GetInt32(1), r.GetInt32(2), r.GetInt32(3), r.IsDBNull(4) ? null : r.GetInt32(4),
            r.IsDBNull(5) ? null : r.GetString(5), r.IsDBNull(6) ? null : r.GetInt32(6), r.GetDateTime(7),
            r.IsDBNull(8) ? null : r.GetDateTime(8), r.IsDBNull(9) ? null : r.GetDateTime(9), r.IsDBNull(10) ? null : r.GetInt32(10));
    }

    private async Task<int> ExecAsync(string sql, params object[] values)
    {
        await using var cmd = _db.CreateCommand(sql);
        foreach (var v in values) cmd.Parameters.Add(new NpgsqlParameter { Value = v ?? DBNull.Value });
        return await cmd.ExecuteNonQueryAsync();
    }

    private static IslemCevap Fail(string message) => new(false, message);
    private static IslemCevap Done() => new(true, null);

    public async Task<IslemCevap> AdmitAsync(int? stayId, int? bedId, int? unitId, int? nurseId)
    {
        var stay = await GetStayAsync(stayId);
        if (stay == null) return Fail($"Ön kayıt bulunamadı: {stayId}");
        if (stay.CikisTarihi != null) return Fail("Hastanın çıkışı yapılmış.");
        if (stay.Yatis == "Y") return Fail("Hasta kabul edilmiş.");
        if (bedId is null) return Fail("Yatak seçilmelidir.");

        await using var cmd = _db.CreateCommand("""SELECT "ODA_DURUM" FROM "ODABILGISI" WHERE "SIRA_NO" = $1""");
        cmd.Parameters.AddWithValue(bedId.Value);
        var status = await cmd.ExecuteScalarAsync();
        if (status == null) return Fail($"Yatak bulunamadı: {bedId}");
        if (status is int s && s == RoomOccupied) return Fail("Yatak dolu.");

        await ExecAsync("""
            UPDATE "ONKAYIT" SET "YATIS" = 'Y', "ODA_NO" = $2, "POL_SER_ALT" = COALESCE($3, "POL_SER_ALT"),
                "HASTA_HEMSIRESI" = COALESCE($4, "HASTA_HEMSIRESI"), "DOSYA_ACMA_TARIH" = COALESCE("DOSYA_ACMA_TARIH", $5)
            WHERE "SIRA_NO" = $1
            """, stay.Id, bedId, unitId, nurseId, DateTime.Now);
        await ExecAsync("""UPDATE "ODABILGISI" SET "ODA_DURUM" = $2 WHERE "SIRA_NO" = $1""", bedId, RoomOccupied);
        return Done();
    }

    public async Task<IslemCevap> TransferAsync(int? stayId, int? unitGroupId, int? unitId, int? physicianId)
    {
        var stay = await GetStayAsync(stayId);
        if (stay == null) return Fail($"Ön kayıt bulunamadı: {stayId}");
        if (stay.CikisTarihi != null) return Fail("Hastanın çıkışı yapılmış.");
        if (unitId is null) return Fail("Nakil edilecek servis seçilmelidir.");
        if (unitId == stay.PolSerAlt) return Fail("Hasta zaten bu serviste.");

        _transfers.GetOrAdd(stay.Id, _ => new Stack<(int, int, int?)>()).Push((stay.PolSer, stay.PolSerAlt, stay.Doktor));
        await ExecAsync("""
            UPDATE "ONKAYIT" SET "POL_SER" = COALESCE($2, (SELECT "SERVIS_SIRA" FROM "SERVIS_ALT" WHERE "SIRA_NO" = $3), "POL_SER"),
                "POL_SER_ALT" = $3, "DOKTOR" = COALESCE($4, "DOKTOR")
            WHERE "SIRA_NO" = $1
            """, stay.Id, unitGroupId, unitId, physicianId);
        return Done();
    }

    public async Task<bool> UndoTransferAsync(int stayId)
    {
        if (!_transfers.TryGetValue(stayId, out var history) || !history.TryPop(out var before)) return false;
        return await ExecAsync("""UPDATE "ONKAYIT" SET "POL_SER" = $2, "POL_SER_ALT" = $3, "DOKTOR" = $4 WHERE "SIRA_NO" = $1""",
            stayId, before.PolSer, before.PolSerAlt, before.Doktor) == 1;
    }

    public async Task<IslemCevap> CheckDischargeAsync(int? stayId, DateTime? date)
    {
        var stay = await GetStayAsync(stayId);
        if (stay == null) return Fail($"Ön kayıt bulunamadı: {stayId}");
        if (stay.CikisTarihi != null) return Fail("Hastanın çıkışı yapılmış.");
        if (date is null) return Fail("Taburcu tarihi girilmelidir.");
        if (date < (stay.DosyaAcmaTarihi ?? stay.KayitTarihi)) return Fail("Taburcu tarihi yatış tarihinden önce olamaz.");
        return Done();
    }

    public async Task<IslemCevap> DischargeAsync(int? stayId, int? status, DateTime? date)
    {
        var check = await CheckDischargeAsync(stayId, date);
        if (!check.Islem) return check;

        var stay = await GetStayAsync(stayId);
        await ExecAsync("""UPDATE "ONKAYIT" SET "CIKIS_TARIHI" = $2, "CIKIS_DURUMU" = $3 WHERE "SIRA_NO" = $1""", stay.Id, date, status);
        if (stay.OdaNo != null)
            await ExecAsync("""UPDATE "ODABILGISI" SET "ODA_DURUM" = $2 WHERE "SIRA_NO" = $1""", stay.OdaNo, RoomDirty);
        return Done();
    }

    public async Task<IslemCevap> PrepareDischargeAsync(int? stayId, int? status)
    {
        var stay = await GetStayAsync(stayId);
        if (stay == null) return Fail($"Ön kayıt bulunamadı: {stayId}");
        if (stay.CikisTarihi != null) return Fail("Hastanın çıkışı yapılmış.");
        if (status is null) return Fail("Taburcu durumu seçilmelidir.");
        await ExecAsync("""UPDATE "ONKAYIT" SET "CIKIS_DURUMU_HAZIRLIK" = $2 WHERE "SIRA_NO" = $1""", stay.Id, status);
        return Done();
    }

    public async Task<IslemCevap> ConfirmDischargeAsync(int? stayId, DateTime? date, int? status)
    {
        var stay = await GetStayAsync(stayId);
        if (stay == null) return Fail($"Ön kayıt bulunamadı: {stayId}");
        if (stay.CikisDurumuHazirlik == null) return Fail("Taburcu hazırlığı yapılmamış.");
        var done = await DischargeAsync(stayId, status ?? stay.CikisDurumuHazirlik, date);
        if (done.Islem)
            await ExecAsync("""UPDATE "ONKAYIT" SET "CIKIS_DURUMU_HAZIRLIK" = NULL WHERE "SIRA_NO" = $1""", stay.Id);
        return done;
    }

    /// <summary>Cancels the discharge of the stay; when it is not discharged, its discharge preparation.</summary>
    public async Task<IslemCevap> CancelDischargeAsync(int stayId)
    {
        var stay = await GetStayAsync(stayId);
        if (stay == null) return Fail($"Ön kayıt bulunamadı: {stayId}");
        if (stay.CikisTarihi != null)
        {
            await ExecAsync("""UPDATE "ONKAYIT" SET "CIKIS_TARIHI" = NULL, "CIKIS_DURUMU" = NULL WHERE "SIRA_NO" = $1""", stay.Id);
            if (stay.OdaNo != null)
                await ExecAsync("""UPDATE "ODABILGISI" SET "ODA_DURUM" = $2 WHERE "SIRA_NO" = $1""", stay.OdaNo, RoomOccupied);
            return Done();
        }

        if (stay.CikisDurumuHazirlik != null)
        {
            await ExecAsync("""UPDATE "ONKAYIT" SET "CIKIS_DURUMU_HAZIRLIK" = NULL WHERE "SIRA_NO" = $1""", stay.Id);
            return Done();
        }

        return Fail("Hastanın taburcu kaydı yok.");
    }

    /// <summary>Referral: a new inpatient stay of the same patient in the given unit; answers its id.</summary>
    public async Task<(int Id, string Error)> ReferAsync(int? stayId, int type, int? unitId, int? estimatedDays)
    {
        var stay = await GetStayAsync(stayId);
        if (stay == null) return (-1, $"Ön kayıt bulunamadı: {stayId}");
        if (unitId is null) return (-1, "Havale edilecek birim seçilmelidir.");

        await using var cmd = _db.CreateCommand("""
            INSERT INTO "ONKAYIT" ("KIMLIK_NO", "POL_SER", "POL_SER_ALT", "YAT_POL", "YPROTOKOL_NO", "KAYIT_TARIHI",
                "TAHMINI_YATACAGI_GUN", "ONKAYIT_TURU", "SABIT_KURUM_ID", "KURUM_KODU", "GRUP_TIPI", "HASTA_ADI", "SOYADI", "GELDI")
            SELECT o."KIMLIK_NO", COALESCE((SELECT "SERVIS_SIRA" FROM "SERVIS_ALT" WHERE "SIRA_NO" = $2), o."POL_SER"), $2, 'Y',
                (SELECT COALESCE(MAX("YPROTOKOL_NO"), 0) + 1 FROM "ONKAYIT"), $3, $4, $5, o."SABIT_KURUM_ID", o."KURUM_KODU",
                o."GRUP_TIPI", o."HASTA_ADI", o."SOYADI", o."GELDI"
            FROM "ONKAYIT" o WHERE o."SIRA_NO" = $1
            RETURNING "SIRA_NO"
            """);
        foreach (var v in new object[] { stay.Id, unitId, DateTime.Now, (object)estimatedDays ?? DBNull.Value, type })
            cmd.Parameters.Add(new NpgsqlParameter { Value = v });
        return ((int)(await cmd.ExecuteScalarAsync())!, null);
    }

    public async Task<OrderDateUpdateRes> UpdateServiceDatesAsync(int? stayId, DateTime? date, int[] serviceIds)
    {
        if (stayId is null || date is null || serviceIds.Length == 0)
            return new OrderDateUpdateRes(false, false, true, "Ön kayıt, tarih ve hizmetler girilmelidir.", null, 0);

        var count = await ExecAsync("""
            UPDATE "YUKLENEN_HIZMETLER" SET "ISLEM_TARIHI" = $2 WHERE "ONKAYIT_SIRANO" = $1 AND "SIRA_NO" = ANY($3)
            """, stayId, date, serviceIds);
        return count == 0
            ? new OrderDateUpdateRes(false, false, true, "Güncellenecek hizmet bulunamadı.", null, 0)
            : new OrderDateUpdateRes(true, true, false, null, $"{count} hizmetin tarihi güncellendi.", count);
    }
}
