/*
 * Forwards a patient's service entries to an external HTTP API and turns the reply into a
 * StatusDto. AddAsync builds a GirisHizmetIslemeDto from the request and posts it as JSON.
 * CheckAsync posts to the rule endpoint keyed by the pre-registration id. Both follow the same
 * steps: take the named client from the factory, post, require a 2xx status, deserialize the body,
 * then treat a null body or a false Islem flag as a failure.
 */
using System.Net;
using System.Text;
using System.Text.Json;
using Lanronix.SivitCare.Api.Model.Dto;
using Lanronix.SivitCare.Api.Model.Dto.ExternalServiceDto.Request;
using Lanronix.SivitCare.Api.Model.Dto.ExternalServiceDto.Response.Hizmet;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Services.Base;
using Lanronix.SivitCare.Api.Services.Contracts;
using LanroNix.AspNetCore.Hbys.Services.Contracts;
using LanroNix.Model.Dto;
using Lanronix.SivitCare.Ef;
using Microsoft.Extensions.Localization;

namespace Lanronix.SivitCare.Api.Services;

public class ServiceSharedSvc : BaseSvc, IServiceSharedSvc
{
    private readonly IHttpClientFactory _clientFactory;

    public ServiceSharedSvc(SivitCareContext context, IStringLocalizer<SivitCareRes> localizer,
        ICurrentUserSvc currentUserSvc, IHttpClientFactory clientFactory) :
        base(context, localizer, currentUserSvc)
    {
        _clientFactory = clientFactory;
    }

    public async Task<StatusDto<CevapHizmetIslemeDto>> AddAsync(PatientServiceAddingReq dto)
    {
        var status = new StatusDto<CevapHizmetIslemeDto>();
        var client = _clientFactory.CreateClient("karmedapi");
        // The path is appended to the base address text as it is, so with no base address only the
        // path remains.
        var url = client.BaseAddress?.ToString() + "/api/hastakabul/HizmetIsle";
        // Each requested service becomes one line with Adet fixed at 1, DosyaDoktorunuKullan true
        // and DsPuan -1. Only the id, doctor, date and type come from the caller.
        var req = new GirisHizmetIslemeDto
        {
            OnkayitId = dto.PreRegisterId,
            HizmetIlaclar = dto.Services.Select(s => new HizmetIlacEklemeDto
                {
                    HizmetId = s.ServiceId,
                    DoktorId = s.DoctorId,
                    IslemTarihi = s.Date,
                    YuklenenHizmetTuru = s.ServiceType,
                    Adet = 1,
                    DosyaDoktorunuKullan = true,
                    DsPuan = -1
                })
                .ToList()
        };
        var message = new HttpRequestMessage(HttpMethod.Post, url)
        {
            Content = new StringContent(JsonSerializer.Serialize(req), Encoding.UTF8, "application/json")
        };

        // Sending happens before the try, so the catch blocks below only handle status, read and
        // parse failures.
        var response = await client.SendAsync(message);

        try
        {
            // A non-2xx status throws HttpRequestException, which is caught below and reported
            // with the response's own status code.
            response.EnsureSuccessStatusCode();

            var content = await response.Content.ReadAsStreamAsync();
            // Default JsonSerializer options are used, so JSON property names must match the DTO's
            // property names exactly, including case.
            var result = await JsonSerializer.DeserializeAsync<CevapHizmetIslemeDto>(content);
            // Result is assigned before the Islem check, so a failed reply still carries its body
            // back to the caller.
            status.Result = result;

            // A 2xx reply still counts as a failure when the body is JSON null or Islem is false.
            // It is reported as 500 with Aciklama as the message, or a null message when there is
            // no body.
            if (result is null || !result.Islem)
            {
                return status.Set(HttpStatusCode.InternalServerError, result?.Aciklama);
            }
        }
        catch (HttpRequestException e)
        {
            return status.Set(response.StatusCode, e.Message);
        }
        catch (Exception e)
        {
            // Any other exception, such as a JSON parse error, is passed to Set whole.
            return status.Set(e);
        }

        return status;
    }
    
    public async Task<StatusDto<CevapHizmetIslemeKuralKontrolDto>> CheckAsync(PatientServiceAddingReq dto)
    {
        var status = new StatusDto<CevapHizmetIslemeKuralKontrolDto>();
        var client = _clientFactory.CreateClient("karmedapi");
        // The pre-registration id travels in the path, and the body is a new
        // GirisHizmetIslemeKuralKontrolDto with no properties set.
        var url = client.BaseAddress?.ToString() + $"/api/hastakabul/HizmetIsle/{dto.PreRegisterId}/kural";
        var req = new GirisHizmetIslemeKuralKontrolDto();
        var message = new HttpRequestMessage(HttpMethod.Post, url)
        {
            Content = new StringContent(JsonSerializer.Serialize(req), Encoding.UTF8, "application/json")
        };

        var response = await client.SendAsync(message);

        try
        {
            response.EnsureSuccessStatusCode();

            var content = await response.Content.ReadAsStreamAsync();
            var result = await JsonSerializer.DeserializeAsync<CevapHizmetIslemeKuralKontrolDto>(content);
            status.Result = result;

            // Same rule as AddAsync: a null body or a false Islem becomes a 500 carrying Aciklama.
            if (result is null || !result.Islem)
            {
                return status.Set(HttpStatusCode.InternalServerError, result?.Aciklama);
            }
        }
        catch (HttpRequestException e)
        {
            return status.Set(response.StatusCode, e.Message);
        }
        catch (Exception e)
        {
            return status.Set(e);
        }

        return status;
    }
}
