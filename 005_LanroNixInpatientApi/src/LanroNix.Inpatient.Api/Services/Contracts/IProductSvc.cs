/*
 * Declares the product operations, all async and all wrapping their payload in a StatusDto. They
 * read SKRS constants for a system number and run warning, allergy, incompatibility and
 * drug-nutrient checks, whose verdict comes back as a nested StatusDto. They also save a stock
 * setting, list out-of-hospital drugs and products in stock, read stock by barcode, and parse QR
 * code text into a QrCode.
 */
using LanroNix.Inpatient.Api.Model.Dto;
using LanroNix.Inpatient.Api.Model.Dto.Entry;
using LanroNix.Inpatient.Api.Model.Dto.Response;
using LanroNix.Inpatient.Api.Model.Dto.Stock;
using LanroNix.Model.Dto;

namespace LanroNix.Inpatient.Api.Services.Contracts
{
    public interface IProductSvc
    {
        Task<StatusDto<IEnumerable<SkrsFixedDto>>> SkrsConstants(int sistemNo);
        Task<StatusDto<StatusDto>> ProductWarnings(int productId, int visitId);
        Task<StatusDto<StatusDto>> ActiveIngredientAllergyInformation(string activeIngredient, int identity);
        Task<StatusDto<StatusDto>> MedicineAllergyInformation(string barcode, int identity);
        Task<StatusDto<StatusDto>> ThereIsmedicineIncompatibility(int orderId, string barcode);
        Task<StatusDto<StatusDto>> InsertStokAyar(StokAyarBilgiDto stokAyar);
        Task<StatusDto<StatusDto>> IsThereaDrugNutrientInteraction(int productCode);
        Task<StatusDto<IEnumerable<OutOfHospitalDrugListDto>>> OutOfHospitalDrugList();
        Task<StatusDto<IEnumerable<StockroomProductListDto>>> ListProductsInStock(ListProductsInStockEntry entry);
        Task<StatusDto<ProductStockInformationByBarcodeResponse>> ProductStockInformationByBarcode(string barcode);
        Task<StatusDto<QrCode>> QrKodeParsing(string qrcode);
    }
}
