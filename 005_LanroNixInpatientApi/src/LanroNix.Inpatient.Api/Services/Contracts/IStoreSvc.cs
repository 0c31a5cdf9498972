/*
 * Declares the store and stock queries, all async and all returning a StatusDto. They list stock
 * for an entry, the stockrooms, the products of a stockroom and a product's equivalents in a
 * stock. They also check whether a drug has stock for a visit and quantity, and list a service's
 * warehouses.
 */
using LanroNix.Inpatient.Api.Model.Dto.Entry;
using LanroNix.Inpatient.Api.Model.Dto.Question;
using LanroNix.Inpatient.Api.Model.Dto.Response;
using LanroNix.Inpatient.Api.Model.Dto.Stock;
using LanroNix.Inpatient.Api.Model.Dto.Stock.Entry;
using LanroNix.Model.Dto;

namespace LanroNix.Inpatient.Api.Services.Contracts
{
    public interface IStoreSvc
    {
        Task<StatusDto<IEnumerable<StockListDto>>> StockList(StockListEntry entry);
        Task<StatusDto<IEnumerable<StockroomDto>>> StockroomList();
        Task<StatusDto<IEnumerable<StockroomProductListDto>>> StockroomProductList(ProductListRequestEntry entry);
        Task<StatusDto<IEnumerable<StockroomProductListDto>>> EquivalentList(int productId, int stockId);
        Task<StatusDto<IsThereStockResponse>> IsThereStock(int stockId, int drugId, int visitId, float quantity);
        Task<StatusDto<IEnumerable<WarehouseInfo>>> WarehouseList(int serviceId);
    }
}
