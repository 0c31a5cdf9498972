/*
 * Exposes stockroom and stock endpoints that read any inputs from the query string, await one call
 * on IStoreSvc each, and pass the returned status through RaldezaStatus. The controller keeps no
 * state of its own, and the injected service is the only collaborator the actions use.
 */
using LanroNix.AspNetCore.Hbys.Attributes;
using LanroNix.AspNetCore.Hbys.Controllers;
using LanroNix.Inpatient.Api.Model.Dto.Question;
using LanroNix.Inpatient.Api.Model.Dto.Response;
using LanroNix.Inpatient.Api.Model.Dto.Stock;
using LanroNix.Inpatient.Api.Model.Dto.Stock.Entry;
using LanroNix.Inpatient.Api.Services.Contracts;
using LanroNix.Model.Dto;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;

namespace LanroNix.Inpatient.Api.Controllers
{
    [HbysDontCheckModulePermissions]
    public class StoreController : HbysAuthorizedController
    {
        private readonly ILogger<StoreController> _logger;
        private readonly IStoreSvc _storeSvc;

        /// <summary>
        /// The service arrives as stockSvc but is kept as _storeSvc; both names refer to the same
        /// IStoreSvc instance.
        /// </summary>
        public StoreController(ILogger<StoreController> logger, IStoreSvc stockSvc)
        {
            _logger = logger;
            _storeSvc = stockSvc;
        }

        [HttpGet("StockList")]
        public async Task<ActionResult<IEnumerable<StockListDto>>> StockList([FromQuery] StockListEntry entry)
        {
            var result = await _storeSvc.StockList(entry);
            return RaldezaStatus(result);
        }

        [HttpGet("StockroomList")]
        public async Task<ActionResult<StockroomDto>> StockroomList()
        {
            var result = await _storeSvc.StockroomList();
            return RaldezaStatus(result);
        }

        /// <summary>
        /// ProductListRequestEntry is written relative to the LanroNix.Inpatient.Api namespace
        /// because Model.Dto.Entry is not among the imports, which bring in only
        /// Model.Dto.Stock.Entry.
        /// </summary>
        [HttpGet("StockroomProductList")]
        public async Task<ActionResult<IEnumerable<StockroomProductListDto>>> StockroomProductList([FromQuery] Model.Dto.Entry.ProductListRequestEntry entry)
        {
            var result = await _storeSvc.StockroomProductList(entry);
            return RaldezaStatus(result);
        }

        [HttpGet("EquivalentList")]
        public async Task<ActionResult<IEnumerable<StockroomProductListDto>>> EquivalentList(int productId, int stockId)
        {
            var result = await _storeSvc.EquivalentList(productId, stockId);
            return RaldezaStatus(result);
        }

        /// <summary>
        /// All four values are query parameters; a missing quantity binds as 0, and a float
        /// quantity allows fractional amounts such as 2.5.
        /// </summary>
        [HttpGet("IsThereStock")]
        public async Task<ActionResult<IsThereStockResponse>> IsThereStock(int stockId, int drugId, int visitId, float quantity)
        {
            var result = await _storeSvc.IsThereStock(stockId, drugId, visitId, quantity);
            return RaldezaStatus(result);
        }

        [HttpGet("WarehouseList")]
        public async Task<ActionResult<WarehouseInfo>> WarehouseList(int serviceId)
        {
            var result = await _storeSvc.WarehouseList(serviceId);
            return RaldezaStatus(result);
        }
    }
}
