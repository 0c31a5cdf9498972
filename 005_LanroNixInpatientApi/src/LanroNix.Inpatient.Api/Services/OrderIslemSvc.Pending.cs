// Order jobs with no fitting code yet: only code of another data model exists, or none (shared/notes/inpatient.md,
// section 1). They belong to the issue "Inpatient orders: every OrderController action works"; until it writes them,
// each answers 501 Not Implemented, so that the program builds and its other jobs run. Replace each member with its code.
using System.Net;
using LanroNix.Inpatient.Api.Model.Dto;
using LanroNix.Inpatient.Api.Model.Dto.Base;
using LanroNix.Inpatient.Api.Model.Dto.Entry;
using LanroNix.Inpatient.Api.Model.Dto.Response;
using LanroNix.Inpatient.Api.Services.Base;
using LanroNix.Inpatient.Api.Services.Contracts;
using LanroNix.Model.Dto;

namespace LanroNix.Inpatient.Api.Services;

public partial class OrderIslemSvc : OrderBaseSvc, IOrderIslemSvc
{
    private static Task<StatusDto<T>> NotWritten<T>(string job) =>
        Task.FromResult(new StatusDto<T>().Set(HttpStatusCode.NotImplemented, $"{job}: not written yet"));

    public Task<StatusDto<IEnumerable<AntibioticUsageInformationDto>>> AntibioticUsageInformationAsync(int protocolNo)
        => NotWritten<IEnumerable<AntibioticUsageInformationDto>>("AntibioticUsageInformation");

    public Task<StatusDto<OrderBaseResponseDto>> UpdateOrderApplicationDateTime(UpdateOrderApplicationDateTimeEntry entry)
        => NotWritten<OrderBaseResponseDto>("UpdateOrderApplicationDateTime");

    // Base methods that the inpatient/Backend wrappers call.
    private Task<StatusDto<IEnumerable<PatientOrderListDto>>> HastaOrderListesi(decimal registrationOrderNumber, bool autoCreate, bool allOrders)
        => NotWritten<IEnumerable<PatientOrderListDto>>("Order/List");

    private Task<StatusDto<OrderDetailDto>> OrderAyrintiGetir(decimal id)
        => NotWritten<OrderDetailDto>("Order/Detail");

    private Task<StatusDto<IEnumerable<OrderDetailDto>>> OrderAyrintiListesi(decimal recipeId)
        => NotWritten<IEnumerable<OrderDetailDto>>("Order/Details");

    private Task<StatusDto<IEnumerable<OrderApplyDetailDto>>> OrderUygulamaAyrintiListesi(decimal recipeDetailId)
        => NotWritten<IEnumerable<OrderApplyDetailDto>>("Order/ApplyDetails");

    private Task<StatusDto<OrderBaseResponseDto>> OrderUygulamaIptal(ApplyCancelEntry entry)
        => NotWritten<OrderBaseResponseDto>("Order/Cancel");

    private Task<StatusDto<IEnumerable<OrderActiveCurePlanDto>>> AktifCurePlanListesi(int patientId, int recipeId, DateTime lDate)
        => NotWritten<IEnumerable<OrderActiveCurePlanDto>>("Order/ActiveCurePlan");

    private Task<StatusDto<IEnumerable<ActiveCurePlansDto>>> AktifAnaKurPlanListesi(int subDepatmrntId)
        => NotWritten<IEnumerable<ActiveCurePlansDto>>("Order/ActiveCurePlans");

    private Task<StatusDto<IEnumerable<ActiveCurePlansDto>>> KullaniciAktifAnaKurPlanListesi()
        => NotWritten<IEnumerable<ActiveCurePlansDto>>("Order/UserActiveCurePlans");

    private Task<StatusDto<IEnumerable<ApplyHistoryDto>>> OrderAyrintiGecmis(int visitId, int applyItemId)
        => NotWritten<IEnumerable<ApplyHistoryDto>>("Order/ApplyHistory");

    private Task<StatusDto<OrderBaseResponseDto>> OrderUrunEklemeKontrol(decimal orderId)
        => NotWritten<OrderBaseResponseDto>("Order/CheckBeforeAddingProduct");

    private Task<StatusDto<OrderDuplicateQuestionResponse>> OrderCogaltmaSoru(OrderDuplicateQuestionEntry entry)
        => NotWritten<OrderDuplicateQuestionResponse>("Order/DuplicateQuestion");

    private Task<StatusDto<IEnumerable<OrderTemplateListDto>>> OrderSablonListesi(TemplateListEntry entry)
        => NotWritten<IEnumerable<OrderTemplateListDto>>("Order/TemplateList");

    private Task<StatusDto<IEnumerable<OrderUrunBilgi>>> OrderSablonOrderListesi(int templateId)
        => NotWritten<IEnumerable<OrderUrunBilgi>>("Order/TemplateDetailList");

    // Called by the signboard piece (Inpatient.Svc); only another data model's code exists (OrderIslemSvc.6.LeftOut.cs).
    private Task<SignagePlanDetailResponse> GetSignagePlanDetail(int signageId)
        => throw new NotImplementedException("Signboard/Plans/Detail: not written yet");
}
