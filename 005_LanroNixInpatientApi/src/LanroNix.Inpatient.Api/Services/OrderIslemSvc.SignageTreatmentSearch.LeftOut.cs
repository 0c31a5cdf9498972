// Left out of the build (see LanroNix.Inpatient.Api.csproj): written against another data model; the treatment search is built from OrderIslemSvc.ProcedureLookup.cs (ProcedureLookup)
// These members were moved here unchanged from OrderIslemSvc.SignagePlan.cs in the same folder.
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using LanroNix.AspNetCore.Services;
using LanroNix.Model.Dto;
using LanroNix.Inpatient.Api.Model.Dto.Request;
using LanroNix.Inpatient.Ef.Entities;
using LanroNix.Inpatient.Api.Services.Base;
using Microsoft.AspNetCore.Http;
using LanroNix.Inpatient.Api.Services.Contracts;
using LanroNix.Inpatient.Api.Model.Dto.Response;
using Microsoft.Extensions.DependencyInjection;
using LanroNix.AspNetCore.Hbys;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Options;
using LanroNix.AspNetCore.Helpers;
using LanroNix.Utils;
using Newtonsoft.Json;
using System.Collections.Generic;
using LanroNix.Utils.Helpers;

namespace LanroNix.Inpatient.Api.Services
{
    public partial class OrderIslemSvc : OrderBaseSvc, IOrderIslemSvc
    {
        /// <summary>
        /// Searches admissions for the value as a substring of ProtokolNo, YTc, MKayitAdSoyad or
        /// YMKayitAdSoyad. Each admission is left-joined to Kayit on ProtokolNo equal to DosyaNo. A
        /// null or empty value makes every pattern "%%", which matches every non-null column. % or
        /// _ inside the value act as wildcards. There is no try/catch, so query errors propagate to
        /// the caller.
        /// </summary>
        public async Task<StatusDto<IEnumerable<SignageTreatmentSearchResponse>>> GetSignageTreatmentSearchAsync(
            string value)
        {
            var statusDto = new StatusDto<IEnumerable<SignageTreatmentSearchResponse>>();


            // Rows sort by Tc, or YTc when Tc is null, in ascending order. Within the same number,
            // the latest admission date comes first.
            var data = from o in _context.Onkayit
                       join y in _context.Kayit on o.ProtokolNo equals y.DosyaNo into yLeftJoin
                       from ys in yLeftJoin.DefaultIfEmpty()
                       where EF.Functions.Like(o.ProtokolNo, $"%{value}%") || EF.Functions.Like(o.YTc, $"%{value}%") ||
                             EF.Functions.Like(o.MKayitAdSoyad, $"%{value}%") ||
                             EF.Functions.Like(o.YMKayitAdSoyad, $"%{value}%")
                       orderby (o.Tc == null ? o.YTc : o.Tc), o.KabulTarihi descending
                       select new SignageTreatmentSearchResponse
                       {
                           // Tc falls back to YTc, and MKayitAdSoyad falls back to YMKayitAdSoyad.
                           // RFID is null when no Kayit row matches the protocol number.
                           Id = o.Id,
                           RegistrationNumber = o.ProtokolNo,
                           TC = o.Tc != null ? o.Tc : o.YTc,
                           RFID = ys.RfidNo,
                           FullName = o.MKayitAdSoyad != null ? o.MKayitAdSoyad : o.YMKayitAdSoyad,
                           BirthDate = o.DogumTarihi,
                           AdmissionDate = o.KabulTarihi,
                           DischargeDate = o.CikisTarihi
                       };

            // Only Result is set. Success and Code keep whatever the new StatusDto starts with.
            statusDto.Result = await data.ToListAsync();

            return statusDto;
        }
    }
}
