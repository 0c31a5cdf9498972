/*
 * Offers six report queries, each an HTTP POST that takes the same DefaultReportReqDto body,
 * awaits the matching IReportSvc list method and returns its result through the inherited
 * RaldezaStatus helper. Every one of them needs only View permission on the "reports" key. POST is
 * used to send the shared request body while access stays at View level. The ventilator and
 * monitor reports share the ReceivingDataPatientReportDto row type and differ only in the service
 * method they call.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using LanroNix.AspNetCore.Hbys.Controllers;
using LanroNix.Model.Dto;
using Lanronix.SivitCare.Api.Middleware.Permission.Attributes;
using Lanronix.SivitCare.Api.Middleware.Permission.Enums;
using Lanronix.SivitCare.Api.Model.Dto.ReportDto.Requests;
using Lanronix.SivitCare.Api.Model.Dto.ReportDto.Responses;
using Lanronix.SivitCare.Api.Services.Contracts;
using Microsoft.AspNetCore.Mvc;

namespace Lanronix.SivitCare.Api.Controllers
{
    public class ReportController : HbysAuthorizedController
    {
        /// <summary>
        /// Set once by the constructor through dependency injection and only read by the report
        /// actions.
        /// </summary>
        private readonly IReportSvc _reportSvc;

        public ReportController(IReportSvc reportSvc)
        {
            _reportSvc = reportSvc;
        }

        /// <summary>
        /// Routes come from [action], so the URL uses the controller method name
        /// (StagedPressureSoresReports), which differs from the service method name; renaming the
        /// action changes the endpoint.
        /// </summary>
        [HttpPost("[action]")]
        [AuthorizePerm("reports", CrudType.View)]
        public async Task<ActionResult<IEnumerable<StagedPressureSoreReportDto>>> StagedPressureSoresReports(
            [FromBody] DefaultReportReqDto request)
        {
            var result = await _reportSvc.StagedPressureSoreReportList(request);
            return RaldezaStatus<IEnumerable<StagedPressureSoreReportDto>>(result);
        }

        [HttpPost("[action]")]
        [AuthorizePerm("reports", CrudType.View)]
        public async Task<ActionResult<IEnumerable<IntubationPatientReportDto>>> IntubationPatientsReports(
            [FromBody] DefaultReportReqDto request)
        {
            var result = await _reportSvc.IntubationPatientsReportList(request);
            return RaldezaStatus<IEnumerable<IntubationPatientReportDto>>(result);
        }

        [HttpPost("[action]")]
        [AuthorizePerm("reports", CrudType.View)]
        public async Task<ActionResult<IEnumerable<SepticShockPatientReportDto>>> SepticShockPatientsReports(
            [FromBody] DefaultReportReqDto request)
        {
            var result = await _reportSvc.SepticShockPatientsReportList(request);
            return RaldezaStatus<IEnumerable<SepticShockPatientReportDto>>(result);
        }

        [HttpPost("[action]")]
        [AuthorizePerm("reports", CrudType.View)]
        public async Task<ActionResult<IEnumerable<SepsisStatusPatientReportDto>>> SepsisStatusPatientsReports(
            [FromBody] DefaultReportReqDto request)
        {
            var result = await _reportSvc.SepsisStatusPatientsReportList(request);
            return RaldezaStatus<IEnumerable<SepsisStatusPatientReportDto>>(result);
        }
        
        /// <summary>
        /// A change to ReceivingDataPatientReportDto affects this action and the monitor action
        /// alike, since both declare and return lists of it.
        /// </summary>
        [HttpPost("[action]")]
        [AuthorizePerm("reports", CrudType.View)]
        public async Task<ActionResult<IEnumerable<ReceivingDataPatientReportDto>>> ReceivingVentilatorDataPatientsReports(
            [FromBody] DefaultReportReqDto request)
        {
            var result = await _reportSvc.ReceivingVentilatorDataPatientReportList(request);
            return RaldezaStatus<IEnumerable<ReceivingDataPatientReportDto>>(result);
        }


        /// <summary>
        /// Same request type and permission as the other reports; the only difference from the
        /// ventilator action is the call to ReceivingMonitorDataPatientReportList.
        /// </summary>
        [HttpPost("[action]")]
        [AuthorizePerm("reports", CrudType.View)]
        public async Task<ActionResult<IEnumerable<ReceivingDataPatientReportDto>>> ReceivingMonitorDataPatientsReports(
            [FromBody] DefaultReportReqDto request)
        {
            var result = await _reportSvc.ReceivingMonitorDataPatientReportList(request);
            return RaldezaStatus<IEnumerable<ReceivingDataPatientReportDto>>(result);
        }
    }
}
