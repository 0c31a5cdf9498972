// Order jobs whose code was written nowhere for the current data model: antibiotic usage, the application time of a
// planned application and the cure plans, written against the RECETE / RECETE_AYRINTI / ORDER_UYGULAMA_AYRINTI entities.
// Their only earlier code (OrderIslemSvc.LeftOut.cs files) was written for another data model: the antibiotic usage
// query for Oracle (ElriVo_Teknik, dbms_random, a XXX_TREE_XXX placeholder), the cure plans over a DbSet Gorev.
using LanroNix.AspNetCore.Hbys.Services.Contracts;
using LanroNix.Inpatient.Api.Model.Dto;
using LanroNix.Inpatient.Api.Model.Dto.Base;
using LanroNix.Inpatient.Api.Model.Dto.Entry;
using LanroNix.Inpatient.Api.Services.Base;
using LanroNix.Inpatient.Api.Services.Contracts;
using LanroNix.Inpatient.Ef;
using LanroNix.Inpatient.Ef.Entities.Enums;
using LanroNix.Model.Dto;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;

namespace LanroNix.Inpatient.Api.Services;

public partial class OrderIslemSvc : OrderBaseSvc, IOrderIslemSvc
{
    /// <summary>
    /// Set only by the constructor that takes IConfiguration; AntibioticUsageInformationAsync reads
    /// its Start and Granularity keys from it.
    /// </summary>
    private readonly IConfiguration _configuration;

    /// <summary>The service with the program's settings (AntibioticUsageInformation:*); the container takes this one.</summary>
    public OrderIslemSvc(ILogger<OrderIslemSvc> logger, InpatientContext context, ICurrentUserSvc currentUser,
        IPConstantsSvc pConstantsSvc, IKullaniciSvc kullaniciSvc, IStoreSvc storeSvc, IConfiguration configuration)
        : this(logger, context, currentUser, pConstantsSvc, kullaniciSvc, storeSvc)
        => _configuration = configuration;

    /// <summary>
    /// Antibiyotik kullanım bilgisi: hastanın protokolündeki antibiyotik (ECZ_URUN_KAYIT.ANTIBIYOTIK = 'T') order
    /// satırları ürün ürün; son <c>AntibioticUsageInformation:Start</c> günde uygulandığı gün sayısı
    /// (<c>AntibioticUsageInformation:Granularity</c> birimiyle sayılır) ve ilk / son kayıt tarihleri.
    /// </summary>
    public async Task<StatusDto<IEnumerable<AntibioticUsageInformationDto>>> AntibioticUsageInformationAsync(int protocolNo)
    {
        // On failure Result stays unset and the status carries HTTP 500 instead.
        StatusDto<IEnumerable<AntibioticUsageInformationDto>> status = new();
        // GetValue<int> yields 0 when the key is missing. The window is then make_interval(days =>
        // 0), so only applications at or after the current local time are counted.
        int start = _configuration.GetValue<int>("AntibioticUsageInformation:Start");
        // This is the date_trunc unit. With "day", applications at 08:00 and 20:00 on one day and
        // 08:00 on the next count as 2; with "hour" they count as 3. When the key is missing the
        // value is null, date_trunc returns null and every count is 0. An unknown unit makes
        // PostgreSQL raise an error, which lands in the catch below.
        string granularity = _configuration.GetValue<string>("AntibioticUsageInformation:Granularity");
        try
        {
            // The {0}-{3} placeholders are sent as parameters in the order granularity, start,
            // protocolNo, then the order-type codes as an int array for = ANY. The CASE matches
            // YPROTOKOL_NO for inpatient visits (YAT_POL 'Y') and PROTOKOL_NO otherwise. The LEFT
            // JOIN keeps drugs with no application rows; COUNT skips their nulls, giving 0. FILTER
            // limits only the day count, so MIN/MAX KAYIT_TARIHI span every record. Rows are
            // grouped by product name, so different products sharing a name merge. The column
            // aliases must match the DTO property names for mapping.
            status.Result = await _context.Database.SqlQueryRaw<AntibioticUsageInformationDto>(
                @"SELECT u.""URUN_ADI"" AS ""ProductName"",
                         (COUNT(DISTINCT date_trunc({0}::text, oua.""UYGULAMA_SAATI""))
                             FILTER (WHERE oua.""UYGULAMA_SAATI"" >= localtimestamp - make_interval(days => {1}::int)))::int AS ""HowManyDays"",
                         MIN(ra.""KAYIT_TARIHI"") AS ""FirstRecordDate"",
                         MAX(ra.""KAYIT_TARIHI"") AS ""LastRecordDate""
                  FROM ""RECETE"" r
                  JOIN ""ONKAYIT"" o ON o.""SIRA_NO"" = r.""KAYIT_SIRANO""
                  JOIN ""RECETE_AYRINTI"" ra ON ra.""RECETE_NO"" = r.""SIRA_NO""
                  JOIN ""ECZ_URUN_KAYIT"" u ON u.""SIRA_NO"" = ra.""ILAC_KODU"" AND ra.""ORDER_TURU"" = ANY({3})
                  LEFT JOIN ""ORDER_UYGULAMA_AYRINTI"" oua ON oua.""ORDERHIZMET_SIRANO"" = ra.""SIRA_NO""
                  WHERE (CASE WHEN o.""YAT_POL"" = 'Y' THEN o.""YPROTOKOL_NO"" ELSE o.""PROTOKOL_NO"" END) = {2}
                    AND u.""ANTIBIYOTIK"" = 'T'
                  GROUP BY u.""URUN_ADI""
                  ORDER BY MAX(ra.""KAYIT_TARIHI"") DESC",
                granularity, start, protocolNo, IlacSatiriTurleri.Select(t => (int)t).ToArray()).ToListAsync();
        }
        catch (Exception ex)
        {
            // Both the log entry and the message carry the method name, and the message also
            // carries the exception text.
            _logger.LogError(ex, nameof(AntibioticUsageInformationAsync));
            status.Set(System.Net.HttpStatusCode.InternalServerError, $"[{nameof(AntibioticUsageInformationAsync)}]->[{ex.Message}]");
        }
        return status;
    }

    /// <summary>Order uygulamasının planlanan zamanını (ORDER_UYGULAMA_AYRINTI.PLANLAMA_SAATI) değiştirir.</summary>
    public async Task<StatusDto<OrderBaseResponseDto>> UpdateOrderApplicationDateTime(UpdateOrderApplicationDateTimeEntry entry)
    {
        // Looks up the application-detail row by the entry's id; this one query is the only read
        // before the update.
        var application = await _context.OrderUygulamaAyrinti.FirstOrDefaultAsync(x => x.Id == entry.OrderApplyDetailId);
        // A missing row is reported inside Result with Success false; the outer status keeps its
        // default values.
        if (application == null)
            return new() { Result = new OrderBaseResponseDto { Success = false, ErrorMsg = "Order uygulaması bulunamadı." } };

        // Only the planned time changes; an already recorded UygulamaSaati is left as it is.
        application.PlanlamaSaati = entry.ScheduleDateTime;
        await _context.SaveChangesAsync();
        // The response returns the id of the updated row so the caller can match it.
        return new() { Result = new OrderBaseResponseDto { Success = true, Id = application.Id } };
    }

    /// <summary>
    /// Rutin/kürler: hastanın (yatış) order'ındaki satırların verilen gündeki uygulama planları, ürün/hizmet adı, doz,
    /// uygulanıp uygulanmadığı ve uygulanabilirliği ile. recipeId 0 ise hastanın bütün order'ları.
    /// </summary>
    private async Task<StatusDto<IEnumerable<OrderActiveCurePlanDto>>> AktifCurePlanListesi(int patientId, int recipeId, DateTime lDate)
    {
        // Builds a half-open window from midnight of lDate up to, but not including, the next
        // midnight. An lDate of 15:30 therefore covers the whole day, and a plan at exactly the
        // next midnight falls into the following day.
        var gun = lDate.Date;
        var ertesiGun = gun.AddDays(1);
        // The inner joins to detail, application plan and visit drop order lines that have no plan
        // row or visit. The left joins keep rows whose product, service item, identity, doctor or
        // department is missing. IlacKodu is joined to both the product table and the service-item
        // table, and the order type picks which name is used. Deleted and cancelled lines are left
        // out, and rows are ordered by plan time, then detail id.
        var list = await (from r in _context.Recete
                          join ra in _context.ReceteAyrinti on r.Id equals ra.ReceteNo
                          join oua in _context.OrderUygulamaAyrinti on ra.Id equals oua.OrderHizmetId
                          join o in _context.Onkayit on r.KayitSiraNo equals o.Id
                          join u in _context.EczUrunKayit on ra.IlacKodu equals u.Id into uj
                          from u in uj.DefaultIfEmpty()
                          join hk in _context.HizmetKalemi on ra.IlacKodu equals hk.Id into hkj
                          from hk in hkj.DefaultIfEmpty()
                          join kb in _context.KimlikBilgileri on o.KimlikId equals kb.Id into kbj
                          from kb in kbj.DefaultIfEmpty()
                          join dr in _context.Kullanicilar on r.DoktorId equals dr.Id into drj
                          from dr in drj.DefaultIfEmpty()
                          join sa in _context.ServisAlt on r.ServisAltId equals sa.Id into saj
                          from sa in saj.DefaultIfEmpty()
                          let ilacSatiri = IlacSatiriTurleri.Contains(ra.OrderTuru)
                          where r.KayitSiraNo == patientId && (recipeId == 0 || r.Id == recipeId)
                                && oua.PlanlamaSaati >= gun && oua.PlanlamaSaati < ertesiGun
                                && ra.Durumu != OrderStatus.SILINDI && ra.Durumu != OrderStatus.Iptal
                          orderby oua.PlanlamaSaati, ra.Id
                          select new OrderActiveCurePlanDto
                          {
                              // CanApply is true only while the plan has no application time, the
                              // line is not finished (a null Bitti counts as "F") and the plan is
                              // not cancelled. Barcode and QR flag are filled only for drug-type
                              // lines. Dose is V1 " x " V2, so 1 and 3 give "1 x 3".
                              DetailId = ra.Id,
                              PatientId = r.KayitSiraNo ?? 0,
                              RecipeId = r.Id,
                              DrugName = ra.OrderTuru == OrderType.Hizmet ? hk.TetkikIsmi : u.UrunAdi,
                              Dose = ra.V1 + " x " + ra.V2,
                              ScheduleTime = oua.PlanlamaSaati,
                              ApplicationTime = oua.UygulamaSaati,
                              Applied = oua.UygulamaSaati != null,
                              CanApply = oua.UygulamaSaati == null && (ra.Bitti ?? "F") != "T" && oua.Durumu != OrderStatus.Iptal,
                              Status = oua.Durumu,
                              AppliedQuantity = ra.Uygulandi,
                              InCaseOfNeed = ra.LuzumuHalinde == "T",
                              Explanation = oua.Sonuc,
                              OrderDetailNote = ra.Aciklama,
                              Barcode = ilacSatiri ? u.BarkodNo : null,
                              QRKodeAktif = ilacSatiri && u.QrKodZorunlu == "T",
                              PatientNameSurname = kb.PatientName + " " + kb.Surname,
                              Doctor = dr.FullName,
                              ServiceName = sa.ServisAdi
                          }).ToListAsync();
        // No matching plans yields an empty list, not an error.
        return new() { Result = list };
    }

    /// <summary>
    /// Bölümün aktif kürleri: kurumdaki yatan hastaların order'larında bitmemiş, iptal edilmemiş hizmet (HIZMET_KALEMI)
    /// satırları; bölüm (servis alt) verilmişse o bölümün order'ları.
    /// </summary>
    private async Task<StatusDto<IEnumerable<ActiveCurePlansDto>>> AktifAnaKurPlanListesi(int subDepatmrntId)
        => new() { Result = await AktifKurlar(r => subDepatmrntId == 0 || r.ServisAltId == subDepatmrntId) };

    /// <summary>Kullanıcının yetkili olduğu bölümlerin (SERVIS_YETKI) aktif kürleri.</summary>
    private async Task<StatusDto<IEnumerable<ActiveCurePlansDto>>> KullaniciAktifAnaKurPlanListesi()
    {
        // Distinct sub-department ids the current user is authorised for, skipping null entries.
        // With none, the Contains below matches nothing and the list is empty.
        var bolumler = await _context.ServisYetki.Where(sy => sy.Kullanici == _currentUser.UserId && sy.ServisAlt != null)
            .Select(sy => sy.ServisAlt).Distinct().ToListAsync();
        // The local id list is passed into the predicate, so EF translates it into an IN filter on
        // ServisAltId.
        return new() { Result = await AktifKurlar(r => bolumler.Contains(r.ServisAltId)) };
    }

    /// <summary>
    /// Shared query behind both cure-plan lists. The department predicate is applied to RECETE
    /// before the joins. The inner join to HIZMET_KALEMI keeps only lines whose IlacKodu is a
    /// service item. Rows must be service type, not finished, not deleted or cancelled, and belong
    /// to a current-institution inpatient visit (YatPol "Y") with no discharge date.
    /// </summary>
    private async Task<List<ActiveCurePlansDto>> AktifKurlar(System.Linq.Expressions.Expression<Func<Ef.Entities.Recete, bool>> bolum)
        => await (from r in _context.Recete.Where(bolum)
                  join ra in _context.ReceteAyrinti on r.Id equals ra.ReceteNo
                  join hk in _context.HizmetKalemi on ra.IlacKodu equals hk.Id
                  join o in _context.Onkayit on r.KayitSiraNo equals o.Id
                  where ra.OrderTuru == OrderType.Hizmet && (ra.Bitti ?? "F") != "T"
                        && ra.Durumu != OrderStatus.SILINDI && ra.Durumu != OrderStatus.Iptal
                        && o.SabitKurumId == _currentUser.InstutionId && o.YatPol == "Y" && o.CikisTarihi == null
                  select new ActiveCurePlansDto
                  {
                      // KurumKodu carries the visit's institution id and EkKod the service item's
                      // group code. Distinct merges lines of one visit that share note and service
                      // item.
                      KurumKodu = o.SabitKurumId,
                      KayitNo = o.Id,
                      Konu = ra.Aciklama,
                      TetkikIsmi = hk.TetkikIsmi,
                      Kod = hk.KodAra,
                      EkKod = hk.GrupKodu
                  }).Distinct().ToListAsync();
}
