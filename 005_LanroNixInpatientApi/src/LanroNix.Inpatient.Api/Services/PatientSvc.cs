/*
 * Loads patient identity data and patient photos by id from the inpatient context. When no
 * matching row or photo is found, each lookup answers with an HTTP NoContent status instead of an
 * error.
 */
using LanroNix.Inpatient.Ef;
using LanroNix.Inpatient.Ef.Entities;
using LanroNix.Model.Dto;
using LanroNix.Model.Exceptions;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;

namespace LanroNix.Inpatient.Api.Services
{
    public class PatientSvc : Contracts.IPatientSvc
    {
        private readonly ILogger<PatientSvc> _logger;
        private readonly InpatientContext _context;

        public PatientSvc(ILogger<PatientSvc> logger, InpatientContext context)
        {
            _logger = logger;
            _context = context;
        }

        public async Task<StatusDto<KimlikBilgileri>> GetByIdAsync(int id)
        {
            var status = new StatusDto<KimlikBilgileri>();

            // A missing id yields null here, which the next check turns into NoContent.
            status.Result = await _context.KimlikBilgileri.FirstOrDefaultAsync(k => k.Id == id);

            if (status.Result is null)
            {
                _logger.LogInformation("Table is empty.");
                return status.Set(System.Net.HttpStatusCode.NoContent);
            }

            _logger.LogTrace("KimlikBilgileri was queried from database.");

            return status;
        }


        /// <summary>
        /// Projecting to HastaFoto makes the query read only that column. The result is null both
        /// when no row has this id and when the row's photo is null, and both cases return
        /// NoContent.
        /// </summary>
        public async Task<StatusDto<byte[]>> GetPhotoAsync(int id)
        {
            var status = new StatusDto<byte[]>();

            status.Result = await _context
                .KimlikOzel
                .Where(w => w.Id == id)
                .Select(s => s.HastaFoto)
                .FirstOrDefaultAsync();

            return status.Result is not null
                ? status
                : status.Set(System.Net.HttpStatusCode.NoContent);
        }
    }
}
