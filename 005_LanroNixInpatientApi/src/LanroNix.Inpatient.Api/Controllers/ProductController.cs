/*
 * Exposes product, medicine-safety, stock and batch-request endpoints as thin wrappers. Each
 * action binds its inputs from the route, query string or request, awaits one call on IProductSvc
 * or IBatchRequestSvc, and passes the returned status object to RaldezaStatus to build the
 * response. No action keeps state between calls; the two injected services do all the work. The
 * approve and remove-approval routes share one service method and differ only in the
 * PharmacyRequestStatus value they pass.
 */
using LanroNix.AspNetCore.Hbys.Attributes;
using LanroNix.AspNetCore.Hbys.Controllers;
using LanroNix.Inpatient.Api.Model.Dto;
using LanroNix.Inpatient.Api.Model.Dto.Entry;
using LanroNix.Inpatient.Api.Model.Dto.Response;
using LanroNix.Inpatient.Api.Model.Dto.Stock;
using LanroNix.Inpatient.Api.Services.Contracts;
using LanroNix.Inpatient.Ef.Entities.Enums;
using LanroNix.Model.Dto;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;

namespace LanroNix.Inpatient.Api.Controllers
{
    [HbysDontCheckModulePermissions]
    public class ProductController : HbysAuthorizedController
    {
        private readonly ILogger<OrderController> _logger;
        private readonly IProductSvc _productSvc;
        private readonly IBatchRequestSvc _batchRequestSvc;

        public ProductController(ILogger<OrderController> logger, IProductSvc productSvc, IBatchRequestSvc batchRequestSvc)
        {
            _logger = logger;
            _productSvc = productSvc;
            _batchRequestSvc = batchRequestSvc;
        }

        [HttpGet("UsageList")]
        public async Task<ActionResult<StatusDto>> UsageList()
        {
            // The code 368 is fixed in the call, so this endpoint reads no input and always asks
            // the service for the same constant list; the explicit type argument on the next line
            // makes RaldezaStatus treat the result as IEnumerable<SkrsFixedDto>.
            var result = await _productSvc.SkrsConstants(368);
            return RaldezaStatus<IEnumerable<SkrsFixedDto>>(result);
        }

        [HttpGet("Warnings")]
        public async Task<ActionResult<StatusDto>> Warnings(int productId, int visitId)
        {
            // The route has no placeholders, so productId and visitId are simple values bound from
            // the query string, e.g. ?productId=5&visitId=9; a missing value arrives as 0.
            var result = await _productSvc.ProductWarnings(productId, visitId);
            return RaldezaStatus<StatusDto>(result);
        }

        [HttpGet("ActiveIngredientAllergyInformation")]
        public async Task<ActionResult<StatusDto>> ActiveIngredientAllergyInformation(string activeIngredient, int identity)
        {
            // AllergyInformation looks a medicine up by barcode, but this check is keyed by an
            // active-ingredient name; both pass identity through unchanged.
            var result = await _productSvc.ActiveIngredientAllergyInformation(activeIngredient, identity);
            return RaldezaStatus<StatusDto>(result);
        }

        /// <summary>
        /// İlaç Alerji Durumu Alır
        /// </summary>
        [HttpGet("AllergyInformation")]
        public async Task<ActionResult<StatusDto>> AllergyInformation(string barcode, int identity)
        {
            var result = await _productSvc.MedicineAllergyInformation(barcode, identity);
            return RaldezaStatus<StatusDto>(result);
        }

        /// <summary>
        /// İlaçda Uyumsuzluk Sorgular
        /// </summary>
        [HttpGet("Incompatibility")]
        public async Task<ActionResult<StatusDto>> Incompatibility(int orderId, string barcode)
        {
            var result = await _productSvc.ThereIsmedicineIncompatibility(orderId, barcode);
            return RaldezaStatus<StatusDto>(result);
        }

        [HttpPost("InsertStokAyar")]
        public async Task<ActionResult<StatusDto>> InsertStokAyar(StokAyarBilgiDto lStok)
        {
            var result = await _productSvc.InsertStokAyar(lStok);
            return RaldezaStatus<StatusDto>(result);
        }

        [HttpGet("IsThereaNutrientInteraction")]
        public async Task<ActionResult<StatusDto>> IsThereaNutrientInteraction(int productCode)
        {
            // Only productCode is sent to the service; no visit or patient id takes part in this
            // check, unlike Warnings and the allergy endpoints.
            var result = await _productSvc.IsThereaDrugNutrientInteraction(productCode);
            return RaldezaStatus<StatusDto>(result);
        }

        /// <summary>
        /// Dış Ecza Takibi İlaç Listesi
        /// </summary>
        [HttpGet("OutOfHospitalDrugList")]
        public async Task<ActionResult<IEnumerable<OutOfHospitalDrugListDto>>> OutOfHospitalDrugList()
        {
            var result = await _productSvc.OutOfHospitalDrugList();
            return RaldezaStatus(result);
        }

        /// <summary>
        /// [FromQuery] fills each settable property of ListProductsInStockEntry from query-string
        /// keys with matching names, so filters arrive as ?Name=value pairs.
        /// </summary>
        [HttpGet("ListProductsInStock")]
        public async Task<ActionResult<IEnumerable<StockroomProductListDto>>> ListProductsInStock([FromQuery] ListProductsInStockEntry entry)
        {
            var result = await _productSvc.ListProductsInStock(entry);
            return RaldezaStatus(result);
        }

        /// <summary>
        /// The barcode is taken from the last path segment, so the route only matches when a
        /// non-empty barcode is present.
        /// </summary>
        [HttpGet("BarcodeStockInformation/{barcode}")]
        public async Task<ActionResult<IEnumerable<ProductStockInformationByBarcodeResponse>>> ProductStockInformationByBarcode([FromRoute] string barcode)
        {
            var result = await _productSvc.ProductStockInformationByBarcode(barcode);
            return RaldezaStatus(result);
        }

        /// <summary>
        /// Fırsat Talep Ekle
        /// </summary>
        [HttpPost("BatchRequest/Add")]
        public async Task<ActionResult<BatchRequestResponse>> Add(BatchRequestDto request)
        {
            var result = await _batchRequestSvc.Add(request);
            return RaldezaStatus(result);
        }

        /// <summary>
        /// Fırsat Talep Onaylayacak
        /// </summary>
        [HttpPost("BatchRequest/Approval/{id}")]
        public async Task<ActionResult<BatchRequestApprovalResponse>> Approval([FromRoute] int id)
        {
            // This route and RemoveApproval call the same Approval method with the id from the
            // route; only the status differs, Exists here and Deleted there.
            var result = await _batchRequestSvc.Approval(id, PharmacyRequestStatus.Exists);
            return RaldezaStatus(result);
        }

        /// <summary>
        /// Fırsat Talep Onayı Kaldıracak
        /// </summary>
        [HttpPost("BatchRequest/RemoveApproval/{id}")]
        public async Task<ActionResult<BatchRequestApprovalResponse>> RemoveApproval([FromRoute] int id)
        {
            var result = await _batchRequestSvc.Approval(id, PharmacyRequestStatus.Deleted);
            return RaldezaStatus(result);
        }

        /// <summary>
        /// Fırsat Talebine Ürün Ekler
        /// </summary>
        [HttpPost("BatchRequest/ProductAdd")]
        public async Task<ActionResult<BatchRequestProductAddResponse>> ProductAdd(BatchRequestProductRequest request)
        {
            var result = await _batchRequestSvc.ProductAdd(request);
            return RaldezaStatus(result);
        }

        [HttpGet("BatchRequest/List")]
        public async Task<ActionResult<IEnumerable<BatchRequestListDto>>> List([FromQuery] BatchRequestListRequest request)
        {
            var result = await _batchRequestSvc.List(request);
            return RaldezaStatus(result);
        }

        /// <summary>
        /// The whole QR payload travels as one route segment and reaches the service as a string,
        /// which the service turns into a QrCode.
        /// </summary>
        [HttpGet("QrKodeParsing/{qrcode}")]
        public async Task<ActionResult<QrCode>> QrKodeParsing([FromRoute] string qrcode)
        {
            var result = await _productSvc.QrKodeParsing(qrcode);
            return RaldezaStatus(result);
        }
    }
}
