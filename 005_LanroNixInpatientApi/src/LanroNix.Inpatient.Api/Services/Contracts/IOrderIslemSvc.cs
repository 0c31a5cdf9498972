/*
 * Declares the order service contract as signatures only, covering orders and their lines,
 * applications, requests, duplication, templates, signboard plans and antibiotic use. It takes ids
 * of int or decimal type, or entry and request objects. Every member but one returns a Task
 * wrapping a StatusDto, so a result and its status come back together and callers await them.
 * SignboardTransactionList is the only synchronous member.
 */
using LanroNix.Inpatient.Api.Model.Dto;
using LanroNix.Inpatient.Api.Model.Dto.Base;
using LanroNix.Inpatient.Api.Model.Dto.Entry;
using LanroNix.Inpatient.Api.Model.Dto.Response;
using LanroNix.Model.Dto;

namespace LanroNix.Inpatient.Api.Services.Contracts
{
    /// <summary>
    /// Order (reçete) işlemleri: OrderController ve ServiceController bu servisi çağırır.
    /// </summary>
    public interface IOrderIslemSvc
    {
        Task<StatusDto<OrderBaseResponseDto>> NewRegistration(OrderNewRegistrationEntry entry);
        /// <summary>
        /// The result is a StatusDto nested inside another StatusDto, a shape shared by
        /// DeleteDetail, Finalize and the other members that report status alone.
        /// </summary>
        Task<StatusDto<StatusDto>> Delete(int recipeId);
        Task<StatusDto<OrderBaseResponseDto>> AddDose(AddDoseRequestEntry entry);
        Task<StatusDto<StatusDto>> DeleteDetail(int recipeDetailId);
        /// <summary>
        /// allOrders is optional and defaults to false when the call goes through this interface,
        /// while autoCreate must always be given.
        /// </summary>
        Task<StatusDto<IEnumerable<PatientOrderListDto>>> PatientOrderList(decimal registrationOrderNumber, bool autoCreate, bool allOrders = false);
        Task<StatusDto<OrderDetailDto>> PatientOrderDetail(decimal id);
        Task<StatusDto<IEnumerable<OrderDetailDto>>> PatientOrderDetailList(decimal recipeId);
        Task<StatusDto<OrderApplyDetailDto>> PatientOrderApplicationDetail(decimal id);
        Task<StatusDto<IEnumerable<OrderApplyDetailDto>>> PatientOrderApplicationDetailsList(decimal recipeDetailId);
        Task<StatusDto<OrderApplyResultDto>> PatientOrderDetailsApply(OrderApplyRequestDto entry);
        Task<StatusDto<OrderBaseResponseDto>> PatientOrderDetailApplyCancel(ApplyCancelEntry entry);
        Task<StatusDto<OrderBaseResponseDto>> RequestAction(RequestActionDto entry);
        Task<StatusDto<OrderBaseResponseDto>> Finished(FinishedDto entry);
        Task<StatusDto<SetStatusReply>> DetailSetStatus(SetStatusEntry giris);
        Task<StatusDto<IEnumerable<OrderActiveCurePlanDto>>> OrderActiveCurePlan(int patientId, int recipeId, DateTime lDate);
        Task<StatusDto<IEnumerable<ActiveCurePlansDto>>> OrderActiveCurePlans(int subDepatmrntId);
        Task<StatusDto<IEnumerable<ActiveCurePlansDto>>> UserOrderActiveCurePlans();
        Task<StatusDto<IEnumerable<ApplyHistoryDto>>> ApplyHistory(int visitId, int applyItemId);
        Task<StatusDto<CreateStockRequestDto>> CreateStockRequest(CreateRequestEntry entry);
        Task<StatusDto<OrderBaseResponseDto>> CheckBeforeAddingProduct(decimal orderId);
        Task<StatusDto<StatusDto>> RepetitiveProductWarning(int productId, int orderId);
        Task<StatusDto<StatusDto>> Finalize(int orderId);
        Task<StatusDto<OrderDuplicateQuestionResponse>> DuplicateQuestion(OrderDuplicateQuestionEntry entry);
        /// <summary>
        /// OrderDuplicateEntry is the type OrderAyrintiKopyala reads for the as-needed and
        /// antibiotic answers; lines whose answer is not approved are skipped there.
        /// </summary>
        Task<StatusDto<StatusDto>> Duplicate(OrderDuplicateEntry entry);
        Task<StatusDto<IEnumerable<VitalSignsTreatmentListDto>>> VitalSignsTreatmentList();
        Task<StatusDto<IEnumerable<TreatmentListDto>>> TreatmentList();
        Task<StatusDto<StatusDto>> AdditemsFromStock(AddItemsFromStockEntry entry);
        Task<StatusDto<IEnumerable<OrderTemplateListDto>>> TemplateList(TemplateListEntry entry);
        Task<StatusDto<IEnumerable<OrderUrunBilgi>>> TemplateDetailList(int templateId);
        Task<StatusDto<StatusDto>> ApplyTemplate(ApplyTemplateEntry entry);
        Task<StatusDto<IEnumerable<ServiceListDto>>> ServiceList();

        /// <summary>
        /// Returns a StatusDto directly rather than a Task, so callers get the list without
        /// awaiting.
        /// </summary>
        StatusDto<IEnumerable<TransactionsListDto>> SignboardTransactionList();
        Task<StatusDto<AddSignboardResponse>> AddSignboard(AddSignboardEntry entry);
        Task<StatusDto<DeleteSignboardResponse>> DeleteSignboard(int signageId);
        Task<StatusDto<IEnumerable<SignagePlanResponse>>> SignagePlans(int visitId, bool allPlans);
        Task<StatusDto<IEnumerable<SignageTreatmentSearchResponse>>> SignageTreatmentSearch(string value);
        Task<StatusDto<SignageTreatmentAddResponse>> SignageTreatmentAdd(SignageTreatmentAddRequest request);
        Task<StatusDto<DeleteSignboardDetailResponse>> DeleteSignboardDetail(int type, int signageDetailId);
        Task<StatusDto<SignagePlanDetailResponse>> SignagePlanDetail(int signageId);
        Task<StatusDto<SignboardFinalizeResponse>> SignboardFinalize(int signageId);
        /// <summary>
        /// The parameter type and name are spelled resquest, and named arguments must use that
        /// spelling.
        /// </summary>
        Task<StatusDto<SignboardCancelResponse>> SignboardCancel(SignboardCancelResquest resquest);
        Task<StatusDto<SignboardDuplicateResponse>> SignboardDuplicate(SignboardDuplicateRequest request);
        Task<StatusDto<TransferSignageToPrescriptionResponse>> TransferSignageToPrescription(TransferSignageToPrescriptionRequest request);
        Task<StatusDto<TransferAsTemplateToSignboardResponse>> TransferAsTemplateToSignboard(TransferAsTemplateToSignboardRequest request);

        /// <summary>
        /// Only this member has the Async suffix, though the other Task-returning members are
        /// awaited the same way.
        /// </summary>
        Task<StatusDto<IEnumerable<AntibioticUsageInformationDto>>> AntibioticUsageInformationAsync(int protocolNo);
        /// <summary>
        /// The parameter is named RequestID with capitals, unlike the rest, and named arguments
        /// must match it exactly.
        /// </summary>
        Task<StatusDto<OrderRequestCancelResponse>> OrderRequestCancel(decimal RequestID);
        Task<StatusDto<OrderBaseResponseDto>> AddTemplate(OrderTemplateDto entry);
        Task<StatusDto<OrderBaseResponseDto>> DeleteTemplate(int templateId);
        Task<StatusDto<OrderBaseResponseDto>> AddTemplateDetail(OrderUrunBilgi entry);
        Task<StatusDto<OrderBaseResponseDto>> DeleteTemplateDetail(int detayId);
        Task<StatusDto<OrderBaseResponseDto>> ChangeTemplateProduct(int detayId, int urunId);
        /// <summary>
        /// stockNumber is a nullable int, so callers may pass null in place of a number.
        /// </summary>
        Task<StatusDto<OrderBaseResponseDto>> SetPrescriptionDetailStockNumber(decimal prescriptionDetailId, int? stockNumber);
        Task<StatusDto<OrderBaseResponseDto>> UpdateOrderApplicationDateTime(UpdateOrderApplicationDateTimeEntry entry);
    }
}
