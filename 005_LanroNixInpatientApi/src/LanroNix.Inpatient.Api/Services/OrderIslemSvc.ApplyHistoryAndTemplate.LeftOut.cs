// Left out of the build (see LanroNix.Inpatient.Api.csproj): written against another data model (_paneOrderService; DbSets OrderKaydet, SablonOrder, OrderIlaclar, AntibiyotikKullanim, UygulamaOzet; SablonOrderEntry); ApplyTemplate is built from OrderIslemSvc.ApplyTemplateAndDeleteOrder.cs
// These members were moved here unchanged from OrderIslemSvc.TemplateAndStockItems.cs in the same folder.
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Data;
using System.Linq;
using System.Security.Cryptography;
using System.Threading.Tasks;
using LanroNix.Inpatient.Api.Model.Dto.Base;
using LanroNix.Inpatient.Api.Services.Base;
using LanroNix.Inpatient.Api.Services.Contracts;
using LanroNix.Inpatient.Ef;
using LanroNix.Inpatient.Model.Dto;
using LanroNix.Model.Dto;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using Microsoft.IdentityModel.Tokens;
using static System.Formats.Asn1.AsnWriter;
using LanroNix.Model.Tools;
using LanroNix.Inpatient.Api.Model.Dto.Entry;
using Index = LanroNix.Inpatient.Ef.Entities.Index;
using LanroNix.Inpatient.Api.Model.Dto;
using LanroNix.Inpatient.Ef.Entities;
using LanroNix.Utils.Extensions;
using System.IdentityModel.Tokens.Jwt;
using Microsoft.Extensions.Configuration;
using Microsoft.AspNetCore.Http;
using System.Net.NetworkInformation;
using Onkayit = LanroNix.Inpatient.Ef.Entities.Onkayit;
using LanroNix.Inpatient.Api.Model.Dto.Entry;
using LanroNix.Utils.Tools;
using LanroNix.Utils.Constants;
using Serilog;
using System.Data.SqlClient;
using System.Security.Policy;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Abstractions;
using LanroNix.Inpatient.Model.Override;
using LanroNix.Inpatient.Api.Tools;
using Microsoft.EntityFrameworkCore.Query.Internal;
using Task = LanroNix.Inpatient.Ef.Entities.Task;
using System.Linq.Dynamic.Core;
using LanroNix.Inpatient.Api.Model.Dto.Entry.Adult;
using LanroNix.HbysDbInfo.Extensions;
using LanroNix.Inpatient.Model.Enums;
using LanroNix.Inpatient.Ef.Entities.Enums;
using static LanroNix.Inpatient.Api.Model.Dto.Entry.CarryOutTryItemsEntry;
using static LanroNix.Inpatient.Api.Model.Dto.Entry.ClosePayEntry;
using static LanroNix.Inpatient.Api.Model.Dto.Entry.TaskListEntry;
using LanroNix.Inpatient.Api.Model.Dto.Entry.Oncology;
using LanroNix.Inpatient.Ef.Entities.OutParameters;
using LanroNix.Logging.Businesslayer;
using LanroNix.Inpatient.Api.Model.Dto.Entry.MolecularBiology;
using DocumentFormat.OpenXml.ExtendedProperties;
using LanroNix.AspNetCore.DependencyInjection;
using LanroNix.Inpatient.Model.TestModels;
using Microsoft.Extensions.Configuration.UserSecrets;
using LanroNix.Hbys.Model.Dto.ElektronikPos.Response;
using LanroNix.Model.Enum;
using LanroNix.Hbys.Api.Service;
using System.Linq.Expressions;
using DocumentFormat.OpenXml.Spreadsheet;
using DocumentFormat.OpenXml.Wordprocessing;
using LanroNix.Inpatient.Ef.Entities.Enums;
using LanroNix.Inpatient.Model.Enums;
using Npgsql.EntityFrameworkCore.PostgreSQL.Storage;
using LanroNix.HbysDbInfo.Dto.RequestModel;

namespace LanroNix.Inpatient.Api.Services
{
    public partial class OrderIslemSvc : OrderBaseSvc, IOrderIslemSvc
    {
        /// <summary>
        /// Returns the antibiotic usage rows stored for the protocol; ProtocolNo is echoed from the
        /// argument, and no rows give an empty list.
        /// </summary>
        public async Task<StatusDto<IEnumerable<AntibioticUsageInformationDto>>> GetAntibioticUsageInfosOfPatientVisitProtocols(int protocolNo)
        {
            var resultItems = await _context.AntibiyotikKullanim
                              .Where(x => x.Protokol == protocolNo)
                              .Select(x => new AntibioticUsageInformationDto
                              {
                                  StartDate = x.BaslamaTarihi,
                                  EndDate = x.BitisTarihi,
                                  Quantity = x.Miktar,
                                  FrequencyOrder = x.SiklikSira,
                                  AntibioticFrequency = x.SiklikKod,
                                  AntibioticsType = x.AntibiyotiklerTur,
                                  Antibiotic = x.AntibiyotikKodu,
                                  ProtocolNo = protocolNo,
                              }).ToListAsync();
            return new StatusDto<IEnumerable<AntibioticUsageInformationDto>> { Result = resultItems };
        }

        /// <summary>
        /// Rows must match both the apply item and the visit, so ApplyHistoryId equals applyItemId
        /// on every returned row.
        /// </summary>
        public async Task<StatusDto<IEnumerable<ApplyHistoryDto>>> GetApplyHistories(int applyItemId, int visitId)
        {
            var resultSet = await _context.UygulamaOzet.Where(x => x.UygulamaSiraNo == applyItemId && x.YatanSiraNo == visitId)
                                        .Select(y => new ApplyHistoryDto
                                        {
                                            ApplyHistoryId = y.UygulamaSiraNo,
                                            SessionCode = y.OturumKodu,
                                            On = y.BaslangicTarihi,
                                            Username = y.Yapankisi,
                                            ApplyType = y.Yapankipbkodu,
                                            UserDuty = y.Unvani,
                                            SaveDayPeriod = y.SaklamaGunu 
                                        }).ToListAsync();
            
            return new StatusDto<IEnumerable<ApplyHistoryDto>> { Result = resultSet };
        }

        /// <summary>
        /// Applies order templates to a visit in two phases. First it checks the entry and builds
        /// one SablonOrderEntry per stock order, writing nothing. Then it records and applies each
        /// entry. A failure in the second phase is stored on that entry and the loop moves on, so
        /// one bad template does not stop the others.
        /// </summary>
        public async Task<StatusDto<StatusDto>> ApplyTemplate(ApplyTemplateEntry entry)
        {
            // Validation failures replace Result with IsSuccess false and leave the outer status
            // at its defaults.
            var status = new StatusDto<StatusDto>
            {
                Result = new StatusDto()
            };

            // The null check comes before Count, so a null StockOrders never reaches Count; a null
            // UserDes is rejected as well.
            if (entry.StockOrders == null || entry.UserDes == null || entry.StockOrders.Count <= 0)
            {
                status.Result = new StatusDto
                {
                    IsSuccess = false,
                    Msg = "StokOrders listesi boş olamaz",
                };
                return status;
            }
            // A zero visit id is rejected before any database read.
            if (entry.VisistId == 0)
            {
                status.Result = new StatusDto
                {
                    IsSuccess = false,
                    Msg = "Hasta bilgisi bulunamadı",
                };
                return status;
            }

            // Duplicate template ids are refused; two stock orders both naming template 7 fail the
            // whole call.
            if (entry.StockOrders.GroupBy(x => x.OrderTemplateId).Any(x => x.Count() > 1))//Template Id tekrarı
            {
                status.Result = new StatusDto
                {
                    IsSuccess = false,
                    Msg = "Aynı template birden fazla istenemez"
                };
                return status;
            }
            // Only the visit's existence is checked here; its data is not loaded.
            var visit = await _context.Onkayit.AnyAsync(x => x.Id == entry.VisistId);

            if (!visit)
            {

                status.Result = new StatusDto
                {
                    IsSuccess = false,
                    Msg = "Hasta bilgisi bulunamadı"
                };
                return status;
            }

            // Takes the earliest application date of the visit within the last 30 days. With none,
            // the anonymous wrapper is null and the stock-out entry gets a null UygulamaTarihi.
            var uygulamaTarihi = await _context.OrderKaydet
                .Where(x => x.OnkayitId == entry.VisistId && x.UygulamaTarihi >= DateTime.Now.AddDays(-30))
                .OrderBy(x => x.UygulamaTarihi).Select(x => new { x.UygulamaTarihi }).FirstOrDefaultAsync();

            // Collects the built entries, so nothing is recorded until every stock order has found
            // its stock row.
            var uygulanacakOrderler = new List<UygulanacakOrderler>();
                
            foreach (var stockOrder in entry.StockOrders)
            {
                // Joins the template rows to drug, stock tree and stock tracking, keeping only
                // unfinished, in-use stock. It takes the first match; with no match, template is
                // null and every field read through it below becomes null.
                var template = await _context.SablonOrder
                    .Where(x => x.SablonId == stockOrder.OrderTemplateId)
                    .Join(_context.OrderIlaclar, x => x.IlacId, y => y.Id, (x, y) => new { x, y })
                    .Join(_context.OrderTemplateStockTree, x => x.y.Id, y => y.IlacId, (x, y) => new { x.x, x.y, z = y })
                    .Join(_context.StokTakip, x => x.z.StokAltKodu, y => y.StokKodu, (x, y) => new { x.x, x.y, x.z, n = y })
                    .Where(x => x.n.Bitti == 0 && x.n.Stokdurum == (int)StockStateEnum.InUse)
                    .Select(x => new
                    {
                        x.x
                        .IlacId, x.x.IlacKategori, x.x.SablonId, x.x.SonDozTarihi, x.x.Aciklama, x.x.Seans, x.x.Siklik, x.x.Adet, x.x.Doz, x.x.DozTipi, x.x.Take_,
                        HamKonsantrasyon = x.y.KonsantrasyonBilgiUnit,
                        HamKonsantrasyonPay = x.y.KonsantrasyonPay,
                        HamKonsantrasyonPayda = x.y.KonsantrasyonPayda,
                        HamSozlesmeFiyat = x.y.SozlesmeFiyat,
                        StockFollowId = x.n.Id
                    })
                    .FirstOrDefaultAsync();


                // The stock row comes from the entry's own StockFollowId, not from the template
                // query.
                var stock = await _context.StokTakip.FirstOrDefaultAsync(x => x.Id == stockOrder.StockFollowId);

                // A missing stock row ends the call before the recording loop, so earlier stock
                // orders in the list are not recorded either.
                if (stock == null)
                {
                    status.Result = new StatusDto
                    {
                        IsSuccess = false,
                        Msg = "StockFollowSirano bulunamadı"
                    };
                    return status;
                }

                var servisStogundanCikisYapEntry = new ServisStogundanCikisYapGiris()
                {
                    OnkayitSiraNo = entry.VisistId,
                    UrunSirano = stock.IlacKodu ?? 891,
                    StokTakipSirano = stock.Id,
                    CikilacakMiktar = 0,
                    Miat = new DateTime(),
                    StokKodu = Convert.ToDecimal(stock.StokAltKodu),
                    IslemTarihi = entry.TransactionDate ?? DateTime.Now,
                    KaydetDuzenleSilme = "K",
                    UygulamaTarihi = uygulamaTarihi?.UygulamaTarihi,
                    Sira = (short)(stockOrder.OutputCount ?? 1),
                };
                // The template id fills both Malzeme and SablonKodu, and start and end take the
                // same transaction time, or now when it is absent. Take_ is null when Seans is
                // null, and Take_ (or "1") when Seans is "1". Otherwise it is Seans itself: Seans
                // "3" gives 3, Seans "1" with Take_ "2" gives 2. Convert.ToByte needs that string
                // to be a number from 0 to 255. Each entry gets a fresh RecId.
                var sablonOrderEntry = new SablonOrderEntry()
                {
                    Id = template?.SablonId,
                    Malzeme = stockOrder.OrderTemplateId,
                    MalzemeIlac = "i",
                    Miktar = "1",
                    Barkodno = "",

                    BaslangicTarihi = entry.TransactionDate ?? DateTime.Now,
                    BitisTarihi = entry.TransactionDate ?? DateTime.Now,
                    Kullanici = _currentUser!.UserId,
                    MalzemeCagri = "",
                    Divanno = 0,
                    YatanHastaSirano = entry.VisistId,
                    KayittanCikmaProtokoluId = stock.Id,
                    SonOkunanMiat = null,
                    DivanAdi = "Servis Sarfı",
                    IlacPompaKodu = "",
                    SablonKodu = stockOrder.OrderTemplateId,
                    SablonAdi = "",
                    KayitTipi = "Servis Sarfı",

                    SablonAyiIciIstem = "N",
                    MalzAnaGrupTanim = "",
                    MalzAltGrupTanim = "",
                    OnaylamaKisi = "",
                    OnayLamaTarih = null,
                    IstekIlacStokMiktari = null,
                    Tamir = false,

                    StokMiktari = null,
                    Notlar = "",
                    SonOkumaAlici = "",
                    SonOkumaDurumu = null,
                    SonOkumaTarihi = null,
                    Onay_Siparisci = 'E',
                    Tamirden_Donus = false,
                    Rapor = 0,
                    HamKonsantrasyon = template?.HamKonsantrasyon,
                    HamSozlesmeFiyat = template?.HamSozlesmeFiyat,
                    HesaplanacakMiktar = 0,
                    DegisilenMiktar = 0,
                    OtomatikHesaplansin = "H",
                    IlacDozu = template?.Doz,
                    Seans = template?.Seans,
                    Siklik = template?.Siklik,
                    SablonTip = 0,
                    Adet = template?.Adet,
                    Siddetli = 0,
                    IlacKategori = template?.IlacKategori,
                    Aciklama = template?.Aciklama ?? "",
                    Take_ = template?.Seans == null ? (byte?)null : Convert.ToByte(template?.Seans == "1" ? (template?.Take_ ?? "1") : template?.Seans),
                    IlacDozuTipi = template?.DozTipi ?? "",
                    OlcumIslemiYapildiMi = false,
                    OlcumIslemiYapilmayacak = false,
                    OrderTipi = "H",
                    RecId = System.Guid.NewGuid(),
                    UyariKabul = false,
                    BypassVerifyMessage = entry.BypassVerifyMessageGuid
                };
                // Errors starts null and is set only when recording or applying fails.
                uygulanacakOrderler.Add(new UygulanacakOrderler { Order = sablonOrderEntry });
            }

            foreach (var order in uygulanacakOrderler)
            {
                // Records the order first; the apply step below needs the Id and RecId this call
                // returns.
                var response = await _paneOrderService.OrderRecordActionAsync(order.Order);
                // A failed record skips the apply step for this entry and keeps its error message.
                if (!response.Success)
                {
                    order.Errors = response.ErrorMsg;
                    continue;
                }

                // Applies the recorded order using the returned Id and the RecId converted to a
                // Guid.
                var applyResponse = await ApplyRecordAndTimeAsync(
                     null,
                     null,
                     response.Id,
                     response.RecId.ConvertToGuid(),
                     true
                 );
                if (!applyResponse.Success)
                {
                    order.Errors = applyResponse.ErrorMsg;
                    continue;
                }
            }
            // Status is true only when no entry has an error. Msg joins the errors with spaces, so
            // failures "A" and "B" give "A B" and a full success gives an empty string.
            status.Result = new StatusDto
            {
                Status = uygulanacakOrderler.All(x => x.Errors == null),
                Msg = string.Join(" ", uygulanacakOrderler.Where(x => x.Errors != null).Select(x => x.Errors).ToArray())
            };

            return status;
        }
        /// <summary>
        /// Per-template work item that pairs the built order with any error message from recording
        /// or applying it.
        /// </summary>
        private class UygulanacakOrderler
        {
            public SablonOrderEntry Order { get; set; }
            public byte[] LastReadRowVersion { get; set; }
            public string Errors { get; set; }
        }
    }
}
