using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Net;
using System.Threading.Tasks;
using Lanronix.SivitCare.Api.Model.Dto;
using Lanronix.SivitCare.Api.Model.Dto.ReportDto.Requests;
using Lanronix.SivitCare.Api.Model.Dto.ReportDto.Responses;
using Lanronix.SivitCare.Api.Services.Base;
using Lanronix.SivitCare.Api.Services.Contracts;
using Lanronix.SivitCare.Ef;
using Lanronix.SivitCare.Ef.Entities;
using LanroNix.AspNetCore.Hbys.Services.Contracts;
using LanroNix.Model.Dto;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;

namespace Lanronix.SivitCare.Api.Services
{
    public class IcFollowUpSvc : CrudSvc<IcFollowUp, IcFollowUpDto, IcFollowUpDto>, IIcFollowUpSvc
    {
        public IcFollowUpSvc(
            SivitCareContext context,
            IStringLocalizer<SivitCareRes> localizer,
            ICurrentUserSvc currentUserSvc
        )
            : base(context, localizer, currentUserSvc) { }

        protected override DbSet<IcFollowUp> Table => _context.IcFollowUp;

        /// <summary>
        /// The AddIfNotExists function adds a new IcFollowUp record to the database if one does not already exists with that
        /// Onkayit ID.
        /// </summary>
        /// <param name="entity">The IcFollowUp entity to be added to the database.</param>
        public async ValueTask AddIfNotExists(IcFollowUp entity)
        {
            // At most one record per OnkayitId is added through this path. If one exists, the
            // entity is neither added nor committed.
            if (await _context.IcFollowUp.AnyAsync(a => a.OnkayitId == entity.OnkayitId))
            {
                return;
            }

        await _context.IcFollowUp.AddAsync(entity);
        // Nothing is persisted until this commit, so the record is not visible to other queries
        // before it.
        await CommitAsync();
    }

    /// <summary>
    /// The RollBackAsync function is used to update the IcFollowUp table in the database. The function
    /// will return a status code of 200 if successful, 204 if the exit date is not set, and 500 otherwise.
    /// </summary>
    /// <param name="dto">The IcFollowUpRoolBackDtoReq object that contains the data to be updated.</param>
    /// <returns>A task that represents the asynchronous operation.</returns>
    public async Task<StatusDto> RollBackAsync(IcFollowUpRoolBackDtoReq dto)
    {
        StatusDto status = new();
        IcFollowUpRoolBackDtoRes roolbackData = new();
        try
        {
            // The newest row for the pre-register is the one with the highest Id. If none exists,
            // retVal is null, the property access below throws, and the catch returns 500.
            var retVal = await _context.IcFollowUp.Where(w => w.OnkayitId == dto.preRequestId).OrderByDescending(o => o.Id).FirstOrDefaultAsync();
            // Values are written back only when an exit date is set; otherwise the method falls
            // through to 204. The dto can carry a null CikisTarihi, which clears the discharge
            // again.
            if(retVal.CikisTarihi.HasValue){
                retVal.CikisOturumKodu = dto.CikisOturumKodu;
                retVal.CikisIslemYapan = dto.CikisIslemYapan;
                retVal.CikisTarihi = dto.CikisTarihi;

                await _context.SaveChangesAsync();
                return new StatusDto{Code = 200,IsSuccess = true,Msg = "Success",Detail = ""};
            }
        }
        catch (System.Exception e)
        {
            return new StatusDto{Code = 500,IsSuccess = false,Msg = "Error",Detail = e.Message};
        }
        return new StatusDto{Code = 204,IsSuccess = false,Msg = "",Detail = ""};
    }

    /// <summary>
    /// The GetAllAsync function is a function that takes in an integer and returns
    /// a StatusDto object containing an IEnumerable of IcFollowUpDtos. The GetAllAsync
    /// function uses the Linq syntax to filter through the IcFollowUp table, selecting
    /// all records where the PreRegisterId matches what was passed into the function.
    /// </summary>
    /// <param name="preRegisterId">The id of the pre-register in the database.</param>
    /// <returns>A statusdto containing an ienumerable of icfollowdtos, marked as no content when it is empty.</returns>
    public async Task<StatusDto<IEnumerable<IcFollowUpDto>>> GetAllAsync(int preRegisterId)
    {
        StatusDto<IEnumerable<IcFollowUpDto>> status = new();
        status.Result = await _context.IcFollowUp.Where(w => w.OnkayitId == preRegisterId).Select(ToDto()).ToListAsync();

        // When empty, Result stays an empty list rather than null, and only the status code
        // changes to NoContent.
        if (status.Result.Any() == false)
        {
            status.Set(HttpStatusCode.NoContent);
        }

        return status;
    }

    /// <summary>
    /// The GetLatestAsync function returns the latest IcFollowUp record for a given PreRegisterId.
    /// It does this by first selecting all records that match the PreRegisterId and then ordering them
    /// in descending order (so that the most recent record is at the top). Then it selects only
    /// the first record, which will be the most recent one because of that ordering. If there are no results,
    /// then the status is set to no content.
    /// </summary>
    /// <param name="preRegisterId">The id of the pre-register.</param>
    /// <returns>The latest record in the database for a specific pre-register.</returns>
    public async Task<StatusDto<IcFollowUpDto>> GetLatestAsync(int preRegisterId)
    {
        StatusDto<IcFollowUpDto> status = new();

        // The ordering is applied to the projected Id, which equals the entity Id, so this still
        // picks the newest row.
        status.Result = await _context.IcFollowUp.Where(w => w.OnkayitId == preRegisterId).Select(ToDto()).OrderByDescending(o => o.Id).FirstOrDefaultAsync();

        if (status.Result is null)
        {
            status.Set(HttpStatusCode.NoContent);
        }

        return status;
    }

    /// <summary>
    /// The CheckAndSetLastDischargeDateAsync function is used to check if the last discharge date has been set for a given pre-register.
    /// If it has not, then this function will set it to the current date and time and return the previous values in an StatusDto object
    /// along with some other information about what happened during its execution.
    /// </summary>
    /// <param name="preRegisterId">The id of the patient that is registered for the hospital.</param>
    /// <returns>A statusdto containing the previous exit values.</returns>
    public async Task<StatusDto<IcFollowUpRoolBackDtoRes>> CheckAndSetLastDischargeDateAsync(int preRegisterId)
    {
        StatusDto<IcFollowUpRoolBackDtoRes> status = new();
        IcFollowUpRoolBackDtoRes roolbackData = new();
        try
        {
            var retVal = await _context.IcFollowUp.Where(w => w.OnkayitId == preRegisterId).OrderByDescending(o => o.Id).FirstOrDefaultAsync();
            // Only a record with no exit date is discharged. The previous values are captured
            // first so that RollBackAsync can restore them. The captured CikisTarihi is therefore
            // always null here.
            if(!retVal.CikisTarihi.HasValue){
                roolbackData.CikisOturumKodu= retVal.CikisOturumKodu;
                roolbackData.CikisIslemYapan= retVal.CikisIslemYapan;
                roolbackData.CikisTarihi= retVal.CikisTarihi;

                retVal.CikisOturumKodu = _currentUserSvc.Sid;
                retVal.CikisIslemYapan = _currentUserSvc.UserId;
                // Local server time, the same clock used for GirisTarihi in AddOtherProperty.
                retVal.CikisTarihi = DateTime.Now;

                await _context.SaveChangesAsync();
                return new StatusDto<IcFollowUpRoolBackDtoRes>{Code = 200, IsSuccess = true, Msg = "Success", Detail = "",Result = roolbackData};
            }
        }
        catch (System.Exception err)
        {
            return new StatusDto<IcFollowUpRoolBackDtoRes>{Code = 500, IsSuccess = false, Msg = "Error", Detail = err.Message,Result = roolbackData};
        }
        // An exit date is already set, so nothing is saved. Result holds an empty rollback object.
        return new StatusDto<IcFollowUpRoolBackDtoRes>{Code = 204, IsSuccess = false, Msg = "Çıkış tarihi boş değil", Detail = "",Result = roolbackData};
    }

    /// <summary>
    /// The AddValidAsync function is used to validate the PreRegisterId.
    /// If it is not valid, then a StatusDto object with Code = 404 and Msg = &quot;NotFoundDatabase&quot; are set.
    /// </summary>
    /// <param name="status">The status object that is returned to the caller.</param>
    /// <param name="dto">The IcFollowUpDto object that is being added to the database.</param>
    /// <returns>A statusdto object.</returns>
    protected override async Task AddValidAsync(StatusDto<IcFollowUpDto> status, IcFollowUpDto dto)
    {
        // This only marks the status as 404 and does not throw.
        if (await _context.Onkayit.AnyAsync(a => a.Id == dto.PreRegisterId) == false)
        {
            status.Set(HttpStatusCode.NotFound, _localizer["NotFoundDatabase", "PreRegisterId"]);
        }
    }

    /// <summary>
    /// The AddOtherProperty function is a method that is used to add additional properties to the IcFollowUp entity.
    /// This method sets the GirisTarihi, GirisIslemYapan and GirisOturumKodu properties of an IcFollowUp entity.
    /// </summary>
    /// <param name="entity">The entity to be added.</param>
    protected override void AddOtherProperty(IcFollowUp entity)
    {
        // The base properties are set first, so these entry audit fields take precedence over
        // anything the base assigns to them.
        base.AddOtherProperty(entity);
        entity.GirisTarihi = DateTime.Now;
        entity.GirisIslemYapan = _currentUserSvc.UserId;
        entity.GirisOturumKodu = _currentUserSvc.Sid;
    }

    /// <summary>
    /// The NewEntity function returns a new IcFollowUp entity.
    /// If an IcFollowUp already exists for the dto's PreRegisterId, then it returns that entity.
    /// Otherwise, it creates a new one.
    /// </summary>
    /// <param name="dto">The IcFollowUpDto object that is being passed in.</param>
    /// <returns>The entity to be added.</returns>
    protected override IcFollowUp NewEntity(IcFollowUpDto dto)
    {
        // The first match is taken without ordering. If several records share the pre-register,
        // which one is reused is not fixed.
        var entity = _context.IcFollowUp.FirstOrDefault(f => f.OnkayitId == dto.PreRegisterId);
        if (entity is not null)
        {
            return entity;
        }

        // A missing pre-register leaves KimlikNo null rather than failing here.
        Onkayit? onkayit = _context.Onkayit.FirstOrDefault(f => f.Id == dto.PreRegisterId);
        entity = new IcFollowUp
        {
            KimlikNo = onkayit?.KimlikNo
        };

        return entity;
    }

    /// <summary>
    /// The Delete function removes the IcFollowUp from the database.
    /// </summary>
    /// <param name="entity">The IcFollowUp entity to be deleted.</param>
    protected override void Delete(ref IcFollowUp entity)
    {
        _context.IcFollowUp.Remove(entity);
    }

    /// <summary>
    /// The ToEntity function is a helper function that converts the IcFollowUpDto object into an entity.
    /// The ToEntity function takes two arguments:
    /// 1) A reference to the entity that will be converted, and
    /// 2) The dto itself.
    /// </summary>
    /// <param name="entity">The entity to be converted.</param>
    /// <param name="dto">The dto that will be converted.</param>
    protected override void ToEntity(ref IcFollowUp entity, IcFollowUpDto dto)
    {
        entity.Derece = dto.Degree;
        entity.OnkayitId = dto.PreRegisterId;
    }

        /// <summary>
        /// The ToDto function is used to create a new IcFollowUpDto object from an IcFollowUp Ef entity.
        /// The function takes in the IcFollowUp Ef entity and returns an IcFollowUpDto.
        /// </summary>
        protected override Expression<Func<IcFollowUp, IcFollowUpDto>> ToDto()
        {
            return up => new IcFollowUpDto
            {
                Id = up.Id,
                Degree = up.Derece,
                PreRegisterId = up.OnkayitId ?? 0,
                Date = up.GirisTarihi,
                UserId = up.GirisIslemYapan,
                User = _context.Kullanicilar.Where(w => w.Id == up.GirisIslemYapan).Select(s => s.AdSoyad).FirstOrDefault()
            };
        }
    }
}
