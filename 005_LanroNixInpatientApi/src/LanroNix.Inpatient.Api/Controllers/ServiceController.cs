/*
 * Exposes one endpoint that returns the service list from IOrderIslemSvc and passes the result to
 * RaldezaStatus to form the response.
 */
using LanroNix.AspNetCore.Hbys.Attributes;
using LanroNix.AspNetCore.Hbys.Controllers;
using LanroNix.Inpatient.Api.Model.Dto;
using LanroNix.Inpatient.Api.Services.Contracts;
using LanroNix.Model.Dto;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;

namespace LanroNix.Inpatient.Api.Controllers
{
    [HbysDontCheckModulePermissions]
    public class ServiceController : HbysAuthorizedController
    {
        private readonly ILogger<ServiceController> _logger;
        private readonly IOrderIslemSvc _orderIslemSvc;

        public ServiceController(ILogger<ServiceController> logger, IOrderIslemSvc orderIslemSvc)
        {
            _logger = logger;
            _orderIslemSvc = orderIslemSvc;
        }

        [HttpGet("UserServiceList")]
        public async Task<ActionResult<IEnumerable<ServiceListDto>>> UserServiceList()
        {
            // ServiceList takes no arguments, so this action reads nothing from the request and
            // makes the same call for every caller.
            var result = await _orderIslemSvc.ServiceList();
            return RaldezaStatus(result);
        }
    }
}
