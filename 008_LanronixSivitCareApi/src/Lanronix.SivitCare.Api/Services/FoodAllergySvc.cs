/*
 * Manages food allergy records for a pre-registration id on top of a generic CRUD base, and serves
 * the category and food lists used to fill them. Categories are FaturaAlanlar rows marked "Alerjik
 * Besinler", and foods are FaturaAciklama rows linked to a category through UstNoId. The mapping
 * expression resolves category, food and user names with subqueries, so every read returns
 * readable names.
 */
using LanroNix.Model.Dto;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Model.Dto.Response;
using Lanronix.SivitCare.Api.Services.Base;
using Lanronix.SivitCare.Api.Services.Contracts;
using LanroNix.AspNetCore.Hbys.Services.Contracts;
using Lanronix.SivitCare.Ef;
using Lanronix.SivitCare.Ef.Entities;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Localization;
using System.Linq.Expressions;
using System.Net;
using LanroNix.Utils.Extensions;

namespace Lanronix.SivitCare.Api.Services;

public class FoodAllergySvc : CrudSvc<BesinAlerji, FoodAllergyRes, FoodAllergyReq>, IFoodAllergySvc
{
    #region Constructor
    public FoodAllergySvc(SivitCareContext context, IStringLocalizer<SivitCareRes> localizer,  ICurrentUserSvc currentUserSvc) : base(context, localizer, currentUserSvc)
    {
    }
    #endregion
    #region Base Overrides
    protected override DbSet<BesinAlerji> Table => _context.BesinAlerji;
    protected override void AddOtherProperty(BesinAlerji entity)
    {
        base.AddOtherProperty(entity);
        // Audit fields come from the current user service rather than the request, and the time is
        // local server time from DateTime.Now.
        entity.IslemYapan = _currentUserSvc.UserId;
        entity.OturumKodu = _currentUserSvc.Sid;
        entity.IslemTarihi = DateTime.Now;
    }
    #endregion
    #region Interface Methods
    public async Task<StatusDto<IEnumerable<FoodAllergyRes>>> GetAllByPreRegisterId(int preRegisterId)
    {
        StatusDto<IEnumerable<FoodAllergyRes>> status = new();
        // Records are matched on KimlikNo, newest first, and the ToDto expression is composed into
        // the same query so its name lookups run in the database.
        status.Result = await Table.Where(x => x.KimlikNo == preRegisterId).OrderByDescending(x => x.IslemTarihi).Select(ToDto()).ToListAsync();
        // An empty list is still returned as Result, and only the status code changes to
        // NoContent.
        if(!status.Result.Any())
            status.Set(HttpStatusCode.NoContent);
        return status;
    }
    public async Task<StatusDto<IEnumerable<FoodAllergyItemRes>>> GetFoodCategories()
    {
        StatusDto<IEnumerable<FoodAllergyItemRes>> status = new();
        status.Result = await _context.FaturaAlanlar.Where(x => x.AlanAciklama == "Alerjik Besinler").OrderBy(x => x.Id).Select(x=>new FoodAllergyItemRes {Id = x.Id, Name = x.AlanAdi}).ToListAsync();
        if(!status.Result.Any())
            status.Set(HttpStatusCode.NoContent);
        return status;
    }

    public async Task<StatusDto<IEnumerable<FoodAllergyItemRes>>> GetFoodNamesByFoodCategoryId(int foodCategoryId)
    {
        StatusDto<IEnumerable<FoodAllergyItemRes>> status = new();
        // Siralama acts as the food id within a category, and a null becomes 0; the pair (UstNoId,
        // Siralama) is what ToDto matches against BesinTuru and BesinId.
        status.Result = await _context.FaturaAciklama.Where(x => x.UstNoId == foodCategoryId).OrderBy(x=>x.Siralama).Select(x => new FoodAllergyItemRes{Id = x.Siralama ?? 0, Name = x.Aciklama}).ToListAsync();
        if(!status.Result.Any())
            status.Set(HttpStatusCode.NoContent);
        return status;
    }

    #endregion
    #region Rule Overrides
    /// <summary>
    /// No extra checks run before adding.
    /// </summary>
    protected override Task AddValidAsync(StatusDto<FoodAllergyRes> status, FoodAllergyReq dto) => Task.CompletedTask;
    /// <summary>
    /// The row is removed from the set, not flagged, so saving changes deletes it outright.
    /// </summary>
    protected override void Delete(ref BesinAlerji entity) => Table.Remove(entity);
    #endregion
    #region Enum And Mapping Expressions
    /// <summary>
    /// For BesinTuru 5 and BesinId 3, the category name comes from FaturaAlanlar Id 5 and the food
    /// name from FaturaAciklama with UstNoId 5 and Siralama 3; a missing row yields null.
    /// </summary>
    protected override Expression<Func<BesinAlerji, FoodAllergyRes>> ToDto() => entity => new FoodAllergyRes
    {
        Id = entity.Id,
        KimlikNo = entity.KimlikNo,
        BesinId = entity.BesinId,
        BesinTuru = entity.BesinTuru,
        BesinTuruAdi = _context.FaturaAlanlar.Where(x => x.Id == entity.BesinTuru && x.AlanAciklama == "Alerjik Besinler").Select(x => x.AlanAdi).FirstOrDefault(),
        BesinAdi = _context.FaturaAciklama.Where(x=>x.UstNoId == entity.BesinTuru && x.Siralama == entity.BesinId).Select(x=>x.Aciklama).FirstOrDefault(),
        DoktroKodu = entity.DoktroKodu,
        IslemYapanIsmi = _context.Kullanicilar.Where(w => (int?) w.Id == entity.IslemYapan).Select(s => s.AdSoyad).FirstOrDefault(),
        IslemYapan = entity.IslemYapan,
        OturumKodu = entity.OturumKodu,
        IslemTarihi = entity.IslemTarihi
    };
    protected override void ToEntity(ref BesinAlerji entity, FoodAllergyReq dto)
    {
            // A null Id becomes 0, and audit fields are not copied here because AddOtherProperty
            // sets them.
            entity.Id = dto.Id ?? 0;
            entity.KimlikNo = dto.KimlikNo;
            entity.BesinTuru = dto.BesinTuru;
            entity.BesinId = dto.BesinId;
            entity.DoktroKodu = dto.DoktroKodu;
    }
    #endregion
}
