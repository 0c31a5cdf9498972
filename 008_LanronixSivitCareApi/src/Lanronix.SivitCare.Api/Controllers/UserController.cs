/*
 * Offers read-only user lookups: a filtered search, a list narrowed by DoctorAndNurseType, a
 * single user by id, and the current caller's user type. The class-level
 * HbysDontCheckModulePermissions attribute covers all four actions. The first three return the
 * service status through RaldezaStatus, while GetActiveUserType unwraps a nullable value directly.
 */
#region

using System.Collections.Generic;
using System.Threading.Tasks;
using Lanronix.SivitCare.Api.Model.Dto;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Model.Enums;
using Lanronix.SivitCare.Api.Services;
using Lanronix.SivitCare.Api.Services.Contracts;
using LanroNix.AspNetCore.Hbys.Attributes;
using LanroNix.AspNetCore.Hbys.Controllers;
using LanroNix.Model.Dto;
using Microsoft.AspNetCore.Mvc;

#endregion

namespace Lanronix.SivitCare.Api.Controllers;

[HbysDontCheckModulePermissions]
public class UserController : HbysAuthorizedController
{
    private readonly IUserSvc _userSvc;

    public UserController(IUserSvc userSvc)
    {
        _userSvc = userSvc;
    }

    [HttpGet("search")]
    public async Task<ActionResult<IEnumerable<UserDto>>> GetSearchUsers([FromQuery]UserFilterReq req)
    {
        var status = await _userSvc.GetSearchAsync(req);
        return RaldezaStatus(status);
    }

    [HttpGet("all")]
    public async Task<ActionResult<IEnumerable<UserDto>>> GetAll([FromQuery]DoctorAndNurseType doctorAndNurseType)
    {
        var status = await _userSvc.GetAllAsync(doctorAndNurseType);
        return RaldezaStatus(status);
    }

    [HttpGet("{id:int}")]
    public async Task<ActionResult<UserDto>> GetUserById([FromRoute]int id)
    {
        var status = await _userSvc.GetUserByIdAsync(id);
        return RaldezaStatus(status);
    }

    [HttpGet("getactiveusertype")]
    public async Task<ActionResult<DoctorAndNurseType>> GetActiveUserType()
    {
        var data = await _userSvc.GetActiveUserType();
        // When the nullable result has a value, the enum converts implicitly to
        // ActionResult<DoctorAndNurseType>; otherwise null is returned.
        return data.HasValue ? data.Value : null;
    }
}
