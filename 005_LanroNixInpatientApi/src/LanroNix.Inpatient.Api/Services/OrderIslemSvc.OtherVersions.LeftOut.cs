// Left out of the build (see LanroNix.Inpatient.Api.csproj): other versions of members built elsewhere (AddTemplate: OrderIslemSvc.TemplateAndStockItems.cs; TransferSignageToPrescription: OrderIslemSvc.TransferSignageToPrescription.cs; OrderRequestCancel: OrderIslemSvc.NewRegistrationAndRequestCancel.cs) and the Oracle antibiotic-usage query
// These members were moved here unchanged from OrderIslemSvc.TemplatesAndPhysicalApplication.cs in the same folder.
using LanroNix.Inpatient.Api.Model.Dto;
using LanroNix.Inpatient.Api.Model.Dto.Base;
using LanroNix.Inpatient.Api.Model.Dto.Entry;
using LanroNix.Inpatient.Api.Model.Dto.Entry.Base;
using LanroNix.Inpatient.Api.Model.Dto.Response;
using LanroNix.Inpatient.Api.Services.Base;
using LanroNix.Inpatient.Api.Services.Contracts;
using LanroNix.Inpatient.Ef.Entities;
using LanroNix.Inpatient.Ef.Entities.Enums;
using LanroNix.Inpatient.Ef.Entities.Extensions;
using LanroNix.Inpatient.Ef.Entities.Utils;
using LanroNix.Model.Dto;
using Microsoft.AspNetCore.Http;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;

namespace LanroNix.Inpatient.Api.Services
{
    public partial class OrderIslemSvc : OrderBaseSvc, IOrderIslemSvc
    {
        /// <summary>
        /// The order must have both its Cu and Da steps. The chosen signage, with its template, is
        /// then linked to those steps. With an OrderDefinition, the signage is first copied into a
        /// new child Tabela together with its template details, transactions, CvOrder services and
        /// drug rows, and the order is linked to the copy. Without one, the order is linked to the
        /// signage itself.
        /// </summary>
        public async Task<StatusDto<TransferSignageToPrescriptionResponse>> TransferSignageToPrescription(TransferSignageToPrescriptionRequest request)
        {
            TransferSignageToPrescriptionResponse result = new TransferSignageToPrescriptionResponse();
            StatusDto<TransferSignageToPrescriptionResponse> status = new StatusDto<TransferSignageToPrescriptionResponse>();

            // The HBYS, module and type ids are read from the UyariProtokol configuration section
            // on every call.
            Ef.Entities.Hbys? hbys = _configuration.GetSection("UyariProtokol:Hbys").Get<Ef.Entities.Hbys>();
            Modul? modul = _configuration.GetSection("UyariProtokol:Modul").Get<Modul>();
            int sablonToBePrescribedFromTemplateTurId = _configuration.GetSection("UyariProtokol:Tur:SablonToBePrescribedFromTemplateId").Get<int>();

            try
            {
                // Cu and Da are loaded with the order because the checks below test them and both
                // are written at the end.
                Order? order = await _context.Order.Where(x => x.Id == request.OrderId)
                                            .Include(x => x.Cu)
                                            .Include(x => x.Da)
                                            .FirstOrDefaultAsync();

                // The checks run in order and each one returns a failure message: the order is
                // missing, it has no Cu step, it has no Da step, or Cu is already linked to the
                // requested signage. Asking for the same signage twice therefore fails, rather
                // than doing nothing.
                if (order == null)
                {
                    result.Success = false;
                    result.Message = "Order bilgisi bulunamadı";
                    status.Result = result;
                    return status;
                }
                else if (order.Cu == null)
                {
                    result.Success = false;
                    result.Message = "Uygulama bekleyen order bilgisi bulunamadı";
                    status.Result = result;
                    return status;
                }
                else if (order.Da == null)
                {
                    result.Success = false;
                    result.Message = "Reçetelendirme bekleyen order bilgisi bulunamadı";
                    status.Result = result;
                    return status;
                }
                else if (order.Cu.SablonTelabeId == request.SignageId)
                {
                    result.Success = false;
                    result.Message = "Order bilgisi zaten şablon ile eşleşmiş.";
                    status.Result = result;
                    return status;
                }

                // The signage is loaded with its OrderSablon. Both are required, because the
                // template id selects the detail rows to copy.
                Tabela? signage = await _context.Tabela.Where(x => x.Id == request.SignageId).Include(x => x.OrderSablon).FirstOrDefaultAsync();
                if (signage == null)
                {
                    result.Success = false;
                    result.Message = "Tabela Bilgisi okunamadı";
                    status.Result = result;
                    return status;
                }
                else if (signage.OrderSablon == null)
                {
                    result.Success = false;
                    result.Message = "Şablon Bilgisi okunamadı";
                    status.Result = result;
                    return status;
                }


                OrderHbysMap orderHbysMap = (await GetOrderHbysDetailAsync(request.OrderId, account: new Ef.Entities.Account() { Id = hbys.Id }, modul: new Ef.Entities.Modul() { Id = modul.Id })).Result;

                // ToList loads the template rows into memory, so the loop below can fill in extra
                // fields on each object. A null DozZamanAraligi becomes 0 in Saat.
                var orderTamAyrinti = _context.OrderSablonDetay.Where(x => x.UstId == signage.OrderSablon.Id).Select(x => new OrderAyrintiSablonDetayV2Model
                {
                    KalacagiDoz = x.GidecekDoz,
                    KalacagiDozBirimi = x.GidecekDozBirim,
                    KullanimSekli = x.KullanimSekli,
                    HizmetKodu = x.HizmetKodu,
                    Aciklama = x.Aciklama,
                    Depono = x.DepoNo,
                    Kalsin = x.Kalsin,
                    Saat = x.DozZamanAraligi ?? 0,
                    HastayaOzelTabelaKayidiVar = x.HastayaOzelTabelaId != 0,
                }).ToList();


                // A blank or whitespace OrderDefinition takes the direct-link branch. Any text
                // makes a temporary child record whose Aciklama holds that text.
                if (!string.IsNullOrWhiteSpace(request.OrderDefinition))
                {
                    // Tabela* için geçici kayıt.
                    Tabela geciciKayit = new Tabela()
                    {
                        UstId = signage.Id,
                        Aciklama = request.OrderDefinition,
                        TabelaTuru = sablonToBePrescribedFromTemplateTurId,
                        Yapan = _currentUser.UserId,
                        YapanAdSoyad = _currentUser.Name + " " + _currentUser.Surname,
                        IslemTarihi = DateTime.Now
                    };
                    // Add only starts tracking the new Tabela. Nothing is written until the
                    // SaveChanges after the copy loops.
                    _context.Tabela.Add(geciciKayit);
                    int yeniId = geciciKayit.Id;

                    // Tabela* için geçici detay kaydı.
                    geciciKayit.TabelaDetay = new List<TabelaDetay>();
                    // Each template row costs one lookup for its service name, and a missing
                    // service gives "". The same filled object then feeds two new entities: a
                    // HizmetOrder and a TabelaDetay.
                    foreach (var item in orderTamAyrinti)
                    {
                        item.HizmetAciklama = _context.Hizmetler.Where(x => x.Id == item.HizmetKodu)
                                                                .Select(x => x.HizmetAdi)
                                                                .FirstOrDefault() ?? "";

                        // A non-blank Depono chooses the nurse text, and the patient-specific flag
                        // chooses its middle part. For example, Depono "3" with the flag set gives
                        // "Hemşirenin Hastaya Özel Tabelaya İlave Ettiği Hizmet". A blank Depono
                        // gives the doctor text.
                        item.Aksiyon = !string.IsNullOrWhiteSpace(item.Depono)
                                        ? "Hemşirenin" + (item.HastayaOzelTabelaKayidiVar ? " Hastaya Özel" : " Yönetici Şablon") + " Tabelaya İlave Ettiği Hizmet" :
                                        "Yönetici Şablon Hekimin Hespediği Hizmet";

                        // Every copied service is recorded as one piece of type CvOrder, stamped
                        // with the current user and time.
                        item.Adet = 1;
                        item.HizmetId = item.HizmetKodu;
                        item.Tur = TabelaHizmetlerTuru.CvOrder;
                        item.Yapan = _currentUser.UserId;
                        item.YapanAdSoyad = _currentUser.Name + " " + _currentUser.Surname;
                        item.IslemTarihi = DateTime.Now;

                        // The dose and its unit are set before the two SetItem calls, so the
                        // entities built from item carry them.
                        item.Doz = item.KalacagiDoz;
                        item.DozBirimi = item.KalacagiDozBirimi;
                        _context.HizmetOrder.Add(new HizmetOrder().SetItem<OrderAyrintiSablonDetayV2Model>(item));

                        TabelaDetay tblDetay = new TabelaDetay().SetItem<OrderAyrintiSablonDetayV2Model>(item);
                        tblDetay.UstId = yeniId;
                        geciciKayit.TabelaDetay.Add(tblDetay);
                    }
                    // Tabela* için geçici işlemler kaydı.
                    foreach (var item in _context.TabelaIslemler.Where(x => x.UstId == request.SignageId))
                    {
                        // Each transaction of the source signage is copied under the new record,
                        // with its type, value and note, and the current user and time replace the
                        // original author.
                        TabelaIslemler tblIslemler = new TabelaIslemler()
                        {
                            UstId = yeniId,
                            IslemTuru = item.IslemTuru,
                            Deger = item.Deger,
                            Aciklama = item.Aciklama,
                            Yapan = _currentUser.UserId,
                            YapanAdSoyad = _currentUser.Name + " " + _currentUser.Surname,
                            IslemTarihi = DateTime.Now,
                        };
                        _context.TabelaIslemler.Add(tblIslemler);
                    }

                    // Tabela* için geçici hizmetler kaydı.
                    foreach (var item in _context.TabelaHizmetler.Where(x => x.UstId == signage.Id && x.Tur == TabelaHizmetlerTuru.CvOrder))
                    {
                        // Only services of type CvOrder are copied, and each copy is stored as
                        // NonCvOrder with SonradanEklenen 0. The piece count and the service id
                        // are kept.
                        TabelaHizmetler tblHizmet = new TabelaHizmetler()
                        {
                            UstId = yeniId,
                            Aciklama = item.Aciklama,
                            IslemYapan = _currentUser.UserId,
                            IslemTarihi = DateTime.Now,
                            SonradanEklenen = 0,
                            Adet = item.Adet,
                            HizmetId = item.HizmetId,
                            Tur = TabelaHizmetlerTuru.NonCvOrder
                        };
                        _context.TabelaHizmetler.Add(tblHizmet);
                    }

                    // Tabela* için geçici order kaydı.
                    foreach (var item in _context.TabelaOrder.Where(x => x.UstId == request.SignageId))
                    {
                        // Every drug row of the source signage is copied field by field, including
                        // dose values, hour, consumable flag and product name. Only the author,
                        // the time and SonradanEklenen are replaced.
                        TabelaOrder tblHizmet = new TabelaOrder()
                        {
                            UstId = yeniId,
                            UrunKodu = item.UrunKodu,
                            BarkodNo = item.BarkodNo,
                            V1 = item.V1,
                            V2 = item.V2,
                            AcTok = item.AcTok,
                            KullanimSekli = item.KullanimSekli,
                            Aciklama = item.Aciklama,
                            Yapan = _currentUser.UserId,
                            YapanAdSoyad = _currentUser.Name + " " + _currentUser.Surname,
                            IslemTarihi = DateTime.Now,
                            YanindaGetirdi = item.YanindaGetirdi,
                            OrderTuru = item.OrderTuru,
                            SonradanEklenen = 0,
                            Saat = item.Saat,
                            SarfMalzemeMi = item.SarfMalzemeMi,
                            Urunadi = item.Urunadi,
                        };
                        _context.TabelaOrder.Add(tblHizmet);
                    }

                    // The first save writes the new Tabela and all the copied rows. The second
                    // save then links the order's Da and Cu steps to the copy.
                    _context.SaveChanges();
                    order.Da.EncReference = signage.EncReference;
                    order.Cu.SablonTelabeId = yeniId;
                    _context.SaveChanges();
                }
                else
                {
                    // In this branch the order is linked straight to the chosen signage, and its
                    // EncReference is copied to Da, with a single save.
                    order.Da.EncReference = signage.EncReference;
                    order.Cu.SablonTelabeId = signage.Id;
                    _context.SaveChanges();
                }




                // Success is reported only after every save has finished.
                result.Success = true;
                result.Message = "İşlem Başarılı";
                status.Result = result;
                return status;
            }
            catch (Exception ex)
            {
                // Any exception is logged and reported as a general failure. Changes from a
                // SaveChanges that already ran are not undone.
                _logger.LogError("TransferSignageToPrescription", ex);
                result.Success = false;
                result.Message = "İşlem sırasında hata oluştu. Logları inceleyiniz.";
                status.Result = result;
                return status;
            }

        }
        /// <summary>
        /// Antibiotik kullanım bilgisi döner.
        ///
        /// Tanım: Taburcu olduğu güne kadar en son kalan Antibiyotik order'ının ekranda gösterilmesi.
        /// </summary>
        /// <param name="protocolNo">Hastaya ait protokol numarası</param>
        /// <returns></returns>
        public async Task<StatusDto<IEnumerable<AntibioticUsageInformationDto>>> AntibioticUsageInformationAsync(int protocolNo)
        {
            // Status starts with an empty result. On success that result is replaced by the query
            // rows; on failure only ErrorMsg is set.
            StatusDto<IEnumerable<AntibioticUsageInformationDto>> status = new();
            IEnumerable<AntibioticUsageInformationDto> result = Enumerable.Empty<AntibioticUsageInformationDto>();

            // The first HizmetOrder row under the protocol that has both a dose and a dose unit
            // supplies the value. With no ordering, which row that is depends on the database, and
            // no row gives 0 further down.
            decimal? dozuKac = await _context.HizmetOrder.Where(x => x.UstId == protocolNo && x.Doz1 != null && x.DozBirimi != null)
                                               .Select(x => x.Doz1)
                                               .FirstOrDefaultAsync();

            // Start, Sec and Granularity are read from the AntibioticUsageInformation
            // configuration section. Granularity defaults to "SECONDS" when it is not set.
            var start = new SqlParameter("@start", _configuration.GetValue<string>("AntibioticUsageInformation:Start"));
            var second = new SqlParameter("@second", _configuration.GetValue<string>("AntibioticUsageInformation:Sec"));
            var dozuKacParam = new SqlParameter("@dozu", dozuKac ?? 0m);
            var granularityParam = new SqlParameter("@granularity", _configuration.GetValue<string>("AntibioticUsageInformation:Granularity") ?? "SECONDS");
            var protokolNoParam = new SqlParameter("@ProtokolNo", protocolNo);

            try
            {
                // The raw Oracle SQL unions two selects, each built from nested subqueries over
                // the same source rows filtered by protocol number. Both return the three columns
                // AntibiyotikSureVeSiradakileriListe, Aciklama_geeral and ANTIBIOTIC_ACIKLAMA,
                // which SqlQueryRaw maps onto the DTO by name. UNION removes rows that repeat
                // exactly across the two parts.
                result = await _context.Database.SqlQueryRaw<AntibioticUsageInformationDto>(
                    @"select siradaki_sira.siraNo sira|| (case when  siradaki_sira.KalanSure is null then '' else  ' ('|| siradaki_sira.KalanSure ||')' end) AntibiyotikSureVeSiradakileriListe,
                            siradaki_sira.Aciklama_geeral,
                            siradaki_sira.ANTIBIOTIC_ACIKLAMA
                    from(select toplam_sure.ORDERID,
                            ElriVo_Teknik.Order.DAStep_EncReference(8585 /*HBYS veya modülünüzün configürasyonu*/, toplam_sure.ORDERID) Aciklama_geeral,
                            ElriVo_Teknik.Order.DAStep_EncReference(8585 /*HBYS veya modülünüzün configürasyonu*/, toplam_sure.ANTIBIYOTIK_ORDERID) ANTIBIOTIC_ACIKLAMA,
                            toplam_sure.siraNo,
                            TRUNC((998 * (toplam_sure.siraNo - 1))) * 1000 siraToplamDakika,
                            998 * TRUNC((toplam_sure.siraNo)) - CASE
                                                                    WHEN toplam_sure.siraNo >= 2 THEN case when TRUNC((toplam_sure.siraNo)) - 1 = 1 then 998 else 998 * TRUNC((toplam_sure.siraNo)) - 997 end
                                                                    else 0
                                                                end sure_dakika,
                            FLOOR((998 * TRUNC((toplam_sure.siraNo)) - CASE
                                                                                WHEN toplam_sure.siraNo >= 2 THEN case when TRUNC((toplam_sure.siraNo)) - 1 = 1 then 998 else 998 * TRUNC((toplam_sure.siraNo)) - 997 end
                                                                                else 0
                                                                            end) / 60) SURE_SAAT,
                            trunc((998 * TRUNC((toplam_sure.siraNo)) - CASE
                                                                            WHEN toplam_sure.siraNo >= 2 THEN case when TRUNC((toplam_sure.siraNo)) - 1 = 1 then 998 else 998 * TRUNC((toplam_sure.siraNo)) - 997 end
                                                                            else 0
                                                                        end) - (FLOOR((998 * TRUNC((toplam_sure.siraNo)) - CASE
                                                                                                                                WHEN toplam_sure.siraNo >= 2 THEN case when TRUNC((toplam_sure.siraNo)) - 1 = 1 then 998 else 998 * TRUNC((toplam_sure.siraNo)) - 997 end
                                                                                                                                else 0
                                                                                                                            end) / 60) * 60) SURE_DAKIKA,
                            CASE
                                WHEN MOD(TRUNC(TRUNC((toplam_sure.siraNo))), 2) = 0 THEN 1
                                ELSE 0
                            end AS is_even,
                            toplam_sure.toplam,
                            toplam_sure.TRUNC_ASILAMALAR,
                            toplam_sure.ASILAMALAR,
                            toplam_sure.KalanSure
                    from (select toplam.*,
                                dbms_random.value(1, toplam.sira_says + 1) AS siraNo,
                                trunc(dbms_random.value(1, toplam.sira_says + 1)) as TRUNC_ASILAMALAR,
                                decode(0, mod(toplam.sira_says + 1, 2), 'Eşit', 'Tek') as ASILAMALAR
                            from (select
                                        /*UDEMY Algoritması: ((sayi - 1) * 55) dakika ekle + random(sayi * dakika çarp) ekle */
                                        /* [Ranssom Formula:] ((a - 1) * 55) and a * 55)                                      */
                                        TRUNC((((trunc(dbms_random.value(1, toplam_v4.sira_says + 1))) - 1) * 998)) * 70 +
                                        DBMS_RANDOM.VALUE(0, (trunc(dbms_random.value(1, toplam_v4.sira_says + 1))) * 998) as toplam,
                                        toplam_v4.*
                                    from (XXX_TREE_XXX
                                    where Order_Id > 0) toplam_v4
                                    where toplam_v4.protocol_no = :ProtokolNo
                                    and Order_Id > 0
                                    group by toplam_v4.sira_says, toplam_v4.protocol_no, toplam_v4.protocol_type, toplam_v4.order_id, toplam_v4.AC_STOK_TURU, toplam_v4.SURE_DAKIKA, toplam_v4.orderid, toplam_v4.ANTIBIYOTIK_ORDERID) toplam) toplam_sure) siradaki_sira

                    union
                    select siradaki_sira.siraNo sira|| (case when  siradaki_sira.KalanSure is null then '' else  ' ('|| siradaki_sira.KalanSure ||')' end) AntibiyotikSureVeSiradakileriListe,
                        siradaki_sira.Aciklama_geeral,
                            siradaki_sira.ANTIBIOTIC_ACIKLAMA
                    from (select case
                            when toplam_sure.KalanSure is not null then 'Antibiyoğa başlayabilmesi için: '
                            else 'Toplam Miktarı Veriniz'
                        end siraNo,
                                toplam_sure.ORDERID,
                                ElriVo_Teknik.Order.DAStep_EncReference(8585 /*HBYS veya modülünüzün configürasyonu*/, toplam_sure.ORDERID) Aciklama_geeral,
                                ElriVo_Teknik.Order.DAStep_EncReference(8585 /*HBYS veya modülünüzün configürasyonu*/, toplam_sure.ANTIBIYOTIK_ORDERID) ANTIBIOTIC_ACIKLAMA,
                                TRUNC((998 * (toplam_sure.siraNo - 1))) * 1000 siraToplamDakika,
                                998 * TRUNC((toplam_sure.siraNo)) - CASE
                                                                        WHEN toplam_sure.siraNo >= 2 THEN case  when TRUNC((toplam_sure.siraNo)) - 1 = 1 then 998 else 998 * TRUNC((toplam_sure.siraNo)) - 997 end
                                                                        else 0
                                                                    end sure_dakika,
                                FLOOR((998 * TRUNC((toplam_sure.siraNo)) - CASE
                                                                                WHEN toplam_sure.siraNo >= 2 THEN case when TRUNC((toplam_sure.siraNo)) - 1 = 1 then 998 else 998 * TRUNC((toplam_sure.siraNo)) - 997 end
                                                                                    else 0
                                                                                end) / 60) SURE_SAAT,
                                trunc((998 * TRUNC((toplam_sure.siraNo)) - CASE
                                                                                WHEN toplam_sure.siraNo >= 2 THEN case when TRUNC((toplam_sure.siraNo)) - 1 = 1 then 998 else 998 * TRUNC((toplam_sure.siraNo)) - 997 end
                                                                                ELSE 0
                                                                            end) - (FLOOR((998 * TRUNC((toplam_sure.siraNo)) - CASE
                                                                                                                    WHEN toplam_sure.siraNo >= 2 THEN case when TRUNC((toplam_sure.siraNo)) - 1 = 1 then 998 else 998 * TRUNC((toplam_sure.siraNo)) - 997 end
                                                                                                                    ELSE 0
                                                                                                                    end) / 60) * 60) SURE_DAKIKA,
                                CASE
                                    WHEN MOD(TRUNC(TRUNC((toplam_sure.siraNo))), 2) = 0 THEN 1
                                    ELSE 0
                                end AS is_even,
                                toplam_sure.toplam,
                                toplam_sure.TRUNC_ASILAMALAR,
                                toplam_sure.ASILAMALAR,
                                toplam_sure.KalanSure
                        from (select toplam.*,
                                    -- Örnek Data --16,17->3(trunc)---18,19->4
                                    dbms_random.value(1, toplam.sira_says + 1) AS siraNo,
                                    trunc(dbms_random.value(1, toplam.sira_says + 1)) as TRUNC_ASILAMALAR,
                                    decode(0, mod(toplam.sira_says + 1, 2), 'Eşit', 'Tek') as ASILAMALAR
                                from (select
                                        /*UDEMY Algoritması: ((sayi - 1) * 55) dakika ekle + random(sayi * dakika çarp) ekle */
                                        /* [Ranssom Formula:] ((a - 1) * 55) and a * 55)                                      */
                                            TRUNC((((trunc(dbms_random.value(1,
                                                                                toplam_v4.sira_says + 1))) -
                                                    1) * 998)) * 70 +
                                            DBMS_RANDOM.VALUE(0,
                                                            (trunc(dbms_random.value(1,
                                                                                        toplam_v4.sira_says + 1))) *
                                                            998) as toplam,
                                            /* Ranssam Formula Son */
                                            toplam_v4.*
                                        from (XXX_TREE_XXX
                                        where Order_Id > 0) toplam_v4
                                        -- start- Taburculuk badem
                                        left outer join wmsys.WM$NESTED_TABLE_PROTOCOL ntp
                                            on ntp.received_rowuid = toplam_v4.-- RECEVIED_ROW ALANI 'DATETIME' tipindeydi,ID' sine degiştirdim.
                                            and ntp.protocol_no = toplam_v4.protocol_no
                                        -- end

                                        where toplam_v4.protocol_no = :ProtokolNo 
                                        and Order_Id > 0
                                        group by toplam_v4.sira_says,
                                                toplam_v4.protocol_no,
                                                toplam_v4.protocol_type,
                                                toplam_v4.order_id,
                                                toplam_v4.AC_STOK_TURU,
                                                toplam_v4.SURE_DAKIKA,
                                                toplam_v4.orderid,
                                                toplam_v4.ANTIBIYOTIK_ORDERID) toplam) toplam_sure) siradaki_sira"
                , start, second, dozuKacParam, granularityParam, protokolNoParam).ToListAsync();

                // The rows are returned as one list, without the empty-result message used
                // elsewhere.
                status.Result = result;
                return status;
            }
            catch (Exception ex)
            {
                // On error, ErrorMsg holds the method name and the exception message in brackets,
                // and Result is not set in this branch.
                status.ErrorMsg = $"[{nameof(AntibioticUsageInformationAsync)}]->[{ex.Message}]";
                _logger.LogError(status.ErrorMsg, ex);
                return status;
            }
        }
        /// <summary>
        /// Order bilgisi için iptal isteneğini sisteme kaydeder.
        /// </summary>
        /// <param name="RequestID">Iptal isteğinde bulunulmak istenen OrderAyrinti.Id bilgisi.</param>
        /// <returns></returns>
        public async Task<StatusDto<OrderRequestCancelResponse>> OrderRequestCancel(decimal RequestID)
        {
            // Every outcome, including not-found and a wrong status, comes back in Result with
            // Success and Message. ErrorMsg is used only for exceptions.
            OrderRequestCancelResponse result = new OrderRequestCancelResponse();
            StatusDto<OrderRequestCancelResponse> status = new StatusDto<OrderRequestCancelResponse>();

            try
            {
                // The decimal RequestID is compared directly with the detail id.
                OrderAyrinti? orderAyrinti = await _context.OrderAyrinti.Where(x => x.Id == RequestID).FirstOrDefaultAsync();
                if (orderAyrinti == null)
                {
                    result.Success = false;
                    result.Message = "Order bilgisi bulunamadı";
                }
                else
                {
                    // A cancel request is accepted only while the detail is at the
                    // EczanedeFaturalamada status. Any other status, including IptalOlacak, is
                    // refused with a message.
                    if (orderAyrinti?.OrderDurum != (decimal)DosyaDurum.EczanedeFaturalamada)
                    {
                        result.Success = false;
                        result.Message = "Order bilgisi eczanede faturalama aşamasında değil.İşleminiz İptal Edildi.";
                    }
                    else
                    {
                        // The existing row is moved to IptalOlacak. A new row with the same UstId
                        // and urgency level is added to record who made the change and when. Both
                        // rows are written by the single SaveChanges below.
                        _context.OrderAyrinti.Update(orderAyrinti!);
                        orderAyrinti!.OrderDurum = (decimal)DosyaDurum.IptalOlacak;

                        _context.OrderAyrinti.Add(new OrderAyrinti
                        {
                            UstId = orderAyrinti.UstId,
                            OrderDurum = (decimal)DosyaDurum.IptalOlacak,
                            OrderAcilSeviye = orderAyrinti.OrderAcilSeviye,
                            DurumDegistiren = _currentUser.UserId,
                            IslemTarihi = DateTime.Now,
                        });

                        _context.SaveChanges();

                        result.Success = true;
                        result.Message = "İşlem Tamamlandı";
                    }
                }
                // Result is set on both the success and the refusal path, so callers must read
                // Success to tell them apart.
                status.Result = result;
                return status;
            }
            catch (Exception ex)
            {
                // ErrorMsg carries the method name and exception text, and Result is left unset.
                status.ErrorMsg = $"[{nameof(OrderRequestCancel)}]->[{ex.Message}]";
                _logger.LogError(status.ErrorMsg, ex);
                return status;
            }
        }
        /// <summary>
        /// Order tablosundan şablon eklemek için.
        /// </summary>
        /// <param name="entry"></param>
        /// <returns></returns>
        public async Task<StatusDto<OrderBaseResponseDto>> AddTemplate(OrderTemplateDto entry)
        {
            // The method saves a template as either an insert or an update. Each bool in the entry
            // is stored as "T" or "F", the department is taken from the current user when one is
            // set, and a stored procedure is then run for the saved template id.
            try
            {
                // Id 0 gives a new OrderSablon, which is added at the save step. A non-zero id
                // loads the existing row for updating.
                OrderSablon sablon = await _context.OrderSablon.FirstOrDefaultAsync(x => x.Id == entry.Id) ?? new OrderSablon();

                // The template fields are overwritten from the entry in full, so values left empty
                // in the entry clear the stored ones.
                sablon.SablonTanimi = entry.SablonTanimi;
                sablon.Aciklama = entry.Aciklama;
                sablon.Bibak = entry.Bibak ? "T" : "F";
                sablon.Bihek = entry.Bihek ? "T" : "F";
                sablon.DietGonder = entry.DietGonder ? "T" : "F";
                sablon.EnjGonder = entry.EnjGonder ? "T" : "F";
                sablon.EngProGonder = entry.EngelliProtokolGonder ? "T" : "F";
                sablon.KurumAdi = entry.KurumAdi;
                sablon.KurumKodu = entry.KurumKodu;
                // When the current user has a department set, it overrides the department sent in
                // the entry. Both Departman and DepartmanAdi get the department name.
                if (_currentUser.DepartmanBelirtildiMi)
                {
                    sablon.DepartmanId = _currentUser.ActiveDepartmentId;
                    sablon.DepartmanAdi = _currentUser.ActiveDepartmentName;
                    sablon.Departman = _currentUser.ActiveDepartmentName;
                }
                else
                {
                    sablon.DepartmanId = entry.DepartmanId;
                    sablon.DepartmanAdi = entry.DepartmanAdi;
                    sablon.Departman = entry.DepartmanAdi;
                }
                sablon.IslemTarihi = DateTime.Now;
                sablon.IslemYapan = _currentUser.UserId;
                sablon.Rssbak = entry.Rssbak ? "T" : "F";
                sablon.Rssgonder = entry.Rssgonder ? "T" : "F";
                sablon.Uygulama = entry.Uygulama;
                sablon.ImmunSistemBelirt = entry.ImmunSistemBelirt ? "T" : "F";
                sablon.KayittaYasakliTeshisKodu = entry.KayittaYasakliTeshisKodu;
                sablon.MalzemeUyariMesajiVar = entry.MalzemeUyariMesajiVar ? "T" : "F";
                sablon.MalzemelerBasildimi = entry.MalzemelerBasildimi ? "T" : "F";
                sablon.RaporKodu = entry.RaporKodu;
                sablon.RaporKoduAdi = entry.RaporKoduAdi;
                sablon.SablonUrunIlacYasKisit = entry.SablonUrunIlacYasKisit ? "T" : "F";
                sablon.TamamlananSablon = entry.TamamlananSablon ? "T" : "F";
                sablon.ToplamSoketReceteEdildi = entry.ToplamSoketReceteEdildi ? "T" : "F";
                sablon.ToplamVenfloReceteEdildi = entry.ToplamVenfloReceteEdildi ? "T" : "F";
                sablon.OrderTuru = entry.OrderTuru;
                sablon.YeniForm = entry.YeniForm ? "T" : "F";
                sablon.DisKayit = entry.DisKayit ? "T" : "F";
                sablon.Kontrol = entry.Kontrol ? "T" : "F";
                // Only a new template (Id 0) is added. An existing one is already tracked, so
                // SaveChanges writes its changes.
                if (entry.Id == 0) _context.OrderSablon.Add(sablon);
                _context.SaveChanges();

                // sablon.Id is read after SaveChanges, so a new template returns the id just
                // generated for it.
                OrderBaseResponseDto result1 = new()
                {
                    Success = true,
                    Id = sablon.Id,
                    WarningMessage = "İşlem Başarılı"
                };

                // The PL/SQL block runs after the template is saved and receives its id through
                // the {0} placeholder, which ExecuteSqlRaw sends as a parameter. If the block
                // fails, the saved template remains and the catch reports a failure.
                _context.Database.ExecuteSqlRaw("BEGIN INDEPENDENT_CURSOR_PUSH(); " +
                "INDEPENDENT_CURSOR('I'); " +
                "LanroNixLisans.SABLONUZERINDEONERILERIGUNCELLE(P_SABLON=>{0});" +
                "INDEPENDENT_CURSOR_CLOSE('I'); " +
                "INDEPENDENT_CURSOR_POP(); END;", sablon.Id);

                return new StatusDto<OrderBaseResponseDto>() { Result = result1 };
            }
            catch (Exception ex)
            {
                // Failure sets Success false, Id 0 and Warning true, and WarningMessage is "Hata"
                // followed directly by the exception message.
                _logger.LogError(nameof(AddTemplate), ex);
                OrderBaseResponseDto result1 = new OrderBaseResponseDto()
                {
                    Success = false,
                    Id = 0,
                    Warning = true,
                    WarningMessage = "Hata" + ex.Message
                };
                return new StatusDto<OrderBaseResponseDto>() { Result = result1 };
            }
        }
    }
}
