using Lanronix.VelviLio.Api.Model.Dto.Request;
using Lanronix.VelviLio.Api.Model.Dto.Response;
using Lanronix.VelviLio.Api.Services.Base;
using Lanronix.VelviLio.Ef;
using Lanronix.VelviLio.Ef.Entities;
using LanroNix.AspNetCore.Hbys.Services.Contracts;
using LanroNix.Model.Dto;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;
using System.Threading.Tasks;

namespace Lanronix.VelviLio.Api.Services;

public class MoveRestrictionSvc : CrudSvc<HareketKisitlama, MoveRestrictionRes, MoveRestrictionReq>
{
    public MoveRestrictionSvc(VelviLioContext context, IStringLocalizer<VelviLioRes> localizer, ICurrentUserSvc currentUserSvc) : base(context, localizer, currentUserSvc)
    {
    }

    protected override DbSet<HareketKisitlama> Table => _context.HareketKisitlama;

    protected override Task AddValidAsync(StatusDto<MoveRestrictionRes> status, MoveRestrictionReq dto)
    {
        return Task.CompletedTask;
    }

    protected override void AddOtherProperty(HareketKisitlama entity)
    {
        base.AddOtherProperty(entity);
        entity.IslemYapan = _currentUserSvc.UserId;
        entity.OturumKodu = _currentUserSvc.Sid;
    }

    protected override void Delete(ref HareketKisitlama entity)
    {
        Table.Remove(entity);
    }
}
