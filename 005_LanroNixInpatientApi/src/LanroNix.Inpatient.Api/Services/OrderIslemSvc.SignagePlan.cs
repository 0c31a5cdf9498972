/*
 * Loads Tabela plan rows for a visit, either for that single Onkayit record or for every Onkayit
 * record that shares its YatPol value and protocol number. Each plan row is joined to its
 * Kullanicilar row to get the transacter's name, and the rows are returned newest first.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using LanroNix.Model.Dto;
using LanroNix.Inpatient.Ef.Entities;
using LanroNix.Inpatient.Api.Services.Base;
using Microsoft.AspNetCore.Http;
using LanroNix.Inpatient.Api.Services.Contracts;
using LanroNix.Inpatient.Api.Model.Dto.Response;
using Microsoft.Extensions.DependencyInjection;
using LanroNix.AspNetCore.Hbys;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Options;
using LanroNix.Utils;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace LanroNix.Inpatient.Api.Services
{
    public partial class OrderIslemSvc : OrderBaseSvc, IOrderIslemSvc
    {
        public async Task<StatusDto<IEnumerable<SignagePlanResponse>>> GetSignagePlanAsync(int visitId,
            bool allPlans = false)
        {
            var statusDto = new StatusDto<IEnumerable<SignagePlanResponse>>();
            var query = _context.Tabela.AsQueryable();
            if (allPlans)
            {
                // Only YatPol and the two protocol numbers are read, because they alone decide
                // which related records belong to the same stay.
                var onk = await _context.Onkayit.Where(x => x.Id == visitId)
                    .Select(s => new { s.YatPol, s.ProtokolNo, s.YProtokolNo }).FirstOrDefaultAsync();

                // An unknown visitId ends the call with a failure message and no Result.
                if (onk == null)
                {
                    statusDto.Msg = "Hasta kayıdı bulunamadı";
                    statusDto.IsSuccess = false;
                    return statusDto;
                }

                var onkayit = _context.Onkayit.Where(x => x.YatPol == onk.YatPol);
                // With YatPol "Y", records match on YProtokolNo; any other YatPol value matches on
                // ProtokolNo. For example, YatPol "Y" with YProtokolNo 500 collects every "Y"
                // record with YProtokolNo 500.
                if (onk.YatPol == "Y")
                {
                    onkayit = onkayit.Where(x => x.YProtokolNo == onk.YProtokolNo);
                }
                else
                {
                    onkayit = onkayit.Where(x => x.ProtokolNo == onk.ProtokolNo);
                }

                // onkayit stays an unexecuted query here, so this Any becomes part of the Tabela
                // query.
                query = query.Where(t => onkayit.Any(o => o.Id == t.OnkayitId));
            }
            else
            {
                query = query.Where(x => x.OnkayitId == visitId);
            }

            // The inner join drops any plan whose IslemYapan has no matching Kullanicilar row.
            var data = query.Join(_context.Kullanicilar, t => t.IslemYapan, k => k.Id,
                (t, k) => new SignagePlanResponse
                {
                    Id = t.Id,
                    Date = t.Tarih,
                    TransacterId = t.IslemYapan,
                    TransactionDate = t.IslemTarihi,
                    VisitId = (decimal?)t.OnkayitId,
                    ApproveDate = t.KesinlestirmeTarihi,
                    Approval = t.KesinlestirmeTarihi != null,
                    CancelDate = t.IptalTarihi,
                    CancelExplanation = t.IptalAciklama,
                    Transacter = k.FullName,
                }
            );
            // An empty result gives an empty list, not null.
            statusDto.Result = await data.OrderByDescending(o => o.Date).ToListAsync();

            return statusDto;
        }

    }
}
