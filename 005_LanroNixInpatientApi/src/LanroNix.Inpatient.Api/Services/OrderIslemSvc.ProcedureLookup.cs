/*
 * Looks up treatment items whose names contain a search text, checking four sources in turn:
 * drugs, service application types, lab/radiology/physiotherapy service items and the current
 * user's signage templates. Each source adds at most five matches, tagged with Type 1 to 4, to one
 * list in that order. Database queries run one after another on the shared context.
 */
using LanroNix.AspNetCore.Hbys.Services.Contracts;
using LanroNix.Inpatient.Api.Model.Dto;
using LanroNix.Inpatient.Api.Model.Dto.Response;
using LanroNix.Inpatient.Api.Services.Base;
using LanroNix.Inpatient.Api.Services.Contracts;
using LanroNix.Inpatient.Ef.Entities;
using LanroNix.Inpatient.Ef.Entities.Enums;
using LanroNix.Inpatient.Ef.Entities.Utils;
using LanroNix.Model.Dto;
using Microsoft.EntityFrameworkCore;
using System.Linq.Expressions;

namespace LanroNix.Inpatient.Api.Services;
public partial class OrderIslemSvc:OrderBaseSvc, IOrderIslemSvc
{
    /// <summary>
    /// Value must not be null, since ToUpper would throw before any query runs.
    /// </summary>
    public async Task<StatusDto<IEnumerable<SignageTreatmentSearchResponse>>> ProcedureLookup(string value)
    {

        var result = new StatusDto<IEnumerable<SignageTreatmentSearchResponse>>();
        // A name matches if its upper-case form contains valueU or its lower-case form contains
        // valueL.
        var valueU = value.ToUpper();
        var valueL = value.ToLower();


        //1-İLAÇ
        result.Result = await _context.Atc.Where(a => 
        (a.Adi.ToUpper().Contains(valueU) || 
        a.Adi.ToLower().Contains(valueL)) &&
        a.Goster==null).Select(a => new SignageTreatmentSearchResponse {
            Id = a.Id,
            Name = a.Adi,
            Type=1,
            TypeName="İlaçlar"
        }).Take(5).ToListAsync();

        //2-UYGULAMA
        var servisUygulamaIslemListesi = ServisUygulamaIslemListesi()
            .Select(s => new SignageTreatmentSearchResponse() { 
                Id = s.Id.GetHashCode() ,
                Name = RalletraEnum<TabelaIslemTuru>.GetEnumDescription(s.Id),
                Type = 2,
                TypeName = "Uygulamalar"
            })
            .Where(s => s.Name.ToUpper().Contains(valueU) || s.Name.ToLower().Contains(valueL))
            .Take(5).ToList();

        // Concat is deferred, but both inputs are already lists, so later enumeration runs no
        // query again.
        result.Result = result.Result.Concat(servisUygulamaIslemListesi);

        //3-LABORATUVAR - RADYOLOJİ - FTR
        var gelirKoduGruplari = new List<decimal>() { 5, 6, 7, 10 };
        // Gkod is the revenue code divided by 256 and rounded, so 1300 gives 5 and is kept. A null
        // code becomes 1, which gives 0 and is always left out. Hidden rows (Goster set) and group
        // PAK are also excluded.
        var hizmetKalemleri = await _context.HizmetKalemi
            .Select(hk =>
             new { hk, gkod = Math.Round((decimal)(hk.GelirKodu ?? 1) / 256) })
            .Where(hk => (
            hk.hk.TetkikIsmi.ToUpper().Contains(valueU) || hk.hk.TetkikIsmi.ToLower().Contains(valueL)
            ) && hk.hk.Goster == null && hk.hk.GrupKodu != "PAK" && gelirKoduGruplari.Contains(hk.gkod)
            ).Select(hk => new SignageTreatmentSearchResponse { 
                Id = hk.hk.Id,
                Name = hk.hk.TetkikIsmi,
                Type = 3,
                TypeName = "Laboratuvar - Radyoloji"
            }).Take(5).ToListAsync();

        result.Result = result.Result.Concat(hizmetKalemleri);

        //4-TABELA ŞABLON
        
        var tabelaSablon = await _context.TabelaSablon.Where(ts =>
            (ts.SablonTanimi.ToUpper().Contains(valueU) || ts.SablonTanimi.ToLower().Contains(valueL)) && ts.IslemYapan==_currentUser.UserId
            )
            .Select(ts => new SignageTreatmentSearchResponse { 
                Id=ts.Id,
                Name=ts.SablonTanimi,
                Type=4,
                TypeName="Tabela Şablon"
            }).Take(5).ToListAsync();

        // Templates only match when IslemYapan equals the current user's id.
        result.Result = result.Result.Concat(tabelaSablon);


        // The list holds at most 20 items, five per source.
        return result;
    }

}
