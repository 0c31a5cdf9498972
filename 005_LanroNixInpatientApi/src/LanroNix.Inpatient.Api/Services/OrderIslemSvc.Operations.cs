using LanroNix.Inpatient.Api.Model.Dto;
using LanroNix.Inpatient.Api.Model.Dto.Base;
using LanroNix.Inpatient.Api.Model.Dto.Entry;
using LanroNix.Inpatient.Api.Services.Base;
using LanroNix.Inpatient.Api.Services.Contracts;
using LanroNix.Inpatient.Ef;
using LanroNix.Inpatient.Ef.Entities;
using LanroNix.Inpatient.Ef.Entities.Enums;
using LanroNix.AspNetCore.Hbys.Services.Contracts;
using LanroNix.Model.Dto;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using System.Collections.Generic;
using System.Threading.Tasks;
using System;
using System.Linq;
using LanroNix.Utils;

namespace LanroNix.Inpatient.Api.Services
{
    /// <inheritdoc cref="IOrderIslemSvc" />
    public partial class OrderIslemSvc : OrderBaseSvc, IOrderIslemSvc
    {
        /// <inheritdoc />
        public OrderIslemSvc(
            ILogger<OrderIslemSvc> logger,
            InpatientContext context,
            ICurrentUserSvc currentUser,
            IPConstantsSvc pConstantsSvc,
            IKullaniciSvc kullaniciSvc,
            IStoreSvc storeSvc)
           : base(logger, context, currentUser, pConstantsSvc, kullaniciSvc, storeSvc)
        {




        }

        #region Recete





        /// <inheritdoc />
        public async Task<StatusDto<IEnumerable<PatientOrderListDto>>> PatientOrderList(decimal registrationOrderNumber, bool autoCreate, bool allOrders = false)
        {
            // Pass-through. autoCreate and allOrders are handed unchanged to HastaOrderListesi.
            return await HastaOrderListesi(registrationOrderNumber, autoCreate, allOrders);
        }


        /// <inheritdoc />
        public async Task<StatusDto<IEnumerable<OrderDetailDto>>> PatientOrderDetailList(decimal recipeId)
        {
            return await OrderAyrintiListesi(recipeId);
        }

        /// <inheritdoc />
        public async Task<StatusDto<IEnumerable<OrderApplyDetailDto>>> PatientOrderApplicationDetailsList(decimal recipeDetailId)
        {
            return await OrderUygulamaAyrintiListesi(recipeDetailId);
        }

        /// <summary>
        /// Order Detayındaki Kayıt Uygulama İşlemleri
        /// </summary>
        /// <param name="entry"></param>
        /// <returns> <see cref="StatusDto<OrderApplyResultDto"/></returns>
        public async Task<StatusDto<OrderApplyResultDto>> PatientOrderDetailsApply(OrderApplyRequestDto entry)
        {
            // The apply rules live in OrderApply. This member only exposes them.
            return await OrderApply(entry);
        }

        /// <summary>
        /// Hasta Order Detayındaki İptal İşlemleri
        /// </summary>
        /// <param name="entry"></param>
        /// <returns> <see cref="OrderBaseResponseDto"/></returns>
        public async Task<StatusDto<OrderBaseResponseDto>> PatientOrderDetailApplyCancel(ApplyCancelEntry entry)
        {
            return await OrderUygulamaIptal(entry);
        }

        /// <summary>
        /// Kullanıcı İstek İşlemleri
        /// </summary>
        /// <param name="entry"></param>
        /// <returns> <see cref="OrderBaseResponseDto"/></returns>
        public async Task<StatusDto<OrderBaseResponseDto>> RequestAction(RequestActionDto entry)
        {
            // State changes go through SetOrderState. This member returns its result unchanged.
            return await SetOrderState(entry);

        }

        /// <summary>
        /// Temizle
        /// </summary>
        /// <param name="entry"></param>
        /// <returns> <see cref="OrderBaseResponseDto"/></returns>
        public async Task<StatusDto<OrderBaseResponseDto>> Finished(FinishedDto entry)
            => await PrescriptionDetailUpdateFinish(entry);

        /// <summary>
        /// Rutin/kürler
        /// </summary>
        /// <param name="entry"></param>
        /// <returns>  <see cref="IEnumerable<OrderActiveCurePlanDto>"/></returns>
        public async Task<StatusDto<IEnumerable<OrderActiveCurePlanDto>>> OrderActiveCurePlan(int patientId, int recipeId, DateTime lDate)
            => await AktifCurePlanListesi(patientId, recipeId, lDate);

        /// <summary>
        ///Order Aktif Kürleri (Bölüm Filtreli)(Uygulama Yetkilendirmesi Hariç Pasifler Gelmez)
        /// </summary>
        /// <param name="subDepatmrntId"></param>
        /// <returns> <see cref="IEnumerable<ActiveCurePlansDto>"/></returns>
        public async Task<StatusDto<IEnumerable<ActiveCurePlansDto>>> OrderActiveCurePlans(int subDepatmrntId)
            => await AktifAnaKurPlanListesi(subDepatmrntId);


        /// <summary>
        /// Order Aktif Kürleri (Kullanıcı Filtreli)(Uygulama Yetkilendirmesi Hariç Pasifler Gelmez)(Yönetim Bölümündeki Ortam Üzerinden Değerlendirilir)
        /// </summary>
        /// <returns> <see cref="IEnumerable<ActiveCurePlansDto>"/></returns>
        public async Task<StatusDto<IEnumerable<ActiveCurePlansDto>>> UserOrderActiveCurePlans()
            => await KullaniciAktifAnaKurPlanListesi();

        /// <summary>
        /// Order Ayrıntı Geçmiş 
        /// </summary>
        /// <param name="visitId"></param>
        /// <param name="applyItemId"></param>
        /// <returns>  <see cref="ApplyHistoryDto"/></returns>
        public async Task<StatusDto<IEnumerable<ApplyHistoryDto>>> ApplyHistory(int visitId, int applyItemId)
            => await OrderAyrintiGecmis(visitId, applyItemId);

        /// <summary>
        /// Ana Order Depo İsteği
        /// </summary>
        /// <param name="entry"></param>
        /// <returns>  <see cref="CreateStockRequestDto"/></returns>
        public async Task<StatusDto<CreateStockRequestDto>> CreateStockRequest(CreateRequestEntry entry)
        {
            // The stock request is built by TalepOlusturAsync. Its result is returned as is.
            return await TalepOlusturAsync(entry);
        }

        /// <summary>
        /// Yeni Başvuru (Hasta Seçimli)
        /// </summary>
        /// <returns> <see cref="OrderBaseResponseDto"/></returns>
        public async Task<StatusDto<OrderBaseResponseDto>> NewRegistration(OrderNewRegistrationEntry entry)
        {
            // OrderNewRegistration checks that the visit accepts orders before it creates the
            // recipe.
            return await OrderNewRegistration(entry);
        }

        ///<summary>
        /// Order Ürün Ekleme Kontrolü
        /// </summary>
        /// <param name="orderId"></param>
        ///<returns> <see cref="OrderBaseResponseDto"/></returns>
        public async Task<StatusDto<OrderBaseResponseDto>> CheckBeforeAddingProduct(decimal orderId)
        => await OrderUrunEklemeKontrol(orderId);


        /// <summary>
        /// Order Ürün Doz Ekleme İşlemi
        /// </summary>
        /// <returns> <see cref="OrderBaseResponseDto"/></returns>
        public async Task<StatusDto<OrderBaseResponseDto>> AddDose(AddDoseRequestEntry entry)
        {
            // This is also the entry that OrderSablonUygula uses once for each template line that
            // passed.
            return await AddDoseRequest(entry);
        }

        /// <summary>
        /// Mükerrer Ürün Uyarı Kontrol
        /// </summary>
        /// <returns> <see cref="StatusDto{StatusDto}"/></returns>
        public async Task<StatusDto<StatusDto>> RepetitiveProductWarning(int productId, int orderId)
        {
            var lResult = new StatusDto<StatusDto>();

            // Matches any detail of the same recipe and product, with no date filter applied.
            // IsSuccess true here means a duplicate exists, and the message is set only in that
            // case.
            var exists = await _context.ReceteAyrinti.AnyAsync(x => x.ReceteNo == orderId && x.IlacKodu == productId);

            lResult.Result = new StatusDto()
            {
                IsSuccess = exists,
                Msg = exists ? "Aynı ürün gün içerisinde eklenmiş." : "",
            };

            return lResult;
        }


        /// <summary>
        /// Recete Kesinlestir
        /// </summary>
        /// <returns> <see cref="StatusDto{StatusDto}"/></returns>
        public async Task<StatusDto<StatusDto>> Finalize(int orderId)
        {
            var lResult = new StatusDto<StatusDto>();


            var recete = await _context.Recete.Where(x => x.Id == orderId).FirstOrDefaultAsync();

            if (recete == null)
            {
                lResult.Result = new StatusDto()
                {
                    IsSuccess = false,
                    Msg = "Reçete bulunamadı.",
                };
                return lResult;
            }

            // Stamps the local current time. Calling this again overwrites the earlier value.
            recete.KesinlestirmeTarihi = DateTime.Now;
            _context.SaveChanges();

            lResult.Result = new StatusDto()
            {
                IsSuccess = true,
                Msg = "İşlem Başarılı",
            };

            return lResult;

        }


        /// <summary>
        /// Uygulamada Yapılacak Aksiyonların Durumlarının Düzenler
        /// </summary>
        /// <returns> <see cref="StatusDto{SetStatusReply}"/></returns>
        public async Task<StatusDto<SetStatusReply>> DetailSetStatus(SetStatusEntry giris)
        {
            return await OrderAyrintiDurumAyarla(giris);
        }


        /// <summary>
        /// Servis(Hizmet) Listeleri
        /// </summary>
        /// <returns> <see cref="StatusDto<IEnumerable<ServiceListDto>"/></returns>
        public async Task<StatusDto<IEnumerable<ServiceListDto>>> ServiceList()
        {
            return await GetServisList();
        }

        /// <summary>
        /// Order-Duplicate-Soru
        /// </summary>
        /// <param name="entry"></param>
        /// <returns><see cref="StatusDto<OrderDuplicateQuestionResponse>"/></returns>
        public async Task<StatusDto<OrderDuplicateQuestionResponse>> DuplicateQuestion(OrderDuplicateQuestionEntry entry)
        {
            return await OrderCogaltmaSoru(entry);
        }

        /// <summary>
        /// Order-Duplicate (Çoğaltma)
        /// </summary>
        /// <param name="entry"></param>
        /// <returns><see cref="StatusDto"/></returns>
        public async Task<StatusDto<StatusDto>> Duplicate(OrderDuplicateEntry entry)
        {
            var lResult = new StatusDto<StatusDto>();

            // The checks run in order: the visit accepts orders, duplication is enabled, the
            // source order exists, then the date checks. The first failure is returned.
            var checkOrder = OrderEkleyebilir((decimal)entry.VisitId);
            if (!checkOrder.Success)
            {
                lResult.Result = new StatusDto()
                {
                    IsSuccess = false,
                    Msg = checkOrder.ErrorMsg,
                };
                return lResult;
            }

            // The caller's duplicate type is always overwritten with Nothing before copying.
            entry.OrderDuplicateType = OrderDuplicateType.Nothing;

            // The constant defaults to false, so duplication stays refused unless it is explicitly
            // enabled.
            if (!_pConstantsSvc.GetProgConstBool("ORDER_COGALTMA_AKTIF", false))
            {

                lResult.Result = new StatusDto()
                {
                    IsSuccess = false,
                    Msg = "Order çoğaltma işlemi yönetim tarafından yasaklanmıştır. Çoğaltma yapamazsınız.",
                };
                return lResult;
            }

            var baseOrder = OrderBilgisiGetir((decimal)entry.OrderId);

            if (baseOrder == null)
            {
                lResult.Result = new StatusDto()
                {
                    IsSuccess = false,
                    Msg = "Order Bilgisi Bulunamadı.",
                };
                return lResult;
            }

            // With no date given, the checks and the copy use the current time. Only EskiTarihli
            // and NormalDisi are checked here.
            var lDate = entry.Date ?? DateTime.Now;
            var orderCheckResult = new OrderBaseResponseDto();
            if (OrderBilgisiKontrol(ref orderCheckResult,
                    new List<OrderKontrolSonuc> {OrderKontrolSonuc.EskiTarihli, OrderKontrolSonuc.NormalDisi},
                    baseOrder, lDate) != OrderKontrolSonuc.Uygun)
            {
                // The caller receives whatever Success and ErrorMsg OrderBilgisiKontrol set, and
                // no copy is made.
                lResult.Result = new StatusDto()
                {
                    IsSuccess = orderCheckResult.Success,
                    Msg = orderCheckResult.ErrorMsg,
                };
                return lResult;
            }

            // OrderKopyala reports through ref. Its Success and ErrorMsg become the response.
            OrderKopyala(ref orderCheckResult, entry, baseOrder, null);

            lResult.Result = new StatusDto()
            {
                IsSuccess = orderCheckResult.Success,
                Msg = orderCheckResult.ErrorMsg,
            };
            return lResult;
        }

        /// <summary>
        /// Hasta Öz geçmiş
        /// </summary>
        /// <returns><see cref="IEnumerable<VitalSignsTreatmentListDto>"/></returns>
        public async Task<StatusDto<IEnumerable<VitalSignsTreatmentListDto>>> VitalSignsTreatmentList()
            => await GetAllVitalSignsTreatmentsAsync();

        /// <summary>
        /// Stoktan Audit Ekleme Kontrolü
        /// </summary>
        /// <returns> <see cref="StatusDto{StatusDto}"/></returns>
        public async Task<StatusDto<StatusDto>> AdditemsFromStock(AddItemsFromStockEntry entry)
        {
            return await AddItemsFromStock(entry);
        }


        /// <summary>
        /// Hasta Şablon Listesi
        /// </summary>
        /// <returns><see cref="IEnumerable<LanroNix.Inpatient.Api.Model.Dto.OrderTemplateListDto>"/></returns>
        public async Task<StatusDto<IEnumerable<OrderTemplateListDto>>> TemplateList(TemplateListEntry entry)
        {
            return await OrderSablonListesi(entry);
        }


        /// <summary>
        /// Hasta Şablon Detay Listesi
        /// </summary>
        /// <returns><see cref="IEnumerable<LanroNix.Inpatient.Api.Model.Dto.OrderUrunBilgi>"/></returns>
        public async Task<StatusDto<IEnumerable<OrderUrunBilgi>>> TemplateDetailList(int templateId)
        {
            // OrderSablonUygula reads this list and splits it into top-level lines and their
            // children.
            return await OrderSablonOrderListesi(templateId);
        }

        /// <summary>
        /// Order Şablonu Uygula
        /// </summary>
        /// <returns> <see cref="StatusDto{StateDto}"/></returns>
        public async Task<StatusDto<StatusDto>> ApplyTemplate(ApplyTemplateEntry entry)
        {

            return await OrderSablonUygula(entry);

        }


        /// <summary>
        /// Order Tedavi Listesi
        /// </summary>
        /// <returns><see cref="StatusDto<IEnumerable<TreatmentListDto>"/></returns>
        public async Task<StatusDto<IEnumerable<TreatmentListDto>>> TreatmentList()
            => await GetAllTreatmentsAsync();


        /// <summary>
        /// Order Siparis Grubu Silme
        /// </summary>
        /// <returns> <see cref="StatusDto{StatusDto}"/></returns>
        public async Task<StatusDto<StatusDto>> DeleteDetail(int recipeDetailId)
        {
            // Routes to the transactional RecipeDetailDelete, which also removes the detail's
            // child rows.
            return await RecipeDetailDelete(recipeDetailId);

        }

        /// <summary>
        /// Order Siparis Silme
        /// </summary>
        /// <returns> <see cref="StatusDto{StatusDto}"/></returns>
        public async Task<StatusDto<StatusDto>> Delete(int recipeId)
        {
            // Whole-recipe deletion is handled by SilAsync. This member only forwards the id.
            return await SilAsync(recipeId);

        }

        /// <summary>
        /// Order Detay Görüntüleme
        /// </summary>
        /// <param name="id"></param>
        /// <returns> <see cref="StatusDto{OrderDetailDto}"/></returns>
        public async Task<StatusDto<OrderDetailDto>> PatientOrderDetail(decimal id)
        {
            return await OrderAyrintiGetir(id);
        }

        /// <summary>
        /// Order Uygulama Ayrıntı Görüntüleme
        /// </summary>
        /// <param name="id"></param>
        /// <returns> <see cref="StatusDto{OrderApplyDetailDto}"/></returns>
        public async Task<StatusDto<OrderApplyDetailDto>> PatientOrderApplicationDetail(decimal id)
        {
            return await GetApplyDetail(id);
        }

        /// <summary>
        /// Ana Order Transaction Listesi
        /// </summary>
        /// <returns> <see cref="StatusDto{StatusDto}"/></returns>
        public StatusDto<IEnumerable<TransactionsListDto>> SignboardTransactionList()
        {
            // Synchronous, unlike the other members. The list is wrapped in a StatusDto without
            // any error fields.
            return new StatusDto<IEnumerable<TransactionsListDto>>()
            {
                Result = ServisUygulamaIslemListesi()
            };
        }
    }




    #endregion
}
