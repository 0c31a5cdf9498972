/*
 * Serves inpatient pharmacy stock queries: stock listings filtered by quantity and expiry, the
 * depots the current user may request from, the products in those depots, the equivalents of a
 * product, and a stock check made before an order. Each depot-scoped query limits depots to the id
 * list from the base class's IstenebilecekDepolar. Product rows come from the VUrunListesi view,
 * limited to the current calendar year. The methods keep no state of their own beyond the context,
 * current user and constants service handed to StoreBaseSvc, so no call order is needed. Results
 * come back wrapped in StatusDto.
 */
using LanroNix.AspNetCore.Hbys.Services.Contracts;
using LanroNix.Inpatient.Api.Model.Dto.Entry;
using LanroNix.Inpatient.Api.Model.Dto.Question;
using LanroNix.Inpatient.Api.Model.Dto.Response;
using LanroNix.Inpatient.Api.Model.Dto.Stock;
using LanroNix.Inpatient.Api.Model.Dto.Stock.Entry;
using LanroNix.Inpatient.Api.Services.Base;
using LanroNix.Inpatient.Api.Services.Contracts;
using LanroNix.Inpatient.Ef;
using LanroNix.Inpatient.Ef.Entities;
using LanroNix.Inpatient.Ef.Entities.Enums;
using LanroNix.Inpatient.Ef.Entities.Utils;
using LanroNix.Model.Dto;
using Microsoft.Extensions.Logging;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;

namespace LanroNix.Inpatient.Api.Services
{
    /// <summary>
    /// Builds on StoreBaseSvc, which supplies _context, _currentUser, _pConstantsSvc, the depot
    /// permission list and the ServisStokListesi_* and DisardanIlacKontrol helpers used below.
    /// </summary>
    public class StoreSvc : StoreBaseSvc, IStoreSvc
    {
        public StoreSvc(ILogger<StoreSvc> logger,InpatientContext context, ICurrentUserSvc currentUser,IPConstantsSvc pConstantsSvc) : base(logger,context, currentUser,pConstantsSvc)
        {

        }
        /// <summary>
        /// Picks one of three base-class listing helpers, then narrows the rows in memory with each
        /// flag that is set; the filters combine as AND, so several flags only shrink the result
        /// further.
        /// </summary>
        public async Task<StatusDto<IEnumerable<StockListDto>>> StockList(StockListEntry entry)
        {
            var status = new StatusDto<IEnumerable<StockListDto>>();
            var result = new List<StockListDto>();
            // The no-stock listing returns straight away, sorted by name, so none of the name,
            // quantity or expiry filters below apply to it.
            if (entry.NoStockList)
            {
                var dataStoksuz = await ServisStokListesi_StoksuzListe(
                    entry.StockCode,
                    entry.StockSubcCode,
                    entry.ProductGroup,
                    entry.StockMoveTour
                    );
                status.Result = dataStoksuz.OrderBy(w => w.ProductName).ToList();

                return status;
            }
            // ListByExpiryDate chooses the expiry-based helper instead of the totals helper; both
            // receive the same stock, group, movement-type and reservation arguments.
            if (entry.ListByExpiryDate)
            {
                result = ServisStokListesi_MiatliSorgu(
                         entry.StockCode,
                         entry.StockSubcCode,
                         entry.ProductGroup,
                         entry.StockMoveTour,
                         entry.HideIfOutOfStock,
                         entry.NoIsReserved,
                         entry.IsReserved
                       ).Result;
            }
            else
            {
                result = ServisStokListesi_ToplamSorgu(
                          entry.StockCode,
                          entry.StockSubcCode,
                          entry.ProductGroup,
                          entry.StockMoveTour,
                          entry.HideIfOutOfStock,
                          entry.NoIsReserved,
                          entry.IsReserved
                        ).Result;
            }
            // Name matching ignores case by upper-casing both sides, so "asp" matches a row named
            // "ASPIRIN 100".
            if (!string.IsNullOrWhiteSpace(entry.ProductName))
                result = result.Where(p => p.ProductName.ToUpper().Contains(entry.ProductName.ToUpper())).ToList();
            if (entry.HideIfOutOfStock)
                result = result.Where(p => p.StockQuantity > 0).ToList();
            if (entry.HideIfOutOfStock && entry.ListByExpiryDate)
            {
                result = result.Where(p => p.StockQuantity > 0).ToList();
            }
            // The max, min and critical checks skip rows whose threshold is 0 or less, so a
            // product with no threshold set is never reported as over or under it.
            if (entry.ExceedingTheMaxQuantity)
                result = result.Where(p => p.MaxQuantity > 0 && p.StockQuantity > p.MaxQuantity).ToList();
            if (entry.FallingUnderTheMin)
                result = result.Where(p => p.MinQuantity > 0 && p.StockQuantity < p.MinQuantity).ToList();
            if (entry.LessThanCriticalAmount)
                result = result.Where(p => p.CriticalMount > 0 && p.StockQuantity < p.CriticalMount).ToList();
            // Each expiry window starts at the current time, and setting several windows
            // intersects them, so ExpiryOneMonth together with ExpirySixMonth leaves only the
            // one-month window.
            if (entry.Expired)
                result = result.Where(p => p.Expiry <= DateTime.Now).ToList();
            if (entry.ExpiryOneMonth)
                result = result.Where(p => p.Expiry >= DateTime.Now && p.Expiry <= DateTime.Now.AddMonths(1)).ToList();
            if (entry.ExpiryThreeMonth)
                result = result.Where(p => p.Expiry >= DateTime.Now && p.Expiry <= DateTime.Now.AddMonths(3)).ToList();
            if (entry.ExpirySixMonth)
                result = result.Where(p => p.Expiry >= DateTime.Now && p.Expiry <= DateTime.Now.AddMonths(6)).ToList();
            // For the ITHALZIYAN movement type, only rows whose WasteStorageIsDiscarded is "T" are
            // kept; a null value counts as "F" and is dropped.
            if (entry.StockMoveTour == StokHareketTurleri.ITHALZIYAN)
                result = result.Where(p => (p.WasteStorageIsDiscarded ?? "F") == "T").ToList();

            status.Result = result.OrderBy(w => w.ProductName).ToList();

            return status;
        }
        /// <summary>
        /// Returns the permitted depots, led by an entry with Id 0; StockroomProductList applies no
        /// depot filter when it receives a StockId of 0.
        /// </summary>
        public async Task<StatusDto<IEnumerable<StockroomDto>>> StockroomList()
        {
            var status = new StatusDto<IEnumerable<StockroomDto>>();
            // The permitted ids are fetched once and used inside the EF query as a Contains
            // filter.
            var yetkiliDepolar = IstenebilecekDepolar();
            var result = new List<StockroomDto>();
            result.Add(new StockroomDto { Id = 0, Name = "TÜMÜ" });

            var depolar = await _context.EczDepolar.Where(x => yetkiliDepolar.Contains(x.Id)).Select(s => new StockroomDto
            {
                Id = s.Id,
                Name = s.DepoAdi,
            }).ToListAsync();
            result.AddRange(depolar);

            status.Result = result;
            return status;
        }
        /// <summary>
        /// Lists products that are visible to the ward and in stock, drawn from the permitted
        /// depots of the current user's institution, for the current year.
        /// </summary>
        public async Task< StatusDto<IEnumerable<StockroomProductListDto>>> StockroomProductList(ProductListRequestEntry entry)
        {
            var status = new StatusDto<IEnumerable<StockroomProductListDto>>();
            var yil = DateTime.Now.Year;

            var yetkiliDepolar = IstenebilecekDepolar();

            // With no permitted depots the method returns at once and leaves Result unset, rather
            // than returning an empty list.
            if (yetkiliDepolar.Count == 0)
            {
                return status;
            }

            // The join with EczDepolar exists only to filter on the depot's SabitKurumId and
            // permission; only the view row is projected onward.
            IQueryable<VUrunListesi> result = _context.VUrunListesi.Join(
                    _context.EczDepolar,
                    o => o.DepoNo,
                    d => d.Id,
                    (o, d) => new
                    {
                        o,
                        d
                    })
                .Where(x =>
                    x.o.ServisteGorunsunmu == "T" &&
                    x.o.Kalan > 0 &&
                x.d.SabitKurumId == _currentUser.InstutionId &&
                x.o.Yil == yil &&


                yetkiliDepolar.Contains(x.d.Id))
                .Select(x => x.o);

            // A StockId of 0 or less keeps every permitted depot.
            if (entry.StockId > 0)
                result = result.AsQueryable().Where(v => v.DepoNo == entry.StockId);

            // When explicit item ids are given they alone select the rows, and the
            // HideIfOutOfStock branch is skipped.
            if (entry.ItemNumbers.Any())
                result = result.Where(x => entry.ItemNumbers.Contains(x.Id));
            else
            if (entry.HideIfOutOfStock)
                result = result.Where(x => x.Kalan > 0);

            // Type 1 keeps rows whose GelirKodu is in GelirKodlariIlacGrubu and Type 2 those in
            // GelirKodlariSarfGrubu; a null GelirKodu is compared as 0, and any other Type adds no
            // filter.
            if (entry.Type == 1)
            {
                var ilac = LanroNix.Inpatient.Ef.Entities.Utils.InpatientUtil.GelirKodlariIlacGrubu.Select(s => (decimal)s).ToList();
                result = result.Where(s => ilac.Contains((decimal)(s.GelirKodu ?? 0)));
            }
            else
            if (entry.Type == 2)
            {
                var sarf = LanroNix.Inpatient.Ef.Entities.Utils.InpatientUtil.GelirKodlariSarfGrubu.Select(s => (decimal)s).ToList();
                result = result.Where(s => sarf.Contains((decimal)(s.GelirKodu ?? 0)));

            }

            // The projection and the ordering by depot and then product name run in the database,
            // and the rows are copied into the DTO field by field.
            var data = await result.Select(sat => new StockroomProductListDto
            {
                Antibiyotik = sat.Antibiyotik,
                AntibiyotikUyariGun = sat.AntibiyotikUyariGun,
                BarkodNo = sat.BarkodNo,
                BirimAdeti = (float?)sat.BirimAdeti,
                DepoAd = sat.DepoAdi,
                DepoNo = sat.DepoNo,
                EhuOnayi = sat.EhuOnayi,
                EsDegeriniVer = sat.EsdegeriniVer,
                EsDegerKodu = sat.Esdegerkodu,
                EtkenMadde = sat.EtkenMadde,
                GelirKodu = sat.GelirKodu,
                GrupAd = sat.GrupAdi,
                GrupKod = sat.GrupKodu,
                IsiktanEtkilenir = sat.IsiktanEtkilenir,
                Kalan = (float?)sat.Kalan,
                KullanimAcTok = sat.KullanimAcTok,
                KullanimSekli = sat.KullanimSekli,
                OnayliBitis = sat.OnayliBitis,
                ProfilaksideUygulanabilir = sat.ProfilaksideUygulanabilir,
                ReceteTuru = sat.ReceteTuru,
                ServistekiBirimi = sat.ServistekiBirimi,
                UbbBarkodno = sat.UbbBarkodno,
                UrunAd = sat.UrunAdi,
                UrunKod = sat.UrunKodu,
                UrunId = sat.Id,
                UrunUyarilari = sat.UrunUyarilari,
                Uyusturucu = sat.Uyusturucu,
                TpnAmbalajMiktari = sat.TpnAmbalajMiktari,
                SatisFiyati = sat.SatisFiyati,
                EnyakinMiat = sat.Enyakinmiat
            }).OrderBy(o => o.DepoAd).ThenBy(o => o.UrunAd).ToListAsync();
            status.Result = data;
            return status;
        }
        /// <summary>
        /// Finds in-stock, ward-visible products in one depot that count as equivalents of
        /// productId; the product itself is left out.
        /// </summary>
        public async Task<StatusDto<IEnumerable<StockroomProductListDto>>> EquivalentList(int productId, int stockId)
        {
            var status = new StatusDto<IEnumerable<StockroomProductListDto>>();
            // A zero product or depot id fails with IsSuccess false and a message, and no query is
            // run.
            if (productId == 0)
            {
                status.Msg = "ProductId 0 olamaz";
                status.IsSuccess = false;
                return status;
            }
            if (stockId == 0)
            {

                status.Msg = "DepoId 0 olamaz";
                status.IsSuccess = false;
                return status;
                
            }

            var urunKaydi = await _context.EczUrunKayit.Where(x => x.Id == productId)
            .Select(s => new
            {
                s.EsdegerUrunGrubu
            }).FirstOrDefaultAsync();

            // An unknown productId also fails with a message, before any equivalence lookup.
            if (urunKaydi == null)
            {
                status.Msg = $"ProductId ({productId.ToString()}) ait ürün bilgisi bulunamadı.";
                status.IsSuccess = false;
                return status;
            }

            // A blank equivalence group is replaced with a fixed placeholder string, so rows with
            // an empty Esdegerkodu do not match each other through an empty value.
            var esdegerKod = "Yok.";
            if (!string.IsNullOrWhiteSpace(urunKaydi.EsdegerUrunGrubu))
                esdegerKod = urunKaydi.EsdegerUrunGrubu;

            var yil = DateTime.Now.Year;
            // Collects, synchronously, the ids of every EczMuadilTanim row that shares a
            // MuadilGrubu with productId's own row; the list is then sent into the main query as a
            // Contains filter.
            var lMuadil = _context.EczMuadilTanim
                .Where(mt => _context.EczMuadilTanim.Any(x => x.MuadilGrubu == mt.MuadilGrubu && x.Id == productId))
                .Select(mt => mt.Id).ToList();
            // A row qualifies through any of four links: productId maps to it in EczUrunMuadiller,
            // it maps to productId there, it has the same equivalence code, or it is in the
            // collected group ids.
            var data = await _context.VUrunListesi.
                Where(o =>
                        o.ServisteGorunsunmu == "T" &&
                        o.DepoNo == stockId &&
                        o.Yil == yil &&
                        o.Id != productId &&
                        o.Kalan > 0 &&
                        (
                            _context.EczUrunMuadiller.Any(x =>
                                x.Id == productId &&
                                o.Id == x.MuadilId) ||

                            _context.EczUrunMuadiller.Any(x =>
                                x.MuadilId == productId &&
                                o.Id == x.Id) ||

                            o.Esdegerkodu == esdegerKod ||

                            lMuadil.Contains(o.Id)
                        )

                      )
                .Select(sat => new StockroomProductListDto
                {
                    Antibiyotik = sat.Antibiyotik,
                    AntibiyotikUyariGun = sat.AntibiyotikUyariGun,
                    BarkodNo = sat.BarkodNo,
                    BirimAdeti = (float?)sat.BirimAdeti,
                    DepoAd = sat.DepoAdi,
                    DepoNo = sat.DepoNo,
                    EhuOnayi = sat.EhuOnayi,
                    EsDegeriniVer = sat.EsdegeriniVer,
                    EsDegerKodu = sat.Esdegerkodu,
                    EtkenMadde = sat.EtkenMadde,
                    GelirKodu = sat.GelirKodu,
                    GrupAd = sat.GrupAdi,
                    GrupKod = sat.GrupKodu,
                    IsiktanEtkilenir = sat.IsiktanEtkilenir,
                    Kalan = (float?)sat.Kalan,
                    KullanimAcTok = sat.KullanimAcTok,
                    KullanimSekli = sat.KullanimSekli,
                    OnayliBitis = sat.OnayliBitis,
                    ProfilaksideUygulanabilir = sat.ProfilaksideUygulanabilir,
                    ReceteTuru = sat.ReceteTuru,
                    ServistekiBirimi = sat.ServistekiBirimi,
                    UbbBarkodno = sat.UbbBarkodno,
                    UrunAd = sat.UrunAdi,
                    UrunKod = sat.UrunKodu,
                    UrunId = sat.Id,
                    UrunUyarilari = sat.UrunUyarilari,
                    Uyusturucu = sat.Uyusturucu,
                    TpnAmbalajMiktari = sat.TpnAmbalajMiktari,
                    SatisFiyati = sat.SatisFiyati,
                    EnyakinMiat = sat.Enyakinmiat
                }).OrderBy(o => o.DepoAd).ToListAsync();


            status.Result = data;
            return status;
        }
        /// <summary>
        /// Checks whether quantity of drugId can be requested from depot stockId; the outcome is
        /// carried in IsThereStockResponse.Success, with a message when Success is false.
        /// </summary>
        public async Task<StatusDto<IsThereStockResponse>> IsThereStock(int stockId, int drugId,int visitId,float quantity)
        {
            var status = new StatusDto<IsThereStockResponse>();
            // A stockId of 0 is accepted at once with no stock lookup.
            if (stockId == 0)
            {
                status.Result = new IsThereStockResponse { Success = true };
                return status;
            }
            var result = new StatusDto<IsThereStockResponse>();

            var depo = await _context.EczDepolar.Where(x => x.Id == stockId).Select(s => new
            {
                s.DepoIslemTuru,
            }).FirstOrDefaultAsync();

            // The external-product check runs only when the program constant is on and the depot's
            // DepoIslemTuru equals that literal; an unknown depot gives null here and falls
            // through to the normal check.
            var disardanUrunKontrol = _pConstantsSvc.GetProgConstBool("ORDER_DISARDAN_URUN_STOK_KONTROL_AKTIF");
            if (disardanUrunKontrol && depo?.DepoIslemTuru == "DIŞARDAN")
            {
                // For example, if DisardanIlacKontrol gives 3 and 5 are requested, the request
                // fails with a message naming 3 as the limit; when the total is 0, that limit text
                // is left off.
                var toplamMiktar = DisardanIlacKontrol(visitId, drugId);
                if (quantity > toplamMiktar)
                {
                    var enFazlaAdedIstenebilecek = toplamMiktar > 0 ? $" :En fazla {toplamMiktar} adet isteyebilirsiniz." : "";
                    var res = $"Yetersiz stok{enFazlaAdedIstenebilecek}";
                    result.Result = new IsThereStockResponse
                    {
                        Success = false,
                        Message = res
                    };
                    return result;
                }
                result.Result = new IsThereStockResponse { Success = true };
                return result;
            }

            var lIstemDurumlar = new List<PharmacyRequestStatus?>() { PharmacyRequestStatus.SiparisEdildi, PharmacyRequestStatus.SiparisVerildi };
            var lTarih = DateTime.Today.Date;
            // Sums the amounts already held by prescription lines for this drug and depot that are
            // in either ordered status, still in the unapproved written state, and on
            // prescriptions recorded today or later.
            var recetedenAyrilan = _context.ReceteAyrinti.Join(_context.Recete,
                    ra => ra.ReceteNo,
                    r => r.Id,
                    (ra, r) => new
                    {
                        ra,
                        r
                    }
                    )
                .Where(
                    x => lIstemDurumlar.Contains(x.ra.IstemYapildi)
                    && x.ra.IlacKodu == drugId
                    && x.ra.Durumu == OrderStatus.OnaylanmadiYazili
                    && x.r.KayitTarihi >= lTarih
                    && x.ra.DepoNo == stockId
                ).Select(x => Convert.ToDouble(x.ra.V1 ?? 0) * Convert.ToDouble(x.ra.V2 ?? 0f) / 20).Sum();

            var lYil = DateTime.Today.Year;
            // Reads the drug's view row for this depot and year; a missing row fails with a
            // not-found message, and a null Kalan counts as 0.
            var urnDto = _context.VUrunListesi.Where(p =>
                p.Id == drugId &&
                p.DepoNo == stockId &&
                p.Yil == lYil)
                .Select(s =>
                new
                {
                    s.UrunAdi,
                    s.Kalan,
                    s.ServisteGorunsunmu
                }).FirstOrDefault();
            bool lServisteGorunsunmu = false;
            string lUrunAdi = "";
            int lKalan = 0;
            if (urnDto != null)
            {
                lServisteGorunsunmu = "T".Equals(urnDto.ServisteGorunsunmu);
                lUrunAdi = urnDto.UrunAdi;
                lKalan = urnDto.Kalan ?? 0;
            }
            else
            {
                result.Result = new IsThereStockResponse
                {
                    Success = false,
                    Message = "Ürün bulunamadı."
                };
                return result;
            }

            // A product not flagged "T" for ward visibility is refused by name, whatever its
            // stock.
            if (!lServisteGorunsunmu)
            {
                result.Result = new IsThereStockResponse
                {
                    Success = false,
                    Message = $"Bu ürün servis için yasaklanmış, kullanılamaz. [{lUrunAdi}]" + "<br>"
                };
                return result;
            }
            // Available stock is Kalan minus the amount already held: with Kalan 10, 8 held and 5
            // requested, 2 < 5 fails, and the message gives 2 as the limit and notes that 8 were
            // already requested.
            if ((lKalan - recetedenAyrilan) < quantity)
            {
                if (recetedenAyrilan > 0)
                {
                    // When nothing is left, the message proposes another equivalent product
                    // instead of a limit; the messages embed <br> line breaks.
                    string enFazlaAdetIskenebilir = (lKalan - recetedenAyrilan) > 0 ? $"En fazla {(lKalan - recetedenAyrilan)} adet isteyebilirsiniz." + "<br>" : "Muadil başka bir üründen isteyiniz." + "<br>";
                    string yetersizStok = $"[{lUrunAdi}]Yetersiz stok: Daha önce bu üründen {recetedenAyrilan} adet istenmiş.";
                    result.Result = new IsThereStockResponse
                    {
                        Success = false,
                        Message = yetersizStok + enFazlaAdetIskenebilir
                    };
                    return result;
                }
                else
                {
                    string enFazlaAdetIskenebilir = (lKalan - recetedenAyrilan) > 0 ? $"En fazla {(lKalan - recetedenAyrilan)} adet isteyebilirsiniz." + "<br>" : "Muadil başka bir üründen isteyiniz." + "<br>";
                    string yetersizStok = $"[{lUrunAdi}]Yetersiz stok:";
                    result.Result = new IsThereStockResponse
                    {
                        Success = false,
                        Message = yetersizStok + enFazlaAdetIskenebilir
                    };
                    return result;
                }
            }

            result.Result = new IsThereStockResponse { Success = true };
            return result;
        }

        /// <summary>
        /// Lists the permitted depots with their working-type code, with 0 standing in for a null
        /// CalismaTipi, their process type, and a fixed '-' as the type character.
        /// </summary>
        public async Task< StatusDto<IEnumerable<WarehouseInfo>>> WarehouseList(int serviceId)
        {
            var status = new StatusDto<IEnumerable<WarehouseInfo>>();
            var result = new List<WarehouseInfo>();
            var yetkiliDepolar = IstenebilecekDepolar();

            
            var depolar = await _context.EczDepolar
                .Where(x => yetkiliDepolar.Contains(x.Id)).Select(s => new WarehouseInfo
            {
                Id = s.Id,
                Name = s.DepoAdi,
                WarehouseTypeCode = s.CalismaTipi ?? 0,
                WarehouseType = '-',
                ProcessType = s.DepoIslemTuru
            }).ToListAsync();
            result.AddRange(depolar);


            status.Result = result;
            return status;
        }
    }
}
