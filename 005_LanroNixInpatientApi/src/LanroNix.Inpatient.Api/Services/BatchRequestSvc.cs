/*
 * Handles batch pharmacy requests for a service: creating a request header, adding product lines
 * to it, listing headers and setting their approval status, all through the shared
 * InpatientContext. Add creates a header in the fully-open status that List returns when
 * ApprovalStatus is 0, and ProductAdd accepts lines only while the header is still in that status.
 * ProductAdd runs its checks in order: header exists, header is open, product is not banned for
 * the stock, warehouse stock is available, then the optional max and critical limits. It returns
 * at the first failure. Approval changes a header's status and, on rejection, passes that status
 * down to every line of the request.
 */
using LanroNix.AspNetCore.Hbys.Services.Contracts;
using LanroNix.Inpatient.Api.Model.Dto;
using LanroNix.Inpatient.Api.Model.Dto.Entry;
using LanroNix.Inpatient.Api.Model.Dto.Response;
using LanroNix.Inpatient.Api.Services.Contracts;
using LanroNix.Inpatient.Ef;
using LanroNix.Inpatient.Ef.Entities;
using LanroNix.Inpatient.Ef.Entities.Enums;
using LanroNix.Inpatient.Ef.Entities.Utils;
using LanroNix.Model.Dto;
using Microsoft.EntityFrameworkCore;

namespace LanroNix.Inpatient.Api.Services;

/// <summary>
/// Add and ProductAdd report failures inside the returned StatusDto's Result, with Success false
/// and a message, and do not throw.
/// </summary>
public class BatchRequestSvc : IBatchRequestSvc
{
    private readonly ILogger<PatientSvc> _logger;
    private readonly InpatientContext _context;
    /// <summary>
    /// Supplies the UserId recorded as the requester on new headers and as the acting user on new
    /// lines.
    /// </summary>
    private readonly ICurrentUserSvc _currentUser;
    /// <summary>
    /// Answers warehouse availability for ProductAdd, while _programConstantsSvc reads the switches
    /// that turn its quantity limit checks on.
    /// </summary>
    protected readonly IStoreSvc _storeSvc;
    protected readonly IProgramConstantsSvc _programConstantsSvc;

    public BatchRequestSvc(ILogger<PatientSvc> logger, InpatientContext context, ICurrentUserSvc currentUser,
        IStoreSvc storeSvc, IProgramConstantsSvc programConstantsSvc)
    {
        _logger = logger;
        _context = context;
        _currentUser = currentUser;
        _storeSvc = storeSvc;
        _programConstantsSvc = programConstantsSvc;
    }

    /// <summary>
    /// An unknown id changes nothing and still returns the same StatusDto with no Result set, just
    /// as a successful call does.
    /// </summary>
    public async Task<StatusDto<BatchRequestApprovalResponse>> Approval(int id, PharmacyRequestStatus pharmacyRequestStatus)
    {
        var result = new StatusDto<BatchRequestApprovalResponse>();
        var topluIstem = await _context.TopluIstem.FirstOrDefaultAsync(x => x.Id == id);
        if (topluIstem != null)
        {
            topluIstem.Durum = pharmacyRequestStatus;
            // Only rejection is passed down to the lines; any other status leaves each line's
            // Durumu as it was.
            if (pharmacyRequestStatus == PharmacyRequestStatus.Red)
            {
                var topluIstemAyrinti =
                    await _context.TopluIstemAyrinti.Where(x => x.IstemNo == id).ToListAsync();

                foreach (var ayrinti in topluIstemAyrinti)
                {
                    ayrinti.Durumu = PharmacyRequestStatus.Red;
                }
            }

            // One save commits the header change and any line updates together.
            await _context.SaveChangesAsync();
        }
        return result;
    }

    public async Task<StatusDto<IEnumerable<BatchRequestListDto>>> List(BatchRequestListRequest request)
    {
        var result = new StatusDto<IEnumerable<BatchRequestListDto>>();
        // Headers with no EczaneAyniyat value count as 1, so they appear alongside those Add
        // creates with 1; both date bounds are inclusive.
        var list = _context.TopluIstem.Where(x => (x.EczaneAyniyat ?? 1) == 1 && x.Servis == request.ServiceId && x.IstemTarihi >= request.StartDate && x.IstemTarihi <= request.FinishDate).AsQueryable();
        // ApprovalStatus 0 returns only headers still fully open; any other value returns every
        // header that has left that status, whatever it is now.
        if (request.ApprovalStatus == 0)
        {
            list = list.Where(x => x.Durum == PharmacyRequestStatus.TamAcik);
        }
        else
        {
            list = list.Where(x => x.Durum != PharmacyRequestStatus.TamAcik);
        }

        // This is an inner join on the requester's user id, so a header whose IstemYapan has no
        // matching user row is left out of the list.
        var listDto =  await list.Join(_context.Kullanicilar, x => x.IstemYapan, y => y.Id, (t, k) => new BatchRequestListDto
        {
            Id = t.Id,
            Group = t.IlacGrubu,
            RequestDate = t.IstemTarihi,
            Requester = k.FullName,
            Status = t.Durum,
            Type = t.IstemTuru
        }).ToListAsync();
        result.Result = listDto;
        return result;
    }

    public async Task<StatusDto<BatchRequestResponse>> Add(BatchRequestDto request)
    {
        var result = new StatusDto<BatchRequestResponse>();
        // The stock row's name, not its id, is stored as the header's Servis; List filters on it
        // by ServiceId, and ProductAdd matches it against StokKodu in StokTakip.
        var stokQ = await _context.ServisStok.Where(x => x.Id == request.StockId).Select(s => new { servis = s.StokAdi }).FirstOrDefaultAsync();
        if (stokQ == null)
        {
            result.Result = new BatchRequestResponse
            {
                Success = false,
                Message = "Stok id bulunamadı"
            };
        }
        else
        {
            var topluIstem = new TopluIstem();
            topluIstem.IstemTarihi = request.Date;
            topluIstem.StokKodu = request.StockId;
            topluIstem.Servis = stokQ.servis;
            topluIstem.IlacGrubu = request.GroupType;
            topluIstem.IstemTuru = PharmacyRequestType.Normal;
            // New headers start fully open, the only status in which ProductAdd accepts lines.
            topluIstem.Durum = PharmacyRequestStatus.TamAcik;
            topluIstem.EczaneAyniyat = 1;
            topluIstem.IstemYapan = _currentUser.UserId;
            await _context.TopluIstem.AddAsync(topluIstem);
            // The Id is read only after the save, once it has been assigned.
            await _context.SaveChangesAsync();
            result.Result = new BatchRequestResponse
            {
                Success = true,
                Message = "İşlem Başarılı",
                Id = topluIstem.Id
            };
        }

        return result;
    }

    public async Task<StatusDto<BatchRequestProductAddResponse>> ProductAdd(BatchRequestProductRequest request)
    {
        var result = new StatusDto<BatchRequestProductAddResponse>();
        // The checks and the new line need only the header's service name, stock code and status.
        var topluIstemQ = await _context.TopluIstem.Where(x => x.Id == request.ReqquestId).Select(s => new
        {
            servis = s.Servis,
            stokKodu = s.StokKodu,
            durum = s.Durum
        }).FirstOrDefaultAsync();

        if (topluIstemQ == null)
        {
            result.Result = new BatchRequestProductAddResponse
            {
                Success = false,
                Message = "İstem bulunamadı"
            };
        }
        else if (topluIstemQ.durum != PharmacyRequestStatus.TamAcik)
        {
            // GetValueOrDefault turns a null status into the enum's default value before its
            // description is shown.
            result.Result = new BatchRequestProductAddResponse
            {
                Success = false,
                Message = $"İstemin durumu {RalletraEnum<PharmacyRequestStatus>.GetEnumDescription(topluIstemQ.durum.GetValueOrDefault())} olduğundan dolayı ürün eklenemedi."
            };
        }
        else
        {
            // A ban is keyed by product and the header's stock code, so the same product can still
            // be allowed on other stocks.
            var eczUrunServisYasaklama = await _context.EczUrunServisYasaklama.AnyAsync(x => x.UrunKodu == request.ProductId && x.StokKodu == topluIstemQ.stokKodu);
            if (eczUrunServisYasaklama)
            {
                result.Result = new BatchRequestProductAddResponse
                {
                    Success = false,
                    Message = "Seçilen ürün istenen stok için eczane birimi tarafından yasaklanmıştır. Lütfen başka bir ürün seçiniz."
                };
            }
            else
            {
                // If the store service reports no availability, its message is passed back to the
                // caller unchanged.
                var stokSvc = _storeSvc.IsThereStock(request.WarehouseId, request.ProductId, 0, request.Quntity).Result;
                if (!stokSvc.Result.Success)
                {
                    result.Result = new BatchRequestProductAddResponse
                    {
                        Success = false,
                        Message = stokSvc.Result.Message
                    };
                }
                else
                {
                    // Either switch enables the limit block below. The max check is on by default
                    // and is turned off only when SERVIS_STOK_MAX_ASIM_KONTROLU_IPTAL is true; the
                    // critical check is off unless its own constant is true.
                    var STOK_ISTEMDE_KRITIKTEN_FAZLA_ISTENEMEZ = _programConstantsSvc.GetAsBooleanAsync("STOK_ISTEMDE_KRITIKTEN_FAZLA_ISTENEMEZ", false).Result;
                    var maxAsimKontroluYap = !_programConstantsSvc.GetAsBooleanAsync("SERVIS_STOK_MAX_ASIM_KONTROLU_IPTAL", false).Result;

                    if (maxAsimKontroluYap || STOK_ISTEMDE_KRITIKTEN_FAZLA_ISTENEMEZ)
                    {
                        // For each entry row (DevirGirisCikis "G", not tied to an order line), the
                        // remainder is its Miktar minus the sum of the rows whose GirisDetayNo
                        // points back at it. Example: an entry of 50 with issues of 10 and 15
                        // leaves 25.
                        var girisCikisQ = _context.ServisStokGirisCikis.Select(g => new
                        {
                            g,
                            cikisMiktar = _context.ServisStokGirisCikis.Where(x =>
                                    x.GirisDetayNo == g.Id)
                                .Sum(s => s.Miktar)
                        }).Where(x => x.g.DevirGirisCikis == "G" && x.g.OrderAyrintiNo == null).Select(x => new
                        {
                            x.g.StokTakipId,
                            x.g.Miktar,
                            cikisMiktar = x.cikisMiktar
                        }).AsQueryable();

                        // Current stock is the sum of those remainders for the StokTakip row
                        // matching this service name, stock code and product. Only the first
                        // matching row's limits and stock are used.
                        var stokQ = _context.StokTakip.Where(x =>
                            x.StokKodu == topluIstemQ.servis && x.StokAltKodu == topluIstemQ.stokKodu &&
                            x.IlacKodu == request.ProductId)
                            .Select(st => new { st, stok = girisCikisQ.Where(x => x.StokTakipId == st.Id).Sum(s => s.Miktar - s.cikisMiktar) }).Select(x => new { x.st.MinMiktar, x.st.MaxMiktar, x.st.KritikMiktar, x.st.BirimAdeti, x.stok });

                        var stokBilgisi = await stokQ.FirstOrDefaultAsync();
                        // Without a tracking row no limit applies, and the line is added.
                        if (stokBilgisi != null)
                        {
                            // A MaxMiktar of zero or less skips this check. Example: max 100 with
                            // stock 70 allows at most 30, so a request for 40 is refused and the
                            // message shows 30.
                            if (maxAsimKontroluYap && (stokBilgisi.MaxMiktar!) > 0)
                            {
                                if (request.Quntity > (stokBilgisi.MaxMiktar - stokBilgisi.stok))
                                {
                                    result.Result = new BatchRequestProductAddResponse
                                    {
                                        Success = false,
                                        Message = $"İstem miktarınız {stokBilgisi.MaxMiktar - stokBilgisi.stok} adetten fazla olamaz"
                                    };
                                    // Returning here skips the critical check and adds no line.
                                    return result;
                                }
                            }

                            if (STOK_ISTEMDE_KRITIKTEN_FAZLA_ISTENEMEZ)
                            {
                                // The same rule applies against KritikMiktar: with a critical
                                // level of 20 and stock of 15, at most 5 may be requested.
                                if ((stokBilgisi.KritikMiktar!) > 0)
                                {
                                    if (request.Quntity > (stokBilgisi.KritikMiktar - stokBilgisi.stok))
                                    {
                                        result.Result = new BatchRequestProductAddResponse
                                        {
                                            Success = false,
                                            Message = $"İstem miktarınız {stokBilgisi.KritikMiktar - stokBilgisi.stok} adetten fazla olamaz"
                                        };
                                        return result;
                                    }
                                }
                            }
                        }
                    }

                    // Lines start in Acik status and copy the header's service name and stock
                    // code; Approval later sets Durumu to Red if the request is rejected.
                    var entity = new TopluIstemAyrinti
                    {
                        Adet = request.Quntity,
                        DepoNo = request.WarehouseId,
                        IlacKodu = request.ProductId,
                        IslemYapan = _currentUser.UserId,
                        IstemNo = request.ReqquestId,
                        Durumu = PharmacyRequestStatus.Acik,
                        Servisi = topluIstemQ.servis,
                        StokKodu = topluIstemQ.stokKodu
                    };

                    _context.TopluIstemAyrinti.Add(entity);

                    // The line is saved on its own, only after every check has passed.
                    _context.SaveChanges();

                    result.Result = new BatchRequestProductAddResponse
                    {
                        Success = true,
                        Message = "İşlem Başarılı",
                        Id = entity.Id
                    };
                }
            }
        }

        return result;
    }
}
