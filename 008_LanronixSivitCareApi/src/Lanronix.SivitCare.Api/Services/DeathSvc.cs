/*
 * Stores and reads one death record per patient, built on the generic CrudSvc with OlumBilgi as
 * the entity, DeathReq as input and DeathRes as output. Reads go through GetQuery, which filters
 * by patient and projects each row with ToDto. Writes are gated by AddValidAsync and
 * SaveChangeValid, which report problems by setting the status, while ToEntity and
 * AddOtherProperty fill the entity. After an insert or update, the two selection lists in the
 * request are written as transaction-info rows of types 1900 and 1901 under the record's Id, and
 * ToDto reads them back by the same types.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Net;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;
using Lanronix.SivitCare.Api.Model.Dto;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Model.Dto.Response;
using Lanronix.SivitCare.Api.Services.Base;
using Lanronix.SivitCare.Api.Services.Contracts;
using Lanronix.SivitCare.Ef;
using Lanronix.SivitCare.Ef.Entities;
using Lanronix.SivitCare.Ef.Entities.Enums;
using LanroNix.AspNetCore.Hbys.Services.Contracts;
using LanroNix.Model.Dto;

namespace Lanronix.SivitCare.Api.Services;

/// <summary>
/// Overrides the CrudSvc hooks for the death table; the base class receives the context, localizer
/// and current-user service, and this class keeps only the transaction-info service for itself.
/// </summary>
public class DeathSvc : CrudSvc<OlumBilgi, DeathRes, DeathReq>, IDeathSvc
{
    /// <summary>
    /// Writes and removes the child rows that hold the death-type and autopsy selections for a
    /// record.
    /// </summary>
    private readonly ITransactionInfoSvc _transactionInfoSvc;

    public DeathSvc(SivitCareContext context, IStringLocalizer<SivitCareRes> localizer, ICurrentUserSvc currentUserSvc, ITransactionInfoSvc transactionInfoSvc) : base(context, localizer, currentUserSvc)
    {
        _transactionInfoSvc = transactionInfoSvc;
    }

    #region RecordCrudMethod

    /// <summary>
    /// Entity set used by GetQuery and Delete; the validation checks query _context.OlumBilgi
    /// directly, which is the same set.
    /// </summary>
    protected override DbSet<OlumBilgi> Table => _context.OlumBilgi;

    /// <summary>
    /// Returns the first death record whose KimlikNo matches, or a NoContent status with a
    /// localized message when none exists; for example, patientId 42 with no row gives a null
    /// Result and NoContent.
    /// </summary>
    public async Task<StatusDto<DeathRes>> GetByPatientIdAsync(int patientId)
    {
        var status = new StatusDto<DeathRes> { Result = await GetQuery(patientId).FirstOrDefaultAsync() };
        if (status.Result == null) status.Set(HttpStatusCode.NoContent, _localizer["RecordNotFound", patientId]);
        return status;
    }

    /// <summary>
    /// Filters on KimlikNo, the same column AddValidAsync treats as the patient id; because ToDto
    /// is an expression, the projection and its name lookups are translated into the database query
    /// rather than run in memory.
    /// </summary>
    private IQueryable<DeathRes> GetQuery(int patientId) => Table.Where(w => w.KimlikNo == patientId).Select(ToDto());

    protected override async Task AddValidAsync(StatusDto<DeathRes> status, DeathReq dto)
    {
        // A patient can have at most one death record, so a second insert is rejected with
        // Conflict, and the return skips the patient-existence check.
        if (await _context.OlumBilgi.AnyAsync(a => a.KimlikNo == dto.PatientId))
        {
            status.Set(HttpStatusCode.Conflict, nameof(dto.PatientId));
            return;
        }

        // The patient id must match a KimlikBilgi row, otherwise the status becomes NotFound.
        if (!await _context.KimlikBilgi.AnyAsync(a => a.Id == dto.PatientId))
            status.Set(HttpStatusCode.NotFound, _localizer["NotFoundDatabase", nameof(dto.PatientId)]);
    }

    /// <summary>
    /// Checks do not stop at the first failure: every check below runs and each failing one calls
    /// status.Set with BadRequest.
    /// </summary>
    protected override void SaveChangeValid(StatusDto<DeathRes> status, DeathReq dto)
    {
        base.SaveChangeValid(status, dto);

        // DateTime.MinValue is the value of an unset DateTime, so it counts as a missing death
        // date.
        if (dto.DeathDate == DateTime.MinValue)
            status.Set(HttpStatusCode.BadRequest, _localizer["MustHaveAValue", nameof(dto.DeathDate)]);
        // Zero doctor id, and zero or negative place values in the next checks, are treated as not
        // supplied.
        if (dto.DoctorId == 0) status.Set(HttpStatusCode.BadRequest, _localizer["MustHaveAValue", nameof(dto.DoctorId)]);
        if (dto.PlaceOfDeath <= 0)
            status.Set(HttpStatusCode.BadRequest, _localizer["MustHaveAValue", nameof(dto.PlaceOfDeath)]);
        if (dto.PlaceOfDeathType <= 0)
            status.Set(HttpStatusCode.BadRequest, _localizer["MustHaveAValue", nameof(dto.PlaceOfDeathType)]);

        // The ICD code is required only when the cause is Bilinmiyor; both null and 0 count as
        // missing.
        if (dto.DeathCause == DeathCause.Bilinmiyor)
            if (dto.DeathCauseIcd == null || dto.DeathCauseIcd == 0)
                status.Set(HttpStatusCode.BadRequest, _localizer["MustHaveAValue", nameof(dto.DeathCauseIcd)]);

        // Requires a TaniOnTani row for the request's PreRegisterId with OlumTaniTuru 1; this is a
        // synchronous database query inside the save check.
        if (!_context.TaniOnTani.Any(a => a.KayitId == dto.PreRegisterId && a.OlumTaniTuru == 1))
            status.Set(HttpStatusCode.BadRequest, _localizer["DeathDiagnosisEnter"]);

        // IsNullOrEmpty rejects null and "", but a whitespace-only value passes this check and the
        // one below.
        if (string.IsNullOrEmpty(dto.DuzenlemeOnaylayanTc))
            status.Set(HttpStatusCode.BadRequest, _localizer["BurialPermissionNotBlank"]);

        if (string.IsNullOrEmpty(dto.OlumNdnDegerlendirme))
            status.Set(HttpStatusCode.BadRequest, _localizer["DeathAssessmentInfoNotBlank"]);
    }

    /// <summary>
    /// Stamps the record time, the current user and the session code, and sets OlumOtopsi to 2,
    /// TesbitedenKurum to 1 and YatPol to "Y"; ToEntity also writes OlumOtopsi and TesbitedenKurum
    /// from the request, so whichever of the two runs later sets those columns.
    /// </summary>
    protected override void AddOtherProperty(OlumBilgi entity)
    {
        base.AddOtherProperty(entity);
        entity.KayitTarihi = DateTime.Now;
        entity.IslemYapan = _currentUserSvc.UserId;
        entity.OturumKodu = _currentUserSvc.Sid;
        entity.OlumOtopsi = 2;
        entity.TesbitedenKurum = 1;
        entity.YatPol = "Y";
    }

    /// <summary>
    /// Marks the entity for removal in the context; the transaction-info child rows are not touched
    /// here.
    /// </summary>
    protected override void Delete(ref OlumBilgi entity) => Table.Remove(entity);

    protected override async Task InsertAfterAsync(OlumBilgi entity, DeathReq dto)
    {
        // entity.Id becomes the ParentId of the child rows, and ToDto reads them back with UstId
        // equal to this Id and Turu 1900 or 1901.
        await base.InsertAfterAsync(entity, dto);
        // One after the other: both use the request's one SivitCareContext.
        await TransactionInfoAddOrRemoveAsync(entity.Id, dto.DeathTypes, 1900);
        await TransactionInfoAddOrRemoveAsync(entity.Id, dto.OtopsiDurumlari, 1901);
    }

    protected override async Task UpdateAfterAsync(OlumBilgi entity, DeathReq dto)
    {
        await base.UpdateAfterAsync(entity, dto);
        // One after the other: both use the request's one SivitCareContext.
        await TransactionInfoAddOrRemoveAsync(entity.Id, dto.DeathTypes, 1900);
        await TransactionInfoAddOrRemoveAsync(entity.Id, dto.OtopsiDurumlari, 1901);
    }

    /// <summary>
    /// Walks the list once: a selected item adds a row with Code set to the item id, the given Type
    /// and the parent id, and an unselected one removes the row for that parent and code. For
    /// example, [{Id 3, Select true}, {Id 5, Select false}] with type 1900 adds code 3 and removes
    /// code 5. A null list throws at items.Count.
    /// </summary>
    private async Task TransactionInfoAddOrRemoveAsync(int parentId, List<TransactionInfoItemDto> items, int type)
    {
        if (items.Count == 0) return;
        foreach (var item in items)
            if (item.Select)
            {
                await _transactionInfoSvc.AddAsync(new TransactionInfoReq
                {
                    Code = item.Id,
                    Type = type,
                    ParentId = parentId
                });
            }
            else
                await _transactionInfoSvc.RemoveAsync(parentId, item.Id);
    }

    #endregion

    #region Convert Entity To Dto

    /// <summary>
    /// Copies every request field onto the entity; bool fields are stored as "T" or "F" strings,
    /// which ToDto turns back with "T".Equals, so any other stored value reads as false.
    /// </summary>
    protected override void ToEntity(ref OlumBilgi entity, DeathReq dto)
    {
        entity.KimlikNo = dto.PatientId;
        entity.OnkayitId = dto.PreRegisterId;
        entity.ProtokolNo = dto.ProtocolNo;
        entity.DoktorKodu = dto.DoctorId;
        entity.OlumTarihi = dto.DeathDate;
        entity.OlumYeri = dto.PlaceOfDeath;
        entity.OlumYeriTuru = dto.PlaceOfDeathType;
        entity.AnneOlumuDurumu = dto.MotherDeathStatus;
        entity.DuzenleyenMemur = dto.EditedBy;
        entity.OlumNedeni = dto.DeathCause;
        entity.OlumNedeniIcd = dto.DeathCauseIcd;
        entity.BbAdisoyadi = dto.BbAdisoyadi;
        entity.BbAdresi = dto.BbAdresi;
        entity.BbDogumtarihi = dto.BbDogumtarihi;
        entity.BbTcno = dto.BbTcno;
        entity.Aciklama = dto.Aciklama;
        entity.OlumOlanIl = dto.OlumOlanIl;
        entity.OlumOlanIlce = dto.OlumOlanIlce;
        entity.OlumOtopsi = dto.OlumOtopsi;
        entity.TesbitedenKurum = dto.TesbitedenKurum;
        entity.GommeyeIzinVeren = dto.GommeyeIzinVeren;
        entity.SaglikKurulusunaGelisNedeni = dto.SaglikKurulusunaGelisNedeni;
        entity.SaglikKurulusunaGelisIcd = dto.SaglikKurulusunaGelisIcd;
        entity.OnedeniTesbitEdenKurumTuru = dto.OnedeniTesbitEdenKurumTuru;
        entity.OnedeniTesbitEdenKurum = dto.OnedeniTesbitEdenKurum;
        // true maps to "T" and false to "F"; the same mapping is used for the other flag columns
        // below.
        entity.OlumYaralanmaSonucuOlustu = dto.OlumYaralanmaSonucuOlustu ? "T" : "F";
        entity.IsyeriYaralanmasi = dto.IsyeriYaralanmasi ? "T" : "F";
        entity.YaralanmaTarihi = dto.YaralanmaTarihi;
        entity.YaralanmaYeri = dto.YaralanmaYeri;
        entity.OtopsiYapildi = dto.OtopsiYapildi ? "T" : "F";
        entity.OlumNedeniOtopsiIleBulundu = dto.OlumNedeniOtopsiIleBulundu ? "T" : "F";
        entity.OtopsiyleFazlaBilgiEdilir = dto.OtopsiyleFazlaBilgiEdilir ? "T" : "F";
        entity.NufusKagidiniImhaEden = dto.NufusKagidiniImhaEden;
        entity.ImhayiOnaylayan = dto.ImhayiOnaylayan;

        entity.DuzenlemeyiOnaylayan = dto.DuzenlemeyiOnaylayan;
        entity.ImhaTarihi = dto.ImhaTarihi;
        entity.ImhaOnayTarihi = dto.ImhaOnayTarihi;
        entity.DuzenlemeOnayTarihi = dto.DuzenlemeOnayTarihi;
        entity.DuzenlemeTarihi = dto.DuzenlemeTarihi;
        entity.DuzenlemeYapildigiYer = dto.DuzenlemeYapildigiYer;
        entity.KayitNo = dto.KayitNo;
        entity.OluDogum = dto.OluDogum ? "T" : "F";
        entity.BebekOlumu = dto.BebekOlumu ? "T" : "F";
        entity.DogumSaati = dto.DogumSaati;
        entity.OlenBebekAnneTc = dto.OlenBebekAnneTc;
        entity.OlenBebekAnneYasi = dto.OlenBebekAnneYasi;
        entity.OlenBebekAnneDogumSirasi = dto.OlenBebekAnneDogumSirasi;
        entity.OlenBebekAnneGebelikSuresi = dto.OlenBebekAnneGebelikSuresi;
        entity.OlenBebekAnneDogumAgirligi = dto.OlenBebekAnneDogumAgirligi;
        entity.DuzenlemeOnaylayanTc = dto.DuzenlemeOnaylayanTc;
        entity.SyaralanmaYeri = dto.SyaralanmaYeri;
        entity.BebekOlumNedeni = dto.BebekOlumNedeni;
        entity.DogumYontemi = dto.DogumYontemi;
        entity.DogumGercYer = dto.DogumGercYer;
        entity.GebelikAraligi = dto.GebelikAraligi;
        entity.GebelikSonucu = dto.GebelikSonucu;
        entity.GebelikSonlanmaTar = dto.GebelikSonlanmaTar;
        entity.SnOpProtokolNo = dto.SnOpProtokolNo;
        entity.SnIslemDurumu = dto.SnIslemDurumu;
        entity.SnIslemTarihi = dto.SnIslemTarihi;
        entity.SnOturumKodu = dto.SnOturumKodu;
        entity.SnMsvsDurum = dto.SnMsvsDurum;
        entity.NakledilecegiYer = dto.NakledilecegiYer;
        entity.OlumNdnDegerlendirme = dto.OlumNdnDegerlendirme;
        entity.SdogumAgirligi = dto.SdogumAgirligi;
        entity.UssSonuckodu = dto.UssSonuckodu;
        entity.UssSonGonderimtar = dto.UssSonGonderimtar;
        entity.GozBankasiEntegrasyon = dto.GozBankasiEntegrasyon;
        entity.Smsbilgilendirmezaman = dto.Smsbilgilendirmezaman;
    }

    /// <summary>
    /// Builds the response as an expression so the database evaluates it. A null death date becomes
    /// DateTime.Now when the query runs, and null doctor, place and cause values become 0. Doctor,
    /// staff and address names come from correlated lookups with FirstOrDefault, so an unmatched id
    /// yields a null name. Staff names are first name, a space, then surname. DeathTypes and
    /// OtopsiDurumlari rebuild the selection lists from IslemBilgileri rows of types 1900 and 1901,
    /// and every returned item has Select set to true.
    /// </summary>
    protected override Expression<Func<OlumBilgi, DeathRes>> ToDto()
        => i => new DeathRes
        {
            Id = i.Id,
            DeathDate = i.OlumTarihi.GetValueOrDefault(DateTime.Now),
            DoctorId = i.DoktorKodu.GetValueOrDefault(0),
            DoctorFullName = _context.DoktorBilgi
                .Where(w => w.Id == (i.DoktorKodu ?? 0))
                .Select(s => s.Adsoyad).FirstOrDefault(),
            PlaceOfDeath = i.OlumYeri.GetValueOrDefault(0),
            PlaceOfDeathType = i.OlumYeriTuru.GetValueOrDefault(0),
            MotherDeathStatus = i.AnneOlumuDurumu,
            EditedBy = i.DuzenleyenMemur,
            EditedNameBy = _context.Personel
                .Where(w => w.Id == (i.DuzenleyenMemur ?? 0))
                .Select(s => s.PersonelAdi + " " + s.Soyadi).FirstOrDefault(),
            DeathCause = i.OlumNedeni.GetValueOrDefault(0),
            DeathCauseIcd = i.OlumNedeniIcd,
            RecordTime = i.KayitTarihi.GetValueOrDefault(),
            BbAdisoyadi = i.BbAdisoyadi,
            BbAdresi = i.BbAdresi,
            BbDogumtarihi = i.BbDogumtarihi,
            BbTcno = i.BbTcno,
            Aciklama = i.Aciklama,
            OlumOlanIl = i.OlumOlanIl,
            OlumOlanIlce = i.OlumOlanIlce,
            ProvinceName = _context.SkrsAdres.Where(w => (int?)w.Id == i.OlumOlanIl).Select(s => s.Adi)
                .FirstOrDefault(),
            CountyName = _context.SkrsAdres.Where(w => (int?)w.Id == i.OlumOlanIlce).Select(s => s.Adi)
                .FirstOrDefault(),
            OlumOtopsi = i.OlumOtopsi,
            TesbitedenKurum = i.TesbitedenKurum,
            GommeyeIzinVeren = i.GommeyeIzinVeren,
            SaglikKurulusunaGelisNedeni = i.SaglikKurulusunaGelisNedeni,
            SaglikKurulusunaGelisIcd = i.SaglikKurulusunaGelisIcd,
            OnedeniTesbitEdenKurumTuru = i.OnedeniTesbitEdenKurumTuru,
            OnedeniTesbitEdenKurum = i.OnedeniTesbitEdenKurum,
            OlumYaralanmaSonucuOlustu = "T".Equals(i.OlumYaralanmaSonucuOlustu),
            IsyeriYaralanmasi = "T".Equals(i.IsyeriYaralanmasi),
            YaralanmaTarihi = i.YaralanmaTarihi,
            YaralanmaYeri = i.YaralanmaYeri,
            OtopsiYapildi = "T".Equals(i.OtopsiYapildi),
            OlumNedeniOtopsiIleBulundu = "T".Equals(i.OlumNedeniOtopsiIleBulundu),
            OtopsiyleFazlaBilgiEdilir = "T".Equals(i.OtopsiyleFazlaBilgiEdilir),
            NufusKagidiniImhaEden = i.NufusKagidiniImhaEden,
            NufusKagidiniImhaEdenAdSoyad = _context.Personel.Where(w => w.Id == i.NufusKagidiniImhaEden)
                .Select(s => s.PersonelAdi + " " + s.Soyadi).FirstOrDefault(),
            ImhayiOnaylayan = i.ImhayiOnaylayan,
            ImhayiOnaylayanAdSoyad = _context.Personel.Where(w => w.Id == i.ImhayiOnaylayan)
                .Select(s => s.PersonelAdi + " " + s.Soyadi).FirstOrDefault(),
            DuzenlemeyiOnaylayan = i.DuzenlemeyiOnaylayan,
            DuzenlemeyiOnaylayanAdSoyad = _context.Personel.Where(w => w.Id == i.DuzenlemeyiOnaylayan)
                .Select(s => s.PersonelAdi + " " + s.Soyadi).FirstOrDefault(),
            ImhaTarihi = i.ImhaTarihi,
            ImhaOnayTarihi = i.ImhaOnayTarihi,
            DuzenlemeOnayTarihi = i.DuzenlemeOnayTarihi,
            DuzenlemeTarihi = i.DuzenlemeTarihi,
            DuzenlemeYapildigiYer = i.DuzenlemeYapildigiYer,
            KayitNo = i.KayitNo,
            OluDogum = "T".Equals(i.OluDogum),
            BebekOlumu = "T".Equals(i.BebekOlumu),
            DogumSaati = i.DogumSaati,
            OlenBebekAnneTc = i.OlenBebekAnneTc,
            OlenBebekAnneYasi = i.OlenBebekAnneYasi,
            OlenBebekAnneDogumSirasi = i.OlenBebekAnneDogumSirasi,
            OlenBebekAnneGebelikSuresi = i.OlenBebekAnneGebelikSuresi,
            OlenBebekAnneDogumAgirligi = i.OlenBebekAnneDogumAgirligi,
            DuzenlemeOnaylayanTc = i.DuzenlemeOnaylayanTc,
            SyaralanmaYeri = i.SyaralanmaYeri,
            BebekOlumNedeni = i.BebekOlumNedeni,
            DogumYontemi = i.DogumYontemi,
            DogumGercYer = i.DogumGercYer,
            GebelikAraligi = i.GebelikAraligi,
            GebelikSonucu = i.GebelikSonucu,
            GebelikSonlanmaTar = i.GebelikSonlanmaTar,
            SnOpProtokolNo = i.SnOpProtokolNo,
            SnIslemDurumu = i.SnIslemDurumu,
            SnIslemTarihi = i.SnIslemTarihi,
            SnOturumKodu = i.SnOturumKodu,
            SnMsvsDurum = i.SnMsvsDurum,
            NakledilecegiYer = i.NakledilecegiYer,
            OlumNdnDegerlendirme = i.OlumNdnDegerlendirme,
            SdogumAgirligi = i.SdogumAgirligi,
            UssSonuckodu = i.UssSonuckodu,
            UssSonGonderimtar = i.UssSonGonderimtar,
            GozBankasiEntegrasyon = i.GozBankasiEntegrasyon,
            Smsbilgilendirmezaman = i.Smsbilgilendirmezaman,
            DeathTypes = _context.IslemBilgileri
                .Where(w => w.UstId == i.Id && w.Turu == 1900)
                .Select(s => new TransactionInfoItemDto { Id = s.Kodu, Select = true })
                .ToList(),
            OtopsiDurumlari = _context.IslemBilgileri
                .Where(w => w.UstId == i.Id && w.Turu == 1901)
                .Select(s => new TransactionInfoItemDto { Id = s.Kodu, Select = true })
                .ToList()
        };

    #endregion
}
