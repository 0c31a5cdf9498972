/*
 * Stores and reads urinary catheter follow-up records for one pre-registration through the generic
 * CrudSvc base. This class plugs into that base by supplying the table, the request-to-entity
 * mapping, the response projection, and the stamping and deletion hooks. ToEntity copies request
 * values onto entities and converts boolean answers through extension methods. Reads go back
 * through the ToDto expression, so the mapping runs inside the EF query. Delete only sets Goster
 * to -1, and GetAllAsync shows only rows whose Goster is null, so those two hooks must stay in
 * agreement.
 */
#region

using LanroNix.AspNetCore.Hbys.Services.Contracts;
using LanroNix.Model.Dto;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Model.Dto.Response;
using Lanronix.SivitCare.Api.Services.Base;
using Lanronix.SivitCare.Api.Services.Contracts;
using Lanronix.SivitCare.Api.Utils.Extensions;
using Lanronix.SivitCare.Ef;
using Lanronix.SivitCare.Ef.Entities;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Net;
using System.Threading.Tasks;

#endregion

namespace Lanronix.SivitCare.Api.Services;

public class NpUrinaryCatheterSvc :
    CrudSvc<HmsUrinerKatetTakOnlem, NpUrinaryCatheterRes, NpUrinaryCatheterReq>,
    INpUrinaryCatheterSvc {
    public NpUrinaryCatheterSvc(
        SivitCareContext context,
        IStringLocalizer<SivitCareRes> localizer,
        ICurrentUserSvc currentUserSvc) : base(
        context,
        localizer,
        currentUserSvc) {
    }

    protected override DbSet<HmsUrinerKatetTakOnlem> Table => _context.HmsUrinerKatetTakOnlm;

    /// <summary>
    /// Returns one pre-registration's visible records, newest Tarih first. A pre-registration with
    /// no records gets an empty list with NoContent status rather than null.
    /// </summary>
    public async Task<StatusDto<IEnumerable<NpUrinaryCatheterRes>>> GetAllAsync(int preRegisterId) {
        var status = new StatusDto<IEnumerable<NpUrinaryCatheterRes>>() {
            Result = await Table
                          .Where(w => w.OnkayitId == preRegisterId && w.Goster == null)
                          .OrderByDescending(o => o.Tarih)
                          .Select(ToDto())
                          .ToListAsync()
        };

        if (!status.Result.Any()) {
            status.Set(HttpStatusCode.NoContent);
        }

        return status;
    }


    /// <summary>
    /// The base stamping runs first, then the row records the local time and the current user's id.
    /// </summary>
    protected override void AddOtherProperty(HmsUrinerKatetTakOnlem entity) {
        base.AddOtherProperty(entity);

        entity.TransactionDate = DateTime.Now;
        entity.TransactionByUser = _currentUserSvc.UserId;
    }

    /// <summary>
    /// Adds no checks of its own; the status is left untouched and the task completes at once.
    /// </summary>
    protected override Task AddValidAsync(StatusDto<NpUrinaryCatheterRes> status, NpUrinaryCatheterReq dto) {
        return Task.CompletedTask;
    }

    /// <summary>
    /// This is a soft delete: the row stays in the table, but the -1 takes it out of the Goster ==
    /// null filter in GetAllAsync.
    /// </summary>
    protected override void Delete(ref HmsUrinerKatetTakOnlem entity) {
        entity.Goster = -1;
    }

    protected override void ToEntity(ref HmsUrinerKatetTakOnlem entity, NpUrinaryCatheterReq dto) {
        entity.Tarih = dto.Date;
        entity.IkinciKisi = dto.SecondPerson;
        entity.KatatereAlternatif = dto.CatheterAlternative.ToIntReturnOneTwo();
        entity.OnkayitId = dto.PreRegisterId;
        entity.TakiliGeldi = dto.CatheterArrivedInserted.ToStringReturnYesNo();
        entity.AseptikTeknigeUygun = dto.IsAsepticTechnique.ToIntReturnOneTwo();
        entity.IkiSaglikCalisani = dto.TwoHealthEmployee.ToIntReturnOneTwo();
        entity.KataterGerekliMi = dto.IsCatheterNecessary.ToIntReturnOneTwo();
        entity.UygOnceElHijyeni = dto.HandHygieneBeforeCatheter.ToIntReturnOneTwo();
        entity.UygSonraElHijyeni = dto.HandHygieneAfterCatheter.ToIntReturnOneTwo();
    }

    /// <summary>
    /// Only exact stored values read as true. A KatatereAlternatif of 1 is true, and any other
    /// number or null is false; TakiliGeldi is true only for "T". A null Tarih becomes the default
    /// value of its type.
    /// </summary>
    protected override Expression<Func<HmsUrinerKatetTakOnlem, NpUrinaryCatheterRes>> ToDto() {
        return o => new NpUrinaryCatheterRes {
            Date = o.Tarih.GetValueOrDefault(),
            Id = o.Id,
            CatheterAlternative = o.KatatereAlternatif == 1,
            SecondPerson = o.IkinciKisi,
            CatheterArrivedInserted = o.TakiliGeldi == "T",
            IsAsepticTechnique = o.AseptikTeknigeUygun == 1,
            IsCatheterNecessary = o.KataterGerekliMi == 1,
            PreRegisterId = o.OnkayitId,
            TwoHealthEmployee = o.IkiSaglikCalisani == 1,
            HandHygieneAfterCatheter = o.UygSonraElHijyeni == 1,
            HandHygieneBeforeCatheter = o.UygOnceElHijyeni == 1
        };
    }
}
