/*
 * Manages a patient's diagnoses by reading them from the local database through GetQuery and
 * sending adds, removals, main-flag updates and type changes to an external HTTP API reached
 * through the "karmedapi" named client. Each write method first looks up a local key (KayitId from
 * TaniOnTani, or KimlikNo from Onkayit) and returns NotFound before any request when that key is
 * not positive. It then serializes a request DTO as UTF-8 JSON and sends it. The outcome is mapped
 * into a StatusDto: a non-success HTTP code keeps the remote status code, a body whose Islem is
 * false becomes InternalServerError with its Aciklama, and other exceptions go through
 * status.Set(ex).
 */
using System.Runtime;
using System.Linq.Expressions;
using System.Text.Json;
using System.Net;
using LanroNix.Model.Dto;
using Lanronix.SivitCare.Api.Services.Base;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Model.Dto.Response;
using Lanronix.SivitCare.Api.Services.Contracts;
using Lanronix.SivitCare.Ef;
using Lanronix.SivitCare.Ef.Entities;
using Microsoft.EntityFrameworkCore;
using LanroNix.AspNetCore.Hbys.Services.Contracts;
using Lanronix.SivitCare.Api.Model.Dto.ExternalServiceDto.Request.Tani;
using Lanronix.SivitCare.Api.Model.Dto.ExternalServiceDto.Response.Tani;
using Lanronix.SivitCare.Api.Model.Dto.ExternalServiceDto.Response.Hizmet;
using Lanronix.SivitCare.Ef.Entities.Enums;
using Microsoft.Extensions.Localization;

namespace Lanronix.SivitCare.Api.Services
{
    public partial class PatientDiagnosisSvc : BaseSvc, IPatientDiagnosisSvc
    {
        /// <summary>
        /// Each write method creates a "karmedapi" client per call and appends its endpoint path to
        /// that client's BaseAddress; a null BaseAddress leaves only the path.
        /// </summary>
        private readonly IHttpClientFactory _clientFactory;
        /// <summary>
        /// Used only by AddAsync, to fill IsDss on each diagnosis returned after a successful add.
        /// </summary>
        private readonly IDssSvc _dssSvc;
        
        public PatientDiagnosisSvc(SivitCareContext context, 
            IStringLocalizer<SivitCareRes> localizer,
            ICurrentUserSvc currentUserSvc,
            IHttpClientFactory clientFactory,
            IDssSvc dssSvc) : base(context, localizer, currentUserSvc)
        {
            _clientFactory = clientFactory;
            _dssSvc = dssSvc;
        }

        #region Assigment
        /// <summary>
        /// Posts a GirisHastaTaniAnaUpdateDto holding the TaniOnTani id and its KayitId to the
        /// "anatani" endpoint.
        /// </summary>
        public async Task<StatusDto> UpdateDiagnosisMainAsync(int id)
        {
            var status = new StatusDto();

            var httpClient = _clientFactory.CreateClient("karmedapi");
            var baseUrl = httpClient.BaseAddress?.ToString() + "/api/hastakabul/anatani";

            //get onkayit-id
            var onkayitId = await _context.TaniOnTani
                .Where(w => w.Id == id)
                .Select(s => s.KayitId)
                .FirstOrDefaultAsync();

            // Only a positive KayitId passes, so the remote call is skipped and NotFound carries
            // the requested id.
            if (onkayitId <= 0)
                return status.Set(HttpStatusCode.NotFound, _localizer["RecordNotFound", id]);

            var update = new GirisHastaTaniAnaUpdateDto
            {
                OnkayitId = onkayitId,
                TaniOntaniId = id
            };

            var requestMessage = new HttpRequestMessage(HttpMethod.Post, baseUrl)
            {
                Content = new StringContent(JsonSerializer.Serialize(update), System.Text.Encoding.UTF8, "application/json")
            };

            // SendAsync is outside the try, so exceptions thrown while sending reach the caller
            // instead of being mapped into status.
            var response = await httpClient.SendAsync(requestMessage);

            try
            {
                // A non-2xx reply throws HttpRequestException, handled below with the remote code
                // kept; for example, a remote 404 yields a 404 status with the exception message.
                response.EnsureSuccessStatusCode();

                using var responseStream = await response.Content.ReadAsStreamAsync();
                var model = await JsonSerializer.DeserializeAsync<CevapHastaTaniAnaUpdateDto>(responseStream);

                // A body that deserializes to null counts as success; only an explicit Islem of
                // false is turned into a 500 with Aciklama.
                if (model != null && !model.Islem)
                {
                    return status.Set(HttpStatusCode.InternalServerError, model.Aciklama);
                }
            }
            catch (HttpRequestException ex)
            {
                return status.Set(response.StatusCode, ex.Message);
            }
            catch (Exception ex)
            {
                // Catches everything else, such as a body that is not valid JSON for the DTO.
                return status.Set(ex);
            }

            return status;
        }

        /// <summary>
        /// Same flow as UpdateDiagnosisMainAsync, but posts to "kesintani" and sends a new
        /// diagnosis type.
        /// </summary>
        public async Task<StatusDto> UpdateDiagnosisApproveAsync(int id, bool approved)
        {
            var status = new StatusDto();

            //get onkayit-id
            var onkayitId = await _context.TaniOnTani
                .Where(w => w.Id == id)
                .Select(s => s.KayitId)
                .FirstOrDefaultAsync();

            var httpClient = _clientFactory.CreateClient("karmedapi");
            var baseUrl = httpClient.BaseAddress?.ToString() + "/api/hastakabul/kesintani";

            if (onkayitId <= 0)
                return status.Set(HttpStatusCode.NotFound, _localizer["RecordNotFound", id]);

            // approved true sends DiagnosisPreDefinitive.Preliminary and false sends Temporary.
            var update = new GirisHastaTaniTurUpdateDto 
            {
                OnkayitId = onkayitId,
                TaniOntaniId = id,
                YeniTaniTuru = approved ? DiagnosisPreDefinitive.Preliminary : DiagnosisPreDefinitive.Temporary
            };

            var requestMessage = new HttpRequestMessage(HttpMethod.Post, baseUrl)
            {
                Content = new StringContent(JsonSerializer.Serialize(update), System.Text.Encoding.UTF8, "application/json")
            };

            var response = await httpClient.SendAsync(requestMessage);

            try
            {
                response.EnsureSuccessStatusCode();

                using var responseStream = await response.Content.ReadAsStreamAsync();
                var model = await JsonSerializer.DeserializeAsync<CevapHastaTaniTurUpdateDto>(responseStream);

                if (model != null && !model.Islem)
                {
                    return status.Set(HttpStatusCode.InternalServerError, model.Aciklama);
                }
            }
            catch (HttpRequestException ex)
            {
                return status.Set(response.StatusCode, ex.Message);
            }
            catch (Exception ex)
            {
                return status.Set(ex);
            }

            return status;
        }
        #endregion

        /// <summary>
        /// Sends every requested diagnosis in one request to "taniekle", then reloads each inserted
        /// row locally so the result carries the local projection.
        /// </summary>
        public async Task<StatusDto<IEnumerable<PatientDiagnosisRes>>> AddAsync(DiagnosisAddingReq dto)
        {
            var status = new StatusDto<IEnumerable<PatientDiagnosisRes>>();

            var httpClient = _clientFactory.CreateClient("karmedapi");
            var baseUrl = httpClient.BaseAddress?.ToString() + "/api/hastakabul/taniekle";

            //get patient id
            var patientId = await _context.Onkayit
                .Where(w => w.Id == dto.PreRegisterId)
                .Select(s => s.KimlikNo)
                .FirstOrDefaultAsync();

            // A missing pre-registration or a non-positive KimlikNo stops the add before any
            // remote call and returns NotFound with PreRegisterId.
            if (patientId <= 0)
                return status.Set(HttpStatusCode.NotFound, _localizer["RecordNotFound", dto.PreRegisterId]);

            // One HastaTaniEklemeDto is built per entry in dto.Diagnosis, and all of them carry
            // the same KimlikId found above.
            var diag = new GirisHastaTaniDto
            {
                OnkayitId = dto.PreRegisterId,
                Tanilar = dto.Diagnosis.Select(s => new HastaTaniEklemeDto
                {
                    Icd10Id = s.Icd10Id,
                    TaniTuru = s.DiagnosisType,
                    KimlikId = patientId
                }).ToList()
            };

            var requestMessage = new HttpRequestMessage(HttpMethod.Post, baseUrl)
            {
                Content = new StringContent(
                    JsonSerializer.Serialize(diag),
                    System.Text.Encoding.UTF8,
                    "application/json")
            };

            var response = await httpClient.SendAsync(requestMessage);

            try
            {
                response.EnsureSuccessStatusCode();
                using var responseStream = await response.Content.ReadAsStreamAsync();
                var result = await JsonSerializer.DeserializeAsync<CevapHastaTaniDto>(responseStream);

                // A null body becomes a 500 with no message.
                if (result == null)
                {
                    return status.Set(HttpStatusCode.InternalServerError);
                }
                else if (result.Islem is false)
                {
                    var message = result.Aciklama;
                    // When per-item results exist, the top-level Aciklama is replaced by the
                    // failed items' Aciklama values joined with "|"; two failures with "A" and "B"
                    // give "A|B".
                    if (result.Tanilar?.Count > 0)
                    {
                        message = String.Join("|", result.Tanilar.Where(w => w.Islem is false).Select(s => s.Aciklama));
                    }
                    return status.Set(HttpStatusCode.InternalServerError, message);
                }
                else
                {
                    //one extra query per added diagnosis to get the inserted diagnosis with its dss flag
                    status.Result = result.Tanilar.Select(s => 
                    {
                        var _item = GetQuery(t => t.Id == s.TaniOntaniId).FirstOrDefault();
                        if (_item != null)
                        {
                            // Waits synchronously on the asynchronous DSS check for each found
                            // row.
                            _item.IsDss = _dssSvc.IsDssByDiagnosisIdAsync(_item.Id).Result;
                        }
                        return _item;
                    });
                }
                    
            }
            catch (HttpRequestException ex)
            {
                return status.Set(response.StatusCode, ex.Message);
            }
            catch (Exception ex)
            {
                return status.Set(ex);
            }

            return status;
        }

        /// <summary>
        /// patientId takes precedence, then preRegisterId, then protocolNo; each value counts as
        /// given only when it is above 0.
        /// </summary>
        public async Task<StatusDto<IEnumerable<PatientDiagnosisRes>>> GetAllAsync(int protocolNo, int patientId, int preRegisterId)
        {
            var status = new StatusDto<IEnumerable<PatientDiagnosisRes>>();

            //0: zero-based optional parameter
            //select diagnosis by patient-id
            if (patientId > 0)
                status.Result = await GetQuery(t => t.KimlikNo == patientId).ToListAsync();
            else
            {
                // Reached only when patientId is not positive, so all three values are missing;
                // the caller gets BadRequest.
                if (protocolNo <= 0 && preRegisterId <= 0)
                    return status.Set(HttpStatusCode.BadRequest, _localizer["MustHaveAValue", "protocolNo or patientId or preRegisterId"]);

                //select diagnosis by pre-register-id if its value is not 0
                if (preRegisterId > 0)
                    status.Result = await GetQuery(t => t.KayitId == preRegisterId).ToListAsync();
                else
                    status.Result = await GetQuery(t => t.ProtokolNo == protocolNo && t.YatPol == "Y").ToListAsync();
            }

            // An empty match returns NoContent, and Result stays as the empty list.
            if (!status.Result.Any())
                status.Set(HttpStatusCode.NoContent);

            return status;
        }

        /// <summary>
        /// Returns NoContent with a null Result when no row has the id.
        /// </summary>
        public async Task<StatusDto<PatientDiagnosisRes>> GetByIdAsync(int id)
        {
            StatusDto<PatientDiagnosisRes> response = new StatusDto<PatientDiagnosisRes>();

            response.Result = await GetQuery(t => t.Id == id).FirstOrDefaultAsync();

            if (response.Result == null)
                response.Set(HttpStatusCode.NoContent);
            
            return response;
        }

        /// <summary>
        /// Sends a DELETE with a JSON body holding KayitId and the TaniOnTani id to "tanisil"; the
        /// local row is not touched here.
        /// </summary>
        public async Task<StatusDto> RemoveAsync(int id)
        {
            var status = new StatusDto();

            //get onkayit-id
            var onkayitId = await _context.TaniOnTani
                .Where(w => w.Id == id)
                .Select(s => s.KayitId)
                .FirstOrDefaultAsync();

            if (onkayitId <= 0)
                return status.Set(HttpStatusCode.NotFound, _localizer["RecordNotFound", id]);

            var httpClient = _clientFactory.CreateClient("karmedapi");
            var baseUrl = httpClient.BaseAddress?.ToString() + "/api/hastakabul/tanisil";

            var req = new GirisHastaTaniSilDto 
            {
                OnkayitId = onkayitId,
                TaniOntaniId = id
            };

            var requestMessage = new HttpRequestMessage(HttpMethod.Delete, baseUrl)
            {
                Content = new StringContent(
                    JsonSerializer.Serialize(req),
                    System.Text.Encoding.UTF8,
                    "application/json")
            };

            var response = await httpClient.SendAsync(requestMessage);

            try
            {
                response.EnsureSuccessStatusCode();
                using var responseStream = await response.Content.ReadAsStreamAsync();
                var result = await JsonSerializer.DeserializeAsync<BaseCevapDto>(responseStream);

                // Success requires a non-null body with Islem true; a null body gives a 500 whose
                // message is null.
                return result != null && result.Islem ? status
                    : status.Set(HttpStatusCode.InternalServerError, result?.Aciklama);
            }
            catch (HttpRequestException ex)
            {
                return status.Set(response.StatusCode, ex.Message);
            }
            catch (Exception ex)
            {
                return status.Set(ex);
            }
        }

        #region Predicate apply impl
        /// <summary>
        /// Appends the predicate with Where while it is still an expression, so the provider can
        /// translate it into the database query.
        /// </summary>
        private static IQueryable<TaniOnTani> ApplyPredicate(IQueryable<TaniOnTani> query, Expression<Func<TaniOnTani, bool>> predicate)
        {
            return query.Where(predicate);
        }
        #endregion
    }
}
