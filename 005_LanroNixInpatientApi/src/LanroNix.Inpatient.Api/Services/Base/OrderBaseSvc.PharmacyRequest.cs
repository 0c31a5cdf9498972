/*
 * Creates and updates pharmacy and material request records for the inpatient order service, and
 * looks up their prices and stock tracking. Every query uses the shared `_context`, and the price
 * lookups are scoped to the current user's institution through `_currentUser`. Program constants
 * from `_pConstantsSvc` decide which pre-checks apply and whether quantities are rounded. Status
 * changes go to one of two detail tables, chosen by the request type. Records are created one at a
 * time, and each is saved immediately so its generated Id can be returned.
 */
using LanroNix.Inpatient.Api.Model.Dto;
using LanroNix.Inpatient.Api.Model.Dto.Entry;
using LanroNix.Inpatient.Ef;
using LanroNix.Inpatient.Ef.Entities;
using LanroNix.Inpatient.Ef.Entities.Enums;
using LanroNix.Inpatient.Ef.Entities.Utils;
using LanroNix.Model.Dto;
using LanroNix.Utils.Extensions;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace LanroNix.Inpatient.Api.Services.Base
{
    public abstract partial class OrderBaseSvc : Disposable
    {
        /// <summary>
        /// Returns the first `Muadil` row for this entry sequence number in the current
        /// institution, with a null sale price turned into 0. The query has no ordering, so if
        /// several rows match, the database decides which one comes back. It returns null when
        /// nothing matches.
        /// </summary>
        private MuadilDto GiriseGoreMuadil(decimal girisSiraNo)
            => _context
                .Muadil
                .Where(m => m.UrunGirisSirano == girisSiraNo
                    && m.SabitKurumId == _currentUser.InstutionId
                )
                .Select(m => new MuadilDto
                {
                    Id = m.Id,
                    Satis_Fiyati = m.SatisFiyati ?? 0,
                    Baslangic_Tarih = m.BaslangicTarihi,
                    UrunSira = m.UrunId,
                })
                .FirstOrDefault();

        /// <summary>
        /// Picks the price row in effect on `tarih`. Rows must match the service type and product
        /// and start on or before that date. The latest start date wins, and ties go to the highest
        /// Id.
        /// </summary>
        private MuadilDto TariheGoreMuadil(decimal urunSiraNo, DateTime tarih, YuklenenHizmetTuru yuklenenHizmetTuru)
        {
            if (yuklenenHizmetTuru == YuklenenHizmetTuru.Ek_Malzeme)
            {
                // Extra-material rows are stored under a shifted product id, so product 100 is
                // looked up as 16484.
                urunSiraNo += 16384;
            }

            var muadilDto = _context
                .Muadil
                .Where(m =>
                    m.YuklenenHizmetTuru == yuklenenHizmetTuru &&
                    m.UrunId == urunSiraNo &&
                    m.BaslangicTarihi <= tarih &&
                    m.SabitKurumId == _currentUser.InstutionId)
                .OrderByDescending(m => m.BaslangicTarihi)
                .ThenByDescending(m => m.Id)
                .Select(m => new MuadilDto
                {
                    Id = m.Id,
                    Satis_Fiyati = m.SatisFiyati ?? 0,
                    Baslangic_Tarih = m.BaslangicTarihi,
                    UrunSira = m.UrunId

                })
                .FirstOrDefault();
            // With no match, the caller gets a zero-priced placeholder dated 1900-01-01 instead of
            // null. `UrunSira` keeps its default value.
            if (muadilDto == null)
            {
                muadilDto = new MuadilDto
                {
                    Id = 0,
                    Satis_Fiyati = 0,
                    Baslangic_Tarih = new DateTime(1900, 1, 1)
                };
            }
            return muadilDto;
        }

        /// <summary>
        /// Resolves the stock tracking id from entry movements (`DevirGirisCikis` "G"). It first
        /// tries the prescription detail number. Only if that gives 0, or is skipped, does it try
        /// the order application number. A zero argument skips its lookup. For example, (0, 57)
        /// searches only by application number 57, and the result is 0 when neither lookup finds a
        /// row.
        /// </summary>
        internal int StokTakipSiraNo(decimal receteAyrintiSirano, decimal orderUygulamaAyrintiSirano)
        {
            var stokTakipId = 0;

            if (receteAyrintiSirano != 0)
            {
                stokTakipId = _context.ServisStokGirisCikis
                    .Where(p => p.DevirGirisCikis == "G" && p.OrderAyrintiNo == receteAyrintiSirano)
                    .Select(p => p.StokTakipId)
                    .FirstOrDefault()
                    ?? 0;
            }
            if (stokTakipId == 0 && orderUygulamaAyrintiSirano != 0)
            {
                stokTakipId = _context.ServisStokGirisCikis
                    .Where(p => p.DevirGirisCikis == "G" && p.OrderUygulamaNo == orderUygulamaAyrintiSirano)
                    .Select(p => p.StokTakipId)
                    .FirstOrDefault()
                    ?? 0;
            }

            return stokTakipId;
        }

        /// <summary>
        /// True only when a `FaturaIlac` row whose Id equals the barcode has `KarekodAktif` set to
        /// 1.
        /// </summary>
        internal bool KarekodBarkodZorunlu(string barkodNo)
        {
            return _context.FaturaIlac
                .Any(x => x.KarekodAktif == 1 && x.Id == barkodNo);
        }

        internal async Task<StatusDto<SetStatusReply>> OrderAyrintiDurumAyarla(SetStatusEntry giris)

        {
            // A failed check returns null rather than a failed reply, so callers must handle both.
            if (!AuthSuccess() || !GbSuccess(out var _gbDeger))
                return null;

            var reply = new StatusDto<SetStatusReply>(new SetStatusReply()) { IsSuccess = true };

            // Request type 2 updates a bulk request detail, and every other type updates an order
            // application detail. In both branches `RequestNo` goes through its string form before
            // converting to decimal.
            if (giris.IstemTuruNo == 2)
            {
                var _detay = await _context.TopluIstemAyrinti.FirstOrDefaultAsync(x => x.Id == giris.RequestNo.ToString().ToDecimalNecessarily());
                if (_detay == null)
                {
                    reply.IsSuccess = false;
                    reply.Msg = "İstem bulunamadı.";
                    return reply;
                }
                // Urgent details always get status 5, whatever `Durum` was requested.
                if (_detay.Acil == "T")
                {
                    _detay.Durumu = (PharmacyRequestStatus)5;
                }
                else
                {
                    switch (giris.Durum)
                    {
                        case 2:
                            _detay.Durumu = (PharmacyRequestStatus)5;
                            break;
                        // This guarded case must come before the plain `case 1`, because C# tests
                        // the cases in order. Re-approving a detail that is already `UsePending`
                        // or `NotApplicable` is rejected, and nothing is saved.
                        case 1 when (_detay.Durumu == PharmacyRequestStatus.UsePending || _detay.Durumu == PharmacyRequestStatus.NotApplicable):
                            reply.IsSuccess = false;
                            reply.Msg = "Silinmis ya da uygulanmamis ilaci tekrar onaylayamazsınız.";
                            return reply;
                        case 1:
                            _detay.Durumu = PharmacyRequestStatus.Request;
                            break;
                        // Any other `Durum`, including 0, is treated like 2.
                        default:
                            _detay.Durumu = (PharmacyRequestStatus)5;
                            break;
                    }
                }

                _context.Update(_detay);
                await _context.SaveChangesAsync();
            }
            else
            {
                var _sDetay = await _context.OrderUygulamaAyrinti.FirstOrDefaultAsync(x => x.Id == giris.RequestNo.ToString().ToDecimalNecessarily());
                if (_sDetay == null)
                {
                    reply.IsSuccess = false;
                    reply.Msg = "İstem bulunamadı.";
                    return reply;
                }
                // Follows the same pattern using `DurumTakip` codes. A `Durum` of 2 sets 4. A
                // `Durum` of 1 on a row at 3 or 4 is rejected. Everything else, including an
                // allowed 1, sets 2.
                switch (giris.Durum)
                {
                    case 2:
                        _sDetay.DurumTakip = 4;
                        break;
                    case 1 when (_sDetay.DurumTakip == 3 || _sDetay.DurumTakip == 4):
                        reply.IsSuccess = false;
                        reply.Msg = "Silinmis ya da uygulanmamis ilaci tekrar onaylayamazsınız.";
                        return reply;
                    default:
                        _sDetay.DurumTakip = 2;
                        break;
                }

                _context.Update(_sDetay);
                await _context.SaveChangesAsync();
            }

            return reply;
        }
        /// <summary>
        /// Runs up to three checks, each enabled by its own program constant. The first failing
        /// check writes its message into `cevap` and returns false. `giris` is passed by ref but is
        /// only read here.
        /// </summary>
        internal bool IstemYapmaOncesiKontrolTamam<TCevap>(ref TCevap cevap, ref OIstemOlusturGiris giris) where TCevap : StatusDto, new()
        {
            if (_pConstantsSvc.GetProgConstBool("GECMIS_ORDERLERIN_ISTEMI_YAPILMASIN"))
            {
                // The cutoff is yesterday. If today is the 10th, a start date of the 9th passes
                // and the 8th fails. The time of day is ignored.
                var _bugun = DateTime.Today.Date.AddDays(-1).Date;
                if (giris.BaslangicTarihi.Date < _bugun)
                {
                    cevap.Msg = "Eski tarihli order için istem yapamazsınız.";
                    cevap.IsSuccess = false;
                    return false;
                }
            }
            if (_pConstantsSvc.GetProgConstBool("ORDER_ISTEM_GUNLUK_YAPILSIN"))
            {
                // Both the start date and the end date must fall on today.
                if (giris.BaslangicTarihi.Date != DateTime.Today.Date || giris.BitisTarihi.Date != DateTime.Today.Date)
                {
                    cevap.Msg = "Yanlızca bugünün reçeteleri için istem yapabilirsiniz.";
                    cevap.IsSuccess = false;
                    return false;
                }
            }
            if (_pConstantsSvc.GetProgConstBool("ORDER_ISTEM_BUGUNDEN_SONRA_YAPILMASIN"))
            {
                // The request is rejected only when both dates are after today. A range from today
                // to tomorrow still passes.
                if (giris.BaslangicTarihi.Date > DateTime.Today.Date
                    && giris.BitisTarihi.Date > DateTime.Today.Date)
                {
                    cevap.Msg = "Bugünden İleri Bir Tarihe İşlem Yapılamaz.<br>İşleminiz İptal Edildi.";
                    cevap.IsSuccess = false;
                    return false;
                }
            }
            return true;
        }

        internal async Task<List<OrderIstemIlacBilgisiDto>> IlaclarDatasetiniAyarla(OIstemOlusturGiris giris)
        {
            // An interpolated string passed to `SqlQuery` becomes a `FormattableString`, so EF
            // Core sends each interpolated value as a parameter instead of splicing it into the
            // SQL. The results are read without change tracking.
            var query = _context.Database.SqlQuery<OrderIstemIlacBilgisiDto>(
                    $@"SELECT * FROM ""OI_DISARDAN_ILAC_LISTESI""(sabit_kurum_id => {_currentUser.InstutionId},
                     order_tarihi => {giris.OrderTarihi},
                     baslangic_tarihi => {giris.BaslangicTarihi},
                     bitis_tarihi => {giris.BitisTarihi},
                     yatan_hasta_no => {giris.YatanHastaNo},
                     kABUGelenFlag => {giris.IsKaburduKontroluYapilsin} ,
                     kaBUFlag => {giris.IsKabulduKontroluYapilsin} ,
                     service_sira_no => {giris.ServisSiraNo},
                     recete_no => {giris.ReceteNo})")
                .AsNoTracking()
                .ToListAsync();
            return await query;
        }

        /// <summary>
        /// Creates a bulk material request header. The `Servis` value comes from the matching
        /// `ServisStok` row's `StokAdi`, and falls back to 0 when the row or the value is missing.
        /// </summary>
        internal int IstemOlustur(int stokKodu, bool aAcil)
        {
            var servisId = 0;
            var lkpservis = _context.ServisStok.FirstOrDefault(x => x.Id == stokKodu);
            if (lkpservis != null)
            {
                servisId = lkpservis.StokAdi ?? 0;
            }
            var aTopluIstem = new Ef.Entities.TopluIstem
            {
                IstemTarihi = DateTime.Now,
                IstemYapan = _currentUser.UserId,
                Servis = servisId,
                StokKodu = stokKodu,
                Durum = PharmacyRequestStatus.Request,
                IlacGrubu = TopluIstemGrupTuru.Malzeme,
                EczaneAyniyat = 1,
                StokRezerveOlmasin = "F",
                IstemTuru = PharmacyRequestType.Malzeme,
                Acil = aAcil ? "T" : "F"
            };
            _context.TopluIstem.Add(aTopluIstem);
            // Saving here makes the database-generated Id available to return.
            _context.SaveChanges();
            return aTopluIstem.Id;
        }

        internal decimal IstemDetayOlustur(int istemNo, int ilacKodu, int depoNo, int servis, int stokKodu, float adet)
        {
            // When the constant is on, fractional quantities are rounded up, so 2.1 becomes 3 and
            // 2.0 stays 2.
            if (_pConstantsSvc.GetProgConstBool("ORDER_TOPLUISTEM_ADETLERI_YUVARLA"))
            {
                adet = (float)Math.Ceiling(adet);
            }
            var aTopluIstemAyrinti = new TopluIstemAyrinti
            {
                IstemNo = istemNo,
                IlacKodu = ilacKodu,
                DepoNo = depoNo,
                Adet = adet,
                Servisi = servis,
                StokKodu = stokKodu,
                Durumu = PharmacyRequestStatus.Request
            };
            _context.TopluIstemAyrinti.Add(aTopluIstemAyrinti);
            // Each detail is saved on its own, so adding several details costs one database round
            // trip apiece.
            _context.SaveChanges();
            return aTopluIstemAyrinti.Id;
        }
    }
}
