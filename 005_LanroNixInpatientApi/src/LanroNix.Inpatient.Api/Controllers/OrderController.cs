/*
 * Exposes the inpatient order HTTP endpoints, covering orders, their details, doses, applications,
 * cure plans, templates, signboards and stock requests. Each action hands its bound input, mostly
 * unchanged, to the injected order service and passes the service's result through RaldezaStatus
 * from the base controller to form the HTTP reply. The controller keeps no state between calls
 * beyond the injected dependencies, so the endpoints can be called in any order. Three actions
 * differ from the plain pass-through: AddDoses loops over its input, TemplateList builds its own
 * entry object, and SignboardTransactionList calls the service without awaiting.
 */
using LanroNix.AspNetCore.Controllers;
using LanroNix.AspNetCore.Hbys.Attributes;
using LanroNix.AspNetCore.Hbys.Controllers;
using LanroNix.Inpatient.Api.Model.Dto;
using LanroNix.Inpatient.Api.Model.Dto.Base;
using LanroNix.Inpatient.Api.Model.Dto.Entry;
using LanroNix.Inpatient.Api.Model.Dto.Response;
using LanroNix.Inpatient.Api.Services.Contracts;
using LanroNix.Model.Dto;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LanroNix.Inpatient.Api.Controllers
{
    /// <summary>
    /// The class-level attribute applies to every action below, and the base controller supplies
    /// RaldezaStatus, which every action uses to build its reply.
    /// </summary>
    [HbysDontCheckModulePermissions]
    public class OrderController : HbysAuthorizedController
    {
        /// <summary>
        /// Set once in the constructor and never reassigned, so these fields stay fixed for the
        /// life of the controller instance.
        /// </summary>
        private readonly ILogger<OrderController> _logger;
        private readonly IOrderIslemSvc _orderIslemSvc;
        private readonly IStoreSvc _storeSvc;

        /// <summary>
        /// ASP.NET Core creates a controller per request by default, resolving these three
        /// parameters from the dependency injection container.
        /// </summary>
        public OrderController(ILogger<OrderController> logger, IOrderIslemSvc orderIslemSvc, IStoreSvc storeSvc)
        {
            _logger = logger;
            _orderIslemSvc = orderIslemSvc;
            _storeSvc = storeSvc;
        }


        [HttpPost("NewRegistration")]
        public async Task<ActionResult<OrderBaseResponseDto>> NewRegistration(OrderNewRegistrationEntry entry)
        {
            var response = await _orderIslemSvc.NewRegistration(entry);
            return RaldezaStatus(response);
        }

        /// <summary>
        /// The template has no placeholder, so recipeId is bound from the query string, for example
        /// Delete?recipeId=15.
        /// </summary>
        [HttpDelete("Delete")]
        public async Task<ActionResult<StatusDto>> Delete(int recipeId)
        {
            var response = await _orderIslemSvc.Delete(recipeId);
            return RaldezaStatus(response);
        }

        [HttpPost("AddDose")]
        public async Task<ActionResult<OrderBaseResponseDto>> AddDose(AddDoseRequestEntry entry)
        {
            var response = await _orderIslemSvc.AddDose(entry);
            return RaldezaStatus(response);
        }

        /// <summary>
        /// Adds several doses in one request and reports the outcome of each one next to the entry
        /// that produced it.
        /// </summary>
        [HttpPost("AddDoses")]
        public async Task<ActionResult<IEnumerable<AddDosesDto>>> AddDoses(IEnumerable<AddDoseRequestEntry> entrys)
        {
            // The per-item results are gathered into a list and wrapped in a single status object,
            // so the reply is built by the same RaldezaStatus call the other actions use.
            var response = new StatusDto<List<AddDosesDto>>();
            var listDosesDto = new List<AddDosesDto>();
            // Items are handled one at a time in input order, and the result list keeps that
            // order. An empty sequence yields an empty list, and a null sequence throws when
            // enumeration starts.
            foreach (var item in entrys)
            {
                // The call is not awaited; reading .Result on the next line blocks until it
                // finishes, so the method runs synchronously despite being async. A faulted call
                // rethrows as an AggregateException, and doses added for earlier items are not
                // undone.
                var retur = _orderIslemSvc.AddDose(item);
                // The first .Result is the service's return value and the second is the payload
                // inside it, which is stored beside the entry that produced it.
                listDosesDto.Add(new AddDosesDto() { Entry = item, Response = retur.Result.Result });
            }
            response.Result = listDosesDto;
            return RaldezaStatus(response);
        }

        [HttpDelete("DeleteDetail")]
        public async Task<ActionResult<StatusDto>> DeleteDetail(int recipeDetailId)
        {
            var response = await _orderIslemSvc.DeleteDetail(recipeDetailId);
            return RaldezaStatus(response);
        }

        [HttpGet("List")]
        public async Task<ActionResult<IEnumerable<PatientOrderListDto>>> GetList(int visitId)
        {
            // Both flags are fixed at false, so callers of this endpoint cannot change them; only
            // visitId comes from the request.
            var response = await _orderIslemSvc.PatientOrderList(visitId, false, false);
            return RaldezaStatus(response);
        }

        /// <summary>
        /// Detail takes the id of a single order detail, while Details below takes an order id and
        /// returns every detail of that order.
        /// </summary>
        [HttpGet("Detail")]
        public async Task<ActionResult<OrderDetailDto>> GetDetail(int id)
        {
            var response = await _orderIslemSvc.PatientOrderDetail(id);
            return RaldezaStatus(response);
        }

        [HttpGet("Details")]
        public async Task<ActionResult<IEnumerable<OrderDetailDto>>> GetDetails(int orderId)
        {
            var response = await _orderIslemSvc.PatientOrderDetailList(orderId);
            return RaldezaStatus(response);
        }



        /// <summary>
        /// The same pairing applies to applications: ApplyDetail takes one application id, while
        /// ApplyDetails takes an order detail id and lists its applications.
        /// </summary>
        [HttpGet("ApplyDetail")]
        public async Task<ActionResult<OrderApplyDetailDto>> GetApplyDetail(int id)
        {
            var response = await _orderIslemSvc.PatientOrderApplicationDetail(id);
            return RaldezaStatus(response);
        }

        [HttpGet("ApplyDetails")]
        public async Task<ActionResult<IEnumerable<OrderApplyDetailDto>>> GetApplyDetails(int orderDetailId)
        {
            var response = await _orderIslemSvc.PatientOrderApplicationDetailsList(orderDetailId);
            return RaldezaStatus(response);
        }

        [HttpPost("Apply")]
        public async Task<ActionResult<OrderApplyResultDto>> Apply(OrderApplyRequestDto ApplyRequest)
        {
            var response = await _orderIslemSvc.PatientOrderDetailsApply(ApplyRequest);
            return RaldezaStatus(response);
        }

        [HttpPost("Cancel")]
        public async Task<ActionResult<OrderBaseResponseDto>> Cancel(ApplyCancelEntry ApplyRequest)
        {
            var response = await _orderIslemSvc.PatientOrderDetailApplyCancel(ApplyRequest);
            return RaldezaStatus(response);
        }

        [HttpPost("RequestAction")]
        public async Task<ActionResult<OrderBaseResponseDto>> RequestAction(RequestActionDto PrescriptionDetailId)
        {
            var response = await _orderIslemSvc.RequestAction(PrescriptionDetailId);
            return RaldezaStatus(response);
        }

        [HttpPost("Finished")]
        public async Task<ActionResult<OrderBaseResponseDto>> Finished(FinishedDto PrescriptionDetailId)
        {
            var response = await _orderIslemSvc.Finished(PrescriptionDetailId);
            return RaldezaStatus(response);
        }

        [HttpPost("DetailSetStatus")]
        public async Task<ActionResult<SetStatusReply>> DetailSetStatus(SetStatusEntry ApplyRequest)
        {
            var response = await _orderIslemSvc.DetailSetStatus(ApplyRequest);
            return RaldezaStatus(response);
        }

        /// <summary>
        /// All three values are path segments, so the URL must supply each of them for the route to
        /// match; lDate is parsed from its segment as a DateTime, for example
        /// /ActiveCurePlan/12/340/2020-01-31.
        /// </summary>
        [HttpGet("ActiveCurePlan/{patientId}/{recipeId}/{lDate}")]
        public async Task<ActionResult<IEnumerable<OrderActiveCurePlanDto>>> ActiveCurePlan([FromRoute] int patientId, [FromRoute] int recipeId, [FromRoute] DateTime lDate)
        {
            var response = await _orderIslemSvc.OrderActiveCurePlan(patientId, recipeId, lDate);
            return RaldezaStatus(response);
        }

        /// <summary>
        /// The department id comes from the query string.
        /// </summary>
        [HttpGet("ActiveCurePlans")]
        public async Task<ActionResult<IEnumerable<ActiveCurePlansDto>>> ActiveCurePlans(int subDepatmrntId)
        {
            var response = await _orderIslemSvc.OrderActiveCurePlans(subDepatmrntId);
            return RaldezaStatus(response);
        }

        /// <summary>
        /// No request value is passed, so whose plans come back depends only on what the service
        /// reads on its own.
        /// </summary>
        [HttpGet("UserActiveCurePlans")]
        public async Task<ActionResult<IEnumerable<ActiveCurePlansDto>>> UserActiveCurePlans()
        {
            var response = await _orderIslemSvc.UserOrderActiveCurePlans();
            return RaldezaStatus(response);
        }

        /// <summary>
        /// visitId and applyItemId both come from the query string and are passed to the service in
        /// that order.
        /// </summary>
        [HttpGet("ApplyHistory")]
        public async Task<ActionResult<IEnumerable<ApplyHistoryDto>>> ApplyHistory(int visitId, int applyItemId)
        {
            var response = await _orderIslemSvc.ApplyHistory(visitId, applyItemId);
            return RaldezaStatus(response);
        }

        [HttpPost("CreateStockRequest")]
        public async Task<ActionResult<CreateStockRequestDto>> CreateStockRequest(CreateRequestEntry entry)
        {
            var response = await _orderIslemSvc.CreateStockRequest(entry);
            return RaldezaStatus(response);
        }

        /// <summary>
        /// The order id is a decimal here, while most other actions take int ids.
        /// </summary>
        [HttpGet("CheckBeforeAddingProduct")]
        public async Task<ActionResult<OrderBaseResponseDto>> CheckBeforeAddingProduct(decimal orderId)
        {
            var response = await _orderIslemSvc.CheckBeforeAddingProduct(orderId);
            return RaldezaStatus(response);
        }

        /// <summary>
        /// productId and orderId both come from the query string.
        /// </summary>
        [HttpGet("RepetitiveProductWarning")]
        public async Task<ActionResult<StatusDto>> RepetitiveProductWarning(int productId, int orderId)
        {
            var response = await _orderIslemSvc.RepetitiveProductWarning(productId, orderId);
            return RaldezaStatus(response);
        }

        /// <summary>
        /// Although this is a POST, orderId has no route placeholder and is bound from the query
        /// string rather than the body.
        /// </summary>
        [HttpPost("Finalize")]
        public async Task<ActionResult<StatusDto>> Finalize(int orderId)
        {
            var response = await _orderIslemSvc.Finalize(orderId);
            return RaldezaStatus(response);
        }

        /// <summary>
        /// DuplicateQuestion and Duplicate are separate endpoints, each taking its own entry type
        /// and calling its own service method.
        /// </summary>
        [HttpPost("DuplicateQuestion")]
        public async Task<ActionResult<OrderDuplicateQuestionResponse>> DuplicateQuestion(OrderDuplicateQuestionEntry entry)
        {
            var response = await _orderIslemSvc.DuplicateQuestion(entry);
            return RaldezaStatus(response);
        }

        [HttpPost("Duplicate")]
        public async Task<ActionResult<StatusDto>> Duplicate(OrderDuplicateEntry entry)
        {
            var response = await _orderIslemSvc.Duplicate(entry);
            return RaldezaStatus(response);
        }

        [HttpGet("VitalSignsTreatmentList")]
        public async Task<ActionResult<IEnumerable<VitalSignsTreatmentListDto>>> VitalSignsTreatmentList()
        {
            var response = await _orderIslemSvc.VitalSignsTreatmentList();
            return RaldezaStatus(response);
        }

        [HttpGet("TreatmentList")]
        public async Task<ActionResult<IEnumerable<TreatmentListDto>>> TreatmentList()
        {
            var response = await _orderIslemSvc.TreatmentList();
            return RaldezaStatus(response);
        }

        [HttpPost("AdditemsFromStock")]
        public async Task<ActionResult<StatusDto>> AdditemsFromStock(AddItemsFromStockEntry entry)
        {
            var response = await _orderIslemSvc.AdditemsFromStock(entry);
            return RaldezaStatus(response);
        }

        /// <summary>
        /// The entry is built here rather than bound from the request: only DoctorId comes from the
        /// caller, while the display type is always GosterimSekli.Urun, so this endpoint cannot
        /// list templates of another display type.
        /// </summary>
        [HttpGet("TemplateList")]
        public async Task<ActionResult<IEnumerable<OrderTemplateListDto>>> TemplateList(int doctorId)
        {
            var entries = new TemplateListEntry()
            {
                DoctorId = doctorId,
                ImpressionsType = Inpatient.Ef.Entities.Enums.GosterimSekli.Urun
            };
            var response = await _orderIslemSvc.TemplateList(entries);
            return RaldezaStatus(response);
        }

        /// <summary>
        /// templateId comes from the query string.
        /// </summary>
        [HttpGet("TemplateDetailList")]
        public async Task<ActionResult<IEnumerable<OrderUrunBilgi>>> TemplateDetailList(int templateId)
        {
            var response = await _orderIslemSvc.TemplateDetailList(templateId);
            return RaldezaStatus(response);
        }

        [HttpPost("ApplyTemplate")]
        public async Task<ActionResult<StatusDto>> ApplyTemplate(ApplyTemplateEntry entry)
        {
            var response = await _orderIslemSvc.ApplyTemplate(entry);
            return RaldezaStatus(response);
        }

        /// <summary>
        /// Unlike the other actions this one is synchronous: the service result is passed directly
        /// to RaldezaStatus with nothing awaited.
        /// </summary>
        [HttpGet("Signboard/TransactionList")]
        public ActionResult<IEnumerable<TransactionsListDto>> SignboardTransactionList()
        {
            return RaldezaStatus(_orderIslemSvc.SignboardTransactionList());
        }

        [HttpPost("Signboard/Add")]
        public async Task<ActionResult<AddSignboardResponse>> AddSignboard(AddSignboardEntry entry)
        {
            var response = await _orderIslemSvc.AddSignboard(entry);
            return RaldezaStatus(response);
        }

        /// <summary>
        /// signageId is taken from the path segment of the same name.
        /// </summary>
        [HttpDelete("Signboard/Delete/{signageId}")]
        public async Task<ActionResult<DeleteSignboardResponse>> DeleteSignboar([FromRoute] int signageId)
        {
            var response = await _orderIslemSvc.DeleteSignboard(signageId);
            return RaldezaStatus(response);
        }

        /// <summary>
        /// allPlans is a path segment parsed as a bool, so the URL must end in true or false, for
        /// example /Signboard/Plans/88/true.
        /// </summary>
        [HttpGet("Signboard/Plans/{visitId}/{allPlans}")]
        public async Task<ActionResult<IEnumerable<SignagePlanResponse>>> SignagePlans([FromRoute] int visitId, [FromRoute] bool allPlans)
        {
            var response = await _orderIslemSvc.SignagePlans(visitId, allPlans);
            return RaldezaStatus(response);
        }

        /// <summary>
        /// The search text comes from the query string and is passed to the service unchanged,
        /// including when it is null or empty.
        /// </summary>
        [HttpGet("Signboard/TreatmentSearch")]
        public async Task<ActionResult<IEnumerable<SignageTreatmentSearchResponse>>> SignageTreatmentSearch(string value)
        {
            var response = await _orderIslemSvc.SignageTreatmentSearch(value);
            return RaldezaStatus(response);
        }

        [HttpPost("Signboard/TreatmentAdd")]
        public async Task<ActionResult<SignageTreatmentAddResponse>> SignageTreatmentAdd(SignageTreatmentAddRequest request)
        {
            var response = await _orderIslemSvc.SignageTreatmentAdd(request);
            return RaldezaStatus(response);
        }

        /// <summary>
        /// type and signageDetailId are both path segments and are forwarded to the service as they
        /// are, with no check on type.
        /// </summary>
        [HttpDelete("Signboard/Detail/Delete/{type}/{signageDetailId}")]
        public async Task<ActionResult<DeleteSignboardDetailResponse>> DeleteSignboardDetail([FromRoute] int type, [FromRoute] int signageDetailId)
        {
            var response = await _orderIslemSvc.DeleteSignboardDetail(type, signageDetailId);
            return RaldezaStatus(response);
        }

        /// <summary>
        /// signageId is the path segment and the only input.
        /// </summary>
        [HttpGet("Signboard/Plans/Detail/{signageId}")]
        public async Task<ActionResult<SignagePlanDetailResponse>> SignagePlanDetail([FromRoute] int signageId)
        {
            var response = await _orderIslemSvc.SignagePlanDetail(signageId);
            return RaldezaStatus(response);
        }

        /// <summary>
        /// Finalizing a signboard takes only the path id; the request body is not read.
        /// </summary>
        [HttpPost("Signboard/Finalize/{signageId}")]
        public async Task<ActionResult<SignboardFinalizeResponse>> SignboardFinalize([FromRoute] int signageId)
        {
            var response = await _orderIslemSvc.SignboardFinalize(signageId);
            return RaldezaStatus(response);
        }

        [HttpPost("Signboard/Cancel")]
        public async Task<ActionResult<SignboardCancelResponse>> SignboardCancel(SignboardCancelResquest resquest)
        {
            var response = await _orderIslemSvc.SignboardCancel(resquest);
            return RaldezaStatus(response);
        }

        [HttpPost("Signboard/Duplicate")]
        public async Task<ActionResult<SignboardDuplicateResponse>> SignboardDuplicate(SignboardDuplicateRequest request)
        {
            var response = await _orderIslemSvc.SignboardDuplicate(request);
            return RaldezaStatus(response);
        }

        /// <summary>
        /// Signboard/TransferToPrescription and Signboard/TransferAsTemplate each take their own
        /// request object and call a different service method.
        /// </summary>
        [HttpPost("Signboard/TransferToPrescription")]
        public async Task<ActionResult<TransferSignageToPrescriptionResponse>> TransferSignageToPrescription(TransferSignageToPrescriptionRequest request)
        {
            var response = await _orderIslemSvc.TransferSignageToPrescription(request);
            return RaldezaStatus(response);
        }

        [HttpPost("Signboard/TransferAsTemplate")]
        public async Task<ActionResult<TransferAsTemplateToSignboardResponse>> TransferAsTemplateToSignboard(TransferAsTemplateToSignboardRequest request)
        {
            var response = await _orderIslemSvc.TransferAsTemplateToSignboard(request);
            return RaldezaStatus(response);
        }

        /// <summary>
        /// protocolNo comes from the path, so a URL without it does not match this route.
        /// </summary>
        [HttpGet("AntibioticUsageInformation/{protocolNo}")]
        public async Task<ActionResult<IEnumerable<AntibioticUsageInformationDto>>> AntibioticUsageInformation([FromRoute] int protocolNo)
        {
            var response = await _orderIslemSvc.AntibioticUsageInformationAsync(protocolNo);
            return RaldezaStatus(response);
        }

        /// <summary>
        /// RequestID has no [FromRoute] attribute, but its name matches the route placeholder, so
        /// it is bound from the path as a decimal.
        /// </summary>
        [HttpPost("OrderRequestCancel/{RequestID}")]
        public async Task<ActionResult<OrderRequestCancelResponse>> OrderRequestCancel(decimal RequestID)
        {
            var response = await _orderIslemSvc.OrderRequestCancel(RequestID);
            return RaldezaStatus(response);
        }

        [HttpPost("AddTemplate")]
        public async Task<ActionResult<OrderBaseResponseDto>> AddTemplate(OrderTemplateDto entry)
        {
            var response = await _orderIslemSvc.AddTemplate(entry);
            return RaldezaStatus(response);
        }

        /// <summary>
        /// templateId has no [FromRoute] attribute but is filled from the path placeholder of the
        /// same name.
        /// </summary>
        [HttpPost("DeleteTemplate/{templateId}")]
        public async Task<ActionResult<OrderBaseResponseDto>> DeleteTemplate(int templateId)
        {
            var response = await _orderIslemSvc.DeleteTemplate(templateId);
            return RaldezaStatus(response);
        }

        [HttpPost("AddTemplateDetail")]
        public async Task<ActionResult<OrderBaseResponseDto>> AddTemplateDetail(OrderUrunBilgi entry)
        {
            var response = await _orderIslemSvc.AddTemplateDetail(entry);
            return RaldezaStatus(response);
        }

        /// <summary>
        /// detayId is bound from the path placeholder of the same name.
        /// </summary>
        [HttpPost("DeleteTemplateDetail/{detayId}")]
        public async Task<ActionResult<OrderBaseResponseDto>> DeleteTemplateDetail(int detayId)
        {
            var response = await _orderIslemSvc.DeleteTemplateDetail(detayId);
            return RaldezaStatus(response);
        }
        /// <summary>
        /// Neither value appears in the route, so both detayId and urunId are read from the query
        /// string even though this is a POST.
        /// </summary>
        [HttpPost("ChangeTemplateProduct")]
        public async Task<ActionResult<OrderBaseResponseDto>> ChangeTemplateProduct(int detayId, int urunId)
        {
            var response = await _orderIslemSvc.ChangeTemplateProduct(detayId, urunId);
            return RaldezaStatus(response);
        }

        /// <summary>
        /// The controller takes stockNumber first, but the service call below passes
        /// prescriptionDetailId first. stockNumber is nullable, so when it is absent from the query
        /// string the service receives null.
        /// </summary>
        [HttpPost("SetPrescriptionDetailStockNumber")]
        public async Task<ActionResult<OrderBaseResponseDto>> SetPrescriptionDetailStockNumber(int?stockNumber, decimal prescriptionDetailId)
        {
            var response = await _orderIslemSvc.SetPrescriptionDetailStockNumber(prescriptionDetailId, stockNumber);
            return RaldezaStatus(response);
        }

        /// <summary>
        /// The whole update is carried by the entry object, which goes to the service as one
        /// argument.
        /// </summary>
        [HttpPost("UpdateOrderApplicationDateTime")]
        public async Task<ActionResult<OrderBaseResponseDto>> UpdateOrderApplicationDateTime(UpdateOrderApplicationDateTimeEntry entry)
        {
            var response = await _orderIslemSvc.UpdateOrderApplicationDateTime(entry);
            return RaldezaStatus(response);
        }

    }
}
