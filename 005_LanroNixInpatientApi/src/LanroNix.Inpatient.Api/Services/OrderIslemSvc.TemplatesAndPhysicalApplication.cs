/*
 * Records the outcome of the physical application of an order application detail, copies a
 * signboard into a new signboard template, and maintains order template rows: deleting a template
 * with its details, adding or updating a detail, deleting a detail, and swapping a detail's
 * product. All methods work through the shared _context, stamp new rows with _currentUser.UserId
 * and DateTime.Now, and log through _logger. Each reports its outcome inside the StatusDto's
 * Result, through Success and Message or WarningMessage, rather than by throwing.
 * OrderPhysicalApplication delegates rejection and destruction to OrderAyrintiDurumAyarla and
 * ReceteAyrintiyaGoreImhaIslemiYap before writing its own info row.
 */
using LanroNix.Inpatient.Api.Model.Dto;
using LanroNix.Inpatient.Api.Model.Dto.Base;
using LanroNix.Inpatient.Api.Model.Dto.Entry;
using LanroNix.Inpatient.Api.Model.Dto.Response;
using LanroNix.Inpatient.Api.Services.Base;
using LanroNix.Inpatient.Api.Services.Contracts;
using LanroNix.Inpatient.Ef.Entities;
using LanroNix.Inpatient.Ef.Entities.Enums;
using LanroNix.Inpatient.Ef.Entities.Utils;
using LanroNix.Model.Dto;
using Microsoft.AspNetCore.Http;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;

namespace LanroNix.Inpatient.Api.Services
{
    public partial class OrderIslemSvc : OrderBaseSvc, IOrderIslemSvc
    {
        /// <summary>
        /// Validates the detail, then branches on request.Status from 0 to 4. Each branch that
        /// succeeds sets FizikiUygulama and saves. Statuses 1 to 4 also add an OrderUygulamaBilgi
        /// row whose UstId is the detail Id and whose Tur is the status. Validation failures save
        /// nothing and only fill in result.
        /// </summary>
        public async Task<StatusDto<OrderPhysicalApplicationResponse>> OrderPhysicalApplication(int Id, OrderPhysicalApplicationRequest request)
        {
            OrderPhysicalApplicationResponse result = new OrderPhysicalApplicationResponse();
            StatusDto<OrderPhysicalApplicationResponse> status = new StatusDto<OrderPhysicalApplicationResponse>();

            // The detail is loaded as a tracked entity, so the FizikiUygulama and Durumu
            // assignments below are written by the later SaveChanges calls.
            OrderUygulamaAyrinti OrderUygulamaAyrinti = await _context.OrderUygulamaAyrinti.Where(x => x.Id == Id).FirstOrDefaultAsync();
            if (OrderUygulamaAyrinti == null)
            {
                result.Success = false;
                result.Message = "Order uygulama bulunamadı";
            }
            else
            {
                // Only details in the HastaTedaviyiKabulEtti state can be handled. A null Durumu
                // is described through GetValueOrDefault, which gives the enum's default value.
                if (OrderUygulamaAyrinti.Durumu != OrderStatus.HastaTedaviyiKabulEtti)
                {
                    result.Success = false;
                    result.Message = $"Order uygulama durumu[{RalletraEnum<OrderStatus>.GetEnumDescription(OrderUygulamaAyrinti.Durumu.GetValueOrDefault())}] olguğu için işleminiz iptal edildi.";
                }
                else if (request.Status > 4 || request.Status < 0)
                {
                    result.Success = false;
                    result.Message = "Status bilgisi geçerli değil.";
                }
                else
                {
                    // Indexed directly by request.Status. The range check above keeps the index
                    // within these five entries. Entry 0 is empty because status 0 writes no
                    // reason text.
                    string[] iptalSebebi = { "", "Hasta Tedaviyi Red Etti", "Ürün Kullanılamaz Hale Geldi", "Hasta Velayet Sahibi Tedavi Red Etti", "Diğer" };

                    switch (request.Status)
                    {
                        // Status 0 only marks FizikiUygulama as 2. It adds no info row and does
                        // not change Durumu.
                        case 0:
                            OrderUygulamaAyrinti.FizikiUygulama = 2;
                            _context.SaveChanges();
                            result.Success = true;
                            result.Message = "İşlem Tamamlandı";
                            break;
                        // Statuses 1 and 3 reject the treatment through OrderAyrintiDurumAyarla
                        // with TedaviReddedildi. The returned task is waited on synchronously and
                        // its StatusDto's Result is read. ReasonForReturn appends " :" and the
                        // explanation only when the explanation is not blank. For example, status
                        // 3 with Explanation "x" gives iptalSebebi[3] + " :x", and a blank
                        // explanation gives iptalSebebi[3] alone.
                        case 1:
                        case 3:
                            var tmpResult = OrderAyrintiDurumAyarla(new SetStatusEntry()
                            {
                                ApplicationDetailid = Id,
                                OrderStatus = OrderStatus.TedaviReddedildi,
                                ByApplication = true,
                                ReasonForReturn = iptalSebebi[request.Status] + (string.IsNullOrWhiteSpace(request.Explanation) ? "" : " :" + request.Explanation)
                            }).Result.Result;
                            // The info row and the FizikiUygulama flag are written only when the
                            // status change succeeded. Otherwise the helper's ErrorMsg is passed
                            // back and nothing is saved here.
                            if (tmpResult.Success)
                            {
                                // Here Bilgi always appends " :" and the explanation, so a blank
                                // explanation leaves the reason text followed by " :".
                                OrderUygulamaBilgi orderUygulamaBilgi = new OrderUygulamaBilgi()
                                {
                                    UstId = Id,
                                    IslemTarihi = DateTime.Now,
                                    Tur = request.Status,
                                    Bilgi = iptalSebebi[request.Status] + " :" + request.Explanation
                                };
                                _context.OrderUygulamaBilgi.Add(orderUygulamaBilgi);
                                OrderUygulamaAyrinti.FizikiUygulama = 1;
                                _context.SaveChanges();
                                result.Success = true;
                                result.Message = "Ürün Eczaneye geri iade edildi.";
                            }
                            else
                            {
                                result.Success = false;
                                result.Message = tmpResult.ErrorMsg;
                            }
                            break;
                        // Status 2 runs the destruction helper for this detail. On success the
                        // info row, FizikiUygulama 1 and the move of Durumu to Iptal are saved
                        // together in one SaveChanges.
                        case 2:
                            var tmpResult2 = ReceteAyrintiyaGoreImhaIslemiYap(Id);
                            if (tmpResult2.Success)
                            {
                                OrderUygulamaBilgi orderUygulamaBilgi = new OrderUygulamaBilgi()
                                {
                                    UstId = Id,
                                    IslemTarihi = DateTime.Now,
                                    Tur = request.Status,
                                    Bilgi = iptalSebebi[request.Status] + (string.IsNullOrWhiteSpace(request.Explanation) ? "" : " :" + request.Explanation)
                                };
                                _context.OrderUygulamaBilgi.Add(orderUygulamaBilgi);
                                OrderUygulamaAyrinti.FizikiUygulama = 1;
                                // Only this branch changes Durumu directly. Statuses 1 and 3 leave
                                // the status change to OrderAyrintiDurumAyarla.
                                OrderUygulamaAyrinti.Durumu = OrderStatus.Iptal;
                                _context.SaveChanges();
                                result.Success = true;
                                result.Message = "Ürün imha edildi.";
                            }
                            else
                            {
                                result.Success = false;
                                result.Message = tmpResult2.Message;
                            }
                            break;
                        // Status 4 requires a non-blank explanation. Its info row stores the
                        // explanation alone, with no reason text from the array.
                        case 4:
                            if (string.IsNullOrWhiteSpace(request.Explanation))
                            {
                                result.Success = false;
                                result.Message = "Açıklama giriniz.";
                            }
                            else
                            {
                                OrderUygulamaBilgi orderUygulamaBilgi = new OrderUygulamaBilgi()
                                {
                                    UstId = Id,
                                    IslemTarihi = DateTime.Now,
                                    Tur = request.Status,
                                    Bilgi = request.Explanation
                                };
                                _context.OrderUygulamaBilgi.Add(orderUygulamaBilgi);
                                OrderUygulamaAyrinti.FizikiUygulama = 1;
                                _context.SaveChanges();
                                result.Success = true;
                                result.Message = "İşlem Tamamlandı";
                            }
                            break;
                        // The range check makes this branch unreachable. If it were reached,
                        // result would keep its default values.
                        default:
                            break;
                    }
                }
            }

            // Every path ends here, so the caller always receives a StatusDto whose Result holds
            // the success flag and message.
            status.Result = result;

            return status;
        }


        /// <summary>
        /// Tabela bilgisini yeni bir tabela şablonu olarak kaydeder.
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public async Task<StatusDto<TransferAsTemplateToSignboardResponse>> TransferAsTemplateToSignboard(TransferAsTemplateToSignboardRequest request)
        {
            TransferAsTemplateToSignboardResponse result = new TransferAsTemplateToSignboardResponse();
            StatusDto<TransferAsTemplateToSignboardResponse> status = new StatusDto<TransferAsTemplateToSignboardResponse>();
            // Holds the new template's Id once the header is saved. The catch block uses a value
            // above 0 to know there is a header row to remove.
            int yeniId = 0;

            try
            {
                // The signboard must exist, and the template name must be non-blank, before
                // anything is written. Each failed check returns at once with its own message.
                if (_context.Tabela.FirstOrDefault(x => x.Id == request.SignageId) == null)
                {
                    result.Success = false;
                    result.Message = "Şablon ataması için kayıt bulunamadı";
                    status.Result = result;
                    return status;
                }

                if (string.IsNullOrWhiteSpace(request.TemplateDefinition))
                {
                    result.Success = false;
                    result.Message = "Şablon tanımlanma adı boş olamaz";
                    status.Result = result;
                    return status;
                }

                TabelaSablon tabelaSablon = new TabelaSablon()
                {
                    IslemTarihi = DateTime.Now,
                    IslemYapan = _currentUser.UserId,
                    SablonTanimi = request.TemplateDefinition
                };
                // The header is saved on its own first so the database assigns its Id. Every
                // copied child row needs that Id as its UstId.
                _context.TabelaSablon.Add(tabelaSablon);
                _context.SaveChanges();
                yeniId = tabelaSablon.Id;

                // Each operation row of the source signboard becomes a TabelaSablonIslemler row
                // under the new template. SonradanEklenen is 0, and the current user and time
                // replace the original stamps.
                foreach (var islem in await _context.TabelaIslemler.Where(x => x.UstId == request.SignageId).ToListAsync())
                {
                    TabelaSablonIslemler sablonIslem = new TabelaSablonIslemler()
                    {
                        UstId = yeniId,
                        IslemTuru = islem.IslemTuru,
                        Deger = islem.Deger,
                        Aciklama = islem.Aciklama,
                        IslemYapan = _currentUser.UserId,
                        IslemTarihi = DateTime.Now,
                        SonradanEklenen = 0
                    };
                    _context.TabelaSablonIslemler.Add(sablonIslem);
                }

                // Only CvOrder services are copied. The copies go into TabelaHizmetler itself,
                // with UstId set to the new template Id and Tur changed to NonCvOrder.
                foreach (var hizmet in await _context.TabelaHizmetler.Where(x => x.UstId == request.SignageId && x.Tur == TabelaHizmetlerTuru.CvOrder).ToListAsync())
                {
                    TabelaHizmetler yeniHizmet = new TabelaHizmetler()
                    {
                        UstId = yeniId,
                        Aciklama = hizmet.Aciklama,
                        IslemYapan = _currentUser.UserId,
                        IslemTarihi = DateTime.Now,
                        SonradanEklenen = 0,
                        Adet = hizmet.Adet,
                        HizmetId = hizmet.HizmetId,
                        Tur = TabelaHizmetlerTuru.NonCvOrder
                    };
                    _context.TabelaHizmetler.Add(yeniHizmet);
                }

                // Each signboard order is copied field by field into TabelaSablonOrder, keeping
                // the product, barcode, V1/V2, usage, hour and order type values.
                foreach (var tabelaOrder in await _context.TabelaOrder.Where(x => x.UstId == request.SignageId).ToListAsync())
                {
                    TabelaSablonOrder sablonOrder = new TabelaSablonOrder()
                    {
                        UstId = yeniId,
                        UrunKodu = tabelaOrder.UrunKodu,
                        BarkodNo = tabelaOrder.BarkodNo,
                        V1 = tabelaOrder.V1,
                        V2 = tabelaOrder.V2,
                        AcTok = tabelaOrder.AcTok,
                        KullanimSekli = tabelaOrder.KullanimSekli,
                        Aciklama = tabelaOrder.Aciklama,
                        IslemYapan = _currentUser.UserId,
                        IslemTarihi = DateTime.Now,
                        YanindaGetirdi = tabelaOrder.YanindaGetirdi,
                        OrderTuru = tabelaOrder.OrderTuru,
                        SonradanEklenen = 0,
                        Saat = tabelaOrder.Saat
                    };
                    _context.TabelaSablonOrder.Add(sablonOrder);
                }

                // All copied child rows are inserted by this single SaveChanges. If it throws, the
                // header saved earlier is already in the database.
                _context.SaveChanges();

                result.Success = true;
                result.Message = "İşlem Başarılı";
                status.Result = result;
                return status;
            }
            catch (Exception ex)
            {
                // Cleanup for a failure after the header was saved. ChangeTracker.Clear drops the
                // pending child inserts so the following SaveChanges does not retry them. The
                // header is then reloaded and deleted on its own.
                if (yeniId > 0)
                {
                    _context.ChangeTracker.Clear();
                    TabelaSablon eklenen
 = _context.TabelaSablon.FirstOrDefault(x => x.Id == yeniId);
                    if (eklenen != null)
                    {
                        _context.TabelaSablon.Remove(eklenen);
                        _context.SaveChanges();
                    }
                }
                _logger.LogError("TabelaCogalt", ex);
                result.Success = false;
                result.Message = "İşlem sırasında hata oluştu. Logları inceleyiniz.";
                status.Result = result;
                return status;
            }
        }




        /// <summary>
        /// Order tablosundan bir order sablonu silmek için.
        /// </summary>
        /// <param name="templateId"></param>
        /// <returns></returns>
        public async Task<StatusDto<OrderBaseResponseDto>> DeleteTemplate(int templateId)
        {
            OrderBaseResponseDto result = new();
            try
            {
                // OrderSablonDetay rows link to the template through UstId equal to the template's
                // Id.
                OrderSablon? orderSablon = _context.OrderSablon.FirstOrDefault(x => x.Id == templateId);
                if (orderSablon != null)
                {
                    //Once silinmene emniyet sebebiyle once ALT TABLOLAR silinsin.
                    _context.OrderSablonDetay.RemoveRange(_context.OrderSablonDetay.Where(x => x.UstId == templateId));
                    // The header removal and the detail removals queued above are written together
                    // by one SaveChangesAsync.
                    _context.OrderSablon.Remove(orderSablon);
                    await _context.SaveChangesAsync();
                    result = new OrderBaseResponseDto()
                    {
                        Success = true,
                        WarningMessage = "Şablon Silindi."
                    };
                    return new StatusDto<OrderBaseResponseDto>() { Result = result };
                }
                else
                {
                    // A missing template is reported as a warning so the client can refresh its
                    // list.
                    result = new OrderBaseResponseDto()
                    {
                        Success = false,
                        Warning = true,
                        WarningMessage = "Silinecek Şablon Bulunamadı.Listeyi Yenileyin."
                    };
                    return new StatusDto<OrderBaseResponseDto>() { Result = result };
                }
            }
            catch (Exception ex)
            {
                _logger.LogError(nameof(DeleteTemplate), ex);
                result = new OrderBaseResponseDto()
                {
                    Success = false,
                    Warning = true,
                    WarningMessage = "Şablon Silinemedi Hata:" + (ex.InnerException?.InnerException?.Message ?? ex.InnerException?.Message),
                };
                return new StatusDto<OrderBaseResponseDto>() { Result = result };
            }
        }

        /// <summary>
        /// Order tablosuna şablon altına ürün eklemek için.
        /// </summary>
        /// <param name="entry"></param>
        /// <returns></returns>
        public async Task<StatusDto<OrderBaseResponseDto>> AddTemplateDetail(OrderUrunBilgi entry)
        {
            OrderBaseResponseDto result;
            try
            {
                // Works as an upsert. A SablonDetayId that is null or 0 starts a new row, and any
                // other value loads that row for update. If a nonzero Id is not found, the fresh
                // object is filled but never added, so nothing is inserted.
                OrderSablonDetay sablon = _context.OrderSablonDetay.FirstOrDefault(x => x.Id == (entry.SablonDetayId ?? 0))
                            ?? new OrderSablonDetay();
                sablon.Aciklama = entry.Aciklama;
                sablon.Actok = entry.AcTok;
                sablon.BitecegiSure = entry.BitecegiSure;
                // A null rate becomes 0 before the cast to int.
                sablon.DakikadaGidecekMiktar = (int)(entry.DakikadaGidecekMiktar ?? 0);
                sablon.DepoNo = entry.DepoNo;
                sablon.GozBilgisi = entry.GozBilgisi;
                sablon.IslemTarihi = DateTime.Now;
                sablon.HizmetKodu = entry.UrunId;
                sablon.IslemYapan = _currentUser.UserId;
                sablon.KullanimSekli = entry.KullanimSekli;
                // The boolean CvOrder is stored as the text "T" or "F".
                sablon.CvOrder = entry.CvOrder ? "T" : "F";
                sablon.Kutu = entry.Kutu;
                sablon.OrderTuru = entry.OrderTuru;
                string saatler = "";
                // Any hours sent in entry.Saat are replaced by those that OrderSaatleriniHesapla
                // computes from Doz1, with null treated as 0.
                entry.Saat = OrderSaatleriniHesapla(entry.Doz1 ?? 0);
                int sira = 0;
                // Joins the hours with a leading ";" and "," between items. For example, hours 8,
                // 16 and 24 give ";8,16,24", and an empty list leaves Saatler as "".
                foreach (var item in entry.Saat)
                {
                    if (sira == 0)
                    {
                        saatler = ";" + item;
                    }
                    else
                    {
                        saatler = saatler + "," + item;
                    }
                    sira += 1;
                }
                sablon.Saatler = saatler;
                sablon.SonrakiGuneAt = entry.SonrakiGunOtele;
                sablon.TedaviZamaniGectiYap = entry.TedaviZamaniGecmis ? 1 : 0;
                // The template Id is required. A null SablonUstId makes this cast throw
                // InvalidOperationException, which the catch below turns into a failed response.
                sablon.UstId = (int)entry.SablonUstId!;
                sablon.V1 = entry.Doz1 ?? 0;
                sablon.V2 = entry.Doz2 ?? 0;
                sablon.Gidecekdoz = entry.GidecekDoz;
                sablon.Gidecekdozbirim = entry.GidecekDozBirim;
                sablon.Girilenambalajmiktari = entry.Girilenambalajmiktari ?? 0;
                sablon.Girilenambalajsaati = (int)(entry.Girilenambalajsaati ?? 0);
                sablon.Ustsablondetayid = entry.SablonDetayUstId;
                sablon.DozZamanTur = entry.DozZamanTur;
                sablon.DozZamanAraligi = entry.DozZamanAraligi;
                sablon.ServisStokId = entry.ServisStokSiraNo;
                sablon.LuzumuHalinde = entry.LuzumuHalinde;
                // Only new rows are added. For a loaded row, the tracked property changes above
                // are what SaveChanges writes.
                if ((entry.SablonDetayId ?? 0) == 0) _context.OrderSablonDetay.Add(sablon);
                _context.SaveChanges();

                // After SaveChanges, sablon.Id holds the database-assigned key of an inserted row,
                // or the existing key of an updated one.
                result = new OrderBaseResponseDto()
                {
                    Success = true,
                    Id = sablon.Id,
                    WarningMessage = "İşlem Başarılı"
                };
                return new StatusDto<OrderBaseResponseDto>() { Result = result };
            }
            catch (Exception ex)
            {
                _logger.LogError(nameof(AddTemplateDetail), ex);
                result = new OrderBaseResponseDto()
                {
                    Success = false,
                    Id = 0,
                    Warning = true,
                    WarningMessage = "Hata" + ex.Message,
                };
                return new StatusDto<OrderBaseResponseDto>() { Result = result };
            }
        }

        /// <summary>
        /// Order bilgi tablosundaki hizmeti silmek için.
        /// </summary>
        /// <param name="detayId"></param>
        /// <returns></returns>
        public async Task<StatusDto<OrderBaseResponseDto>> DeleteTemplateDetail(int detayId)
        {
            OrderBaseResponseDto result;
            try
            {
                // Removes a single detail row by its Id. Other details of the same template are
                // untouched.
                OrderSablonDetay? orderSablon = _context.OrderSablonDetay.FirstOrDefault(x => x.Id == detayId);
                if (orderSablon != null)
                {
                    _context.OrderSablonDetay.Remove(orderSablon);
                    _context.SaveChanges();
                    result = new OrderBaseResponseDto()
                    {
                        Success = true,
                        WarningMessage = "Hizmet Silindi."
                    };
                    return new StatusDto<OrderBaseResponseDto>() { Result = result };
                }
                else
                {
                    // A missing detail is reported as a warning asking the client to refresh its
                    // list.
                    result = new OrderBaseResponseDto()
                    {
                        Success = false,
                        Warning = true,
                        WarningMessage = "Silinecek Hizmet Bulunamadı.Listeyi Yenileyin."
                    };
                    return new StatusDto<OrderBaseResponseDto>() { Result = result };
                }
            }
            catch (Exception ex)
            {
                _logger.LogError(nameof(DeleteTemplateDetail), ex);
                result = new OrderBaseResponseDto()
                {
                    Success = false,
                    Warning = true,
                    WarningMessage = "Hizmet Silinemedi Hata:" + (ex.InnerException?.InnerException?.Message ?? ex.InnerException?.Message),
                };
                return new StatusDto<OrderBaseResponseDto>() { Result = result };
            }
        }

        /// <summary>
        /// Order bilgi tablosundaki hizmeti değiştirmek için.
        /// </summary>
        /// <param name="detayId"></param>
        /// <param name="urunId"></param>
        /// <returns></returns>
        public async Task<StatusDto<OrderBaseResponseDto>> ChangeTemplateProduct(int detayId, int urunId)
        {
            OrderBaseResponseDto result;
            try
            {
                OrderSablonDetay? orderSablon = _context.OrderSablonDetay.FirstOrDefault(x => x.Id == detayId);
                if (orderSablon != null)
                {
                    // Only HizmetKodu is replaced, with urunId written as given. Dosage, hours and
                    // every other field of the detail keep their values.
                    orderSablon.HizmetKodu = urunId;
                    _context.SaveChanges();
                    result = new OrderBaseResponseDto()
                    {
                        Success = true,
                        WarningMessage = "Hizmet değiştirildi."
                    };
                    return new StatusDto<OrderBaseResponseDto>() { Result = result };
                }
                else
                {
                    // A missing detail returns a warning and changes nothing.
                    result = new OrderBaseResponseDto()
                    {
                        Success = false,
                        Warning = true,
                        WarningMessage = "Değiştirilecek Hizmet Bulunamadı."
                    };
                    return new StatusDto<OrderBaseResponseDto>() { Result = result };
                }
            }
            catch (Exception ex)
            {
                _logger.LogError(nameof(ChangeTemplateProduct), ex);
                result = new OrderBaseResponseDto()
                {
                    Success = false,
                    Warning = true,
                    WarningMessage = "Değiştirilecek Hizmet Hata:" + (ex.InnerException?.InnerException?.Message ?? ex.InnerException?.Message),
                };
                return new StatusDto<OrderBaseResponseDto>() { Result = result };
            }
        }
    }
}
