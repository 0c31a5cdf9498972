/*
 * Manages the services loaded onto a patient's registration: adding, listing, reading and deleting
 * them. Adding first drops each service whose latest control record has an end time still in the
 * future. It then passes the rest to the shared add call and may request a care level change based
 * on the step values of the items that were added. Listing and single reads use one query over the
 * loaded-services view, with a projection expression that maps nullable columns to defaults.
 * Deletion checks that the local record exists and then asks an external API over HTTP to remove
 * it.
 */
using System.Linq.Expressions;
using System.Net;
using System.Text;
using System.Text.Json;
using Lanronix.SivitCare.Api.Model.Dto;
using Lanronix.SivitCare.Api.Model.Dto.ExternalServiceDto.Request;
using Lanronix.SivitCare.Api.Model.Dto.ExternalServiceDto.Response.Hizmet;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Model.Dto.Response;
using Lanronix.SivitCare.Api.Services.Base;
using Lanronix.SivitCare.Api.Services.Contracts;
using Lanronix.SivitCare.Api.Utils.Extensions;
using LanroNix.AspNetCore.Hbys.Services.Contracts;
using LanroNix.Model.Dto;
using LanroNix.Utils.Extensions;
using Lanronix.SivitCare.Ef;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;
using Lanronix.SivitCare.Ef.Entities;
using Lanronix.SivitCare.Ef.Entities.Enums;
using Lanronix.SivitCare.Ef.Specification.Factory;
using StackExchange.Profiling.Internal;

namespace Lanronix.SivitCare.Api.Services;

public class PatientServiceSvc : BaseSvc, IPatientServiceSvc
{
    /// <summary>
    /// The care-level service is used only after a successful add. The shared service performs the
    /// add itself. The client factory supplies the named client used for deletion.
    /// </summary>
    private readonly ICareLevelSvc _careLevel;
    private readonly IHttpClientFactory _clientFactory;
    private readonly IServiceSharedSvc _serviceSharedSvc;

    public PatientServiceSvc(SivitCareContext context, IStringLocalizer<SivitCareRes> localizer,
        ICurrentUserSvc currentUserSvc, IHttpClientFactory clientFactory, ICareLevelSvc careLevel, IServiceSharedSvc serviceSharedSvc) : base(
        context, localizer, currentUserSvc)
    {
        _clientFactory = clientFactory;
        _careLevel = careLevel;
        _serviceSharedSvc = serviceSharedSvc;
    }

    public async Task<StatusDto<List<string>>> AddAsync(PatientServiceAddingReq dto)
    {
        var serviceIds = dto.Services.Select(s => s.ServiceId).ToList();

        // For each requested code, takes the end time and message of the most recently updated
        // control row. Codes with no control row are absent from this list.
        var serviceData = await _context.HizmetKontrol
            .Where(f => serviceIds.Contains(f.HizmetKodu))
            .OrderByDescending(o => o.RaldezaLastUpdate)
            .GroupBy(f => f.HizmetKodu)
            .Select(g => new
            {
                ServiceId = g.Key,
                EndDate = g.OrderByDescending(o => o.RaldezaLastUpdate).FirstOrDefault().BitisZamani,
                Description = string.Format("Service Id: {0} | Message: {1}",
                    g.Key,
                    g.OrderByDescending(o => o.RaldezaLastUpdate).FirstOrDefault().Aciklama)
            }).ToListAsync();


        // Kural uyan hizmetleri geçerli saymadan, sadece geçerli hizmetleri alıyoruz.
        var services = dto.Services.Where(x =>
        {
            // A service is kept when it has no control row or when its end time has passed. For
            // example, an end time of tomorrow drops it and one of yesterday keeps it.
            var endDate = serviceData.FirstOrDefault(sd => sd.ServiceId == x.ServiceId)?.EndDate;
            return endDate == null || endDate < DateTime.Now;
        }).ToList();

        // Servise gönderilmeyen hizmetler..
        var validationFailedMessages = dto
            .Services.Except(services)
            .Union(services.Except(dto.Services))
            .Select(s => serviceData.FirstOrDefault(sd => sd.ServiceId == s.ServiceId)?.Description)
            .ToList();

        // Result carries the messages of the dropped services even when the add goes ahead.
        // Because services is taken from the request, the second Except contributes nothing.
        var result = new StatusDto<List<string>>();
        result.Result = validationFailedMessages;


        // When every service was dropped, no add is attempted and the default status is returned
        // with only the messages.
        if (!services.Any())
            return result;

        // Replaces the request's list so the shared add sends only the kept services.
        dto.Services = services;
        var actionResult = await _serviceSharedSvc.AddAsync(dto);

        if (actionResult.IsSuccess)
        {
            // The level update works from the items the shared add reports as added, not from the
            // request list.
            await UpdateIcLevel(dto.PreRegisterId, actionResult.Result.CevapHizmetIlaclar);
        }
        else
        {
            // On failure the shared add's detail, message and code are copied, while Result still
            // holds the drop messages.
            result.Detail = actionResult.Detail;
            result.Msg = actionResult.Msg;
            result.Code = actionResult.Code;
        }

        return result;
    }

    public async Task<StatusDto<PagedListDto<PatientServiceRes>>> GetAllAsync(PatientServiceFilterReq filter)
    {
        StatusDto<PagedListDto<PatientServiceRes>> status = new();

        // A search key of one or two characters is rejected; a blank or absent key skips the
        // search filter.
        if (!string.IsNullOrWhiteSpace(filter.SearchKey) && filter.SearchKey.Length < 3)
            return status.Set(HttpStatusCode.BadRequest, _localizer["MinCharacters", 3]);

        Onkayit register = null;

        // A null YatPol is treated as 'Y' and matched on YprotokolNo, and 'P' is matched on
        // ProtokolNo. Any other value leaves register null and ends in NotFound.
        if (filter.YatPol == "Y" || filter.YatPol == null)
        {
            register = await _context.Onkayit.FirstOrDefaultAsync(f =>
                f.YatPol == "Y" && f.YprotokolNo == filter.ProtocolNo);
        }
        else if (filter.YatPol == "P")
        {
            register = await _context.Onkayit.FirstOrDefaultAsync(f =>
                f.YatPol == "P" && f.ProtokolNo == filter.ProtocolNo);
        }


        if (register == null)
            return status.Set(HttpStatusCode.NotFound, _localizer["NotFoundDatabase", "ProtocolNo"]);


        // The listing filters the view by ProtokolNo for both kinds, with the same null-to-'Y'
        // default.
        var query = GetQuery(filter.Type).Where(w => w.YatPol == (filter.YatPol ?? "Y") &&
                                                     w.ProtokolNo == filter.ProtocolNo);

        if (!string.IsNullOrWhiteSpace(filter.SearchKey))
        {
            // ToCase yields a lowered and an uppered key, matched against both name and code.
            var (keyLow, keyUp) = filter.SearchKey.ToCase();

            query = query.Where(w => w.HizmetAdi.ToLower().Contains(keyLow) ||
                                     w.HizmetAdi.ToUpper().Contains(keyUp) ||
                                     w.HizmetKodu.ToLower().Contains(keyLow) ||
                                     w.HizmetKodu.ToUpper().Contains(keyUp));
        }

        status.Result = await query.Select(ToServiceDto()).ToPagedListAsync(filter);
        // An empty page is reported as NoContent.
        return !status.Result.Any() ? status.Set(HttpStatusCode.NoContent) : status;
    }

    public async Task<StatusDto<PatientServiceRes>> GetByIdAsync(int id)
    {
        StatusDto<PatientServiceRes> status = new();

        // An unknown id leaves Result null under the default status; no NotFound is set.
        status.Result = await GetQuery()
            .Where(w => w.Id == id).Select(ToServiceDto()).FirstOrDefaultAsync();

        return status;
    }

    public async Task<StatusDto> RemoveAsync(int id)
    {
        StatusDto status = new();

        // The local existence check comes first, so unknown ids never reach the external API.
        if (!await _context.YuklenenHizmet.AnyAsync(w => w.Id == id))
            return status.Set(HttpStatusCode.NotFound, _localizer["RecordNotFound", id]);

        var client = _clientFactory.CreateClient("karmedapi");
        // If the named client has no base address, the url is just the path.
        var url = client.BaseAddress?.ToString() + "/api/hastakabul/hizmetsil";

        GirisHizmetSilDto requestData = new() { YuklenenId = id };

        var request = new HttpRequestMessage(HttpMethod.Delete, url)
        {
            Content = new StringContent(JsonSerializer.Serialize(requestData), Encoding.UTF8, "application/json")
        };

        // The send sits outside the try, so a transport failure propagates to the caller instead
        // of becoming a status.
        var response = await client.SendAsync(request); //hizmetsil

        {
            try
            {
                // A non-success code throws HttpRequestException, which is reported below with the
                // response's own status code.
                response.EnsureSuccessStatusCode();

                var responseData = await JsonSerializer.DeserializeAsync<CevapHizmetSilDto>(
                    await response.Content.ReadAsStreamAsync());

                // Success needs a body with Islem true; anything else gives InternalServerError
                // with HataKodu and Aciklama joined by a dash.
                return responseData is { Islem: true }
                    ? status
                    : status.Set(HttpStatusCode.InternalServerError, responseData?.HataKodu + "-" + responseData?.Aciklama);
            }
            catch (HttpRequestException e)
            {
                return status.Set(response.StatusCode, e.Message);
            }
            catch (Exception e)
            {
                // Other failures, such as an unreadable response body, are turned into a status by
                // status.Set(e).
                return status.Set(e);
            }
        }
    }

    /// <summary>
    /// Requests a care level change when the added items carry a positive step that differs from
    /// the patient's current degree. For example, steps {0,2,3} with degree 2 request level 3. All
    /// steps being 0, a degree of 0, or no follow-up row does nothing. With several candidates, the
    /// pick follows the unsorted order of the distinct query.
    /// </summary>
    private async Task UpdateIcLevel(int preRegisterId,
        IReadOnlyCollection<HizmetIlacEklenenDto> addedService)
    {
        if (addedService.Any())
        {
            var ids = addedService.Select(s => s.HizmetId).ToList();

            // A missing step value counts as 0.
            var kalemBasamak = await _context.HizmetKalemi
                .Where(w => ids.Contains(w.Id))
                .Select(s => s.YbBasamak ?? 0)
                .Distinct().ToListAsync();

            if (kalemBasamak.All(a => a <= 0))
                return;

            // Only the first follow-up row is read; having no row yields 0.
            var patientLevel = await _context.IcFollowUp
                .Where(w => w.OnkayitId == preRegisterId)
                .Select(s => s.Derece ?? 0)
                .FirstOrDefaultAsync();

            if (patientLevel <= 0)
                return;

            var levelService = kalemBasamak.FirstOrDefault(f => f > 0 && f != patientLevel);
            if (levelService <= 0)
                return;
            var levelRequest = new CareLevelReq { Level = levelService, AddBedService = true, PreRegisterId = preRegisterId };

            await _careLevel.AddAsync(levelRequest);
        }
    }

    /// <summary>
    /// Orders newest first by IslemTarihi, without tracking. Type All adds no filter, and neither
    /// does a type for which the factory returns no specification.
    /// </summary>
    private IQueryable<VYuklenenHizmetler> GetQuery(PatientServiceType type = PatientServiceType.All)
    {
        var query = _context.VYuklenenHizmet
            .OrderByDescending(o => o.IslemTarihi)
            .AsNoTracking();

        if (type != PatientServiceType.All)
        {
            var specification = SpecificationFactory.Create<VYuklenenHizmetler>(type);
            if (specification != null)
                query = query.Where(specification!.Expression());
        }

        return query;
    }

    private static Expression<Func<VYuklenenHizmetler, PatientServiceRes>> ToServiceDto()
    {
        // Nullable columns are defaulted: codes and counts to 0, a missing date to the current
        // time, and a blank requesting doctor or missing status to an empty string. Status uses
        // the enum value's description.
        return b => new PatientServiceRes
        {
            Id = b.Id,
            ServiceId = b.TetkikKodu ?? 0,
            Code = b.HizmetKodu,
            Date = b.IslemTarihi ?? DateTime.Now,
            RelatedDoctor = b.IslemYapanDr,
            RequestingDoctor = b.IstemYapanDr.IsNullOrWhiteSpace() ? "" : b.IstemYapanDr,
            Name = b.HizmetAdi,
            Price = b.Fiyat,
            User = b.Kullanici,
            UserId = b.KullaniciId,
            Quantity = b.Adet ?? 0,
            PatientId = b.KimlikId ?? 0,
            PreRegisterId = b.OnkayitId ?? 0,
            Status = b.TetkikDurumu != null ? b.TetkikDurumu.GetDescription() : "",
            Type = b.PatientServiceType,
            DsPuan = b.DsPuan,
            IstemNo = b.IstemNo
        };
    }
}
