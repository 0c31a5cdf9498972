/*
 * Serves department lookups by handing each request straight to IDepartmentSvc and returning its
 * result through RaldezaStatus. Unlike DeathController, no action here carries an AuthorizePerm
 * attribute.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using LanroNix.AspNetCore.Controllers;
using LanroNix.AspNetCore.Hbys.Controllers;
using Microsoft.AspNetCore.Mvc;
using Lanronix.SivitCare.Api.Model.Dto.Response;
using Lanronix.SivitCare.Api.Services.Contracts;

namespace Lanronix.SivitCare.Api.Controllers;

public class DepartmentController : HbysAuthorizedController
{
    private readonly IDepartmentSvc _departmentSvc;

    public DepartmentController(IDepartmentSvc departmentSvc) => _departmentSvc = departmentSvc;

    [HttpGet]
    public async Task<ActionResult<IEnumerable<DepartmentRes>>> GetAll()
        => RaldezaStatus(await _departmentSvc.GetAllAsync());
    
    /// <summary>
    /// When the query string has no key, model binding leaves the string null, and that null
    /// reaches the service unchanged.
    /// </summary>
    [HttpGet("consultation")]
    public async Task<ActionResult<IEnumerable<DepartmentRes>>> GetSearchConsultationDepartments([FromQuery] string key)
        => RaldezaStatus(await _departmentSvc.GetSearchConsultationDepartmentsAsync(key));
}
