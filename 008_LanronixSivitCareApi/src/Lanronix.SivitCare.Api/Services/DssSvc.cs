/*
 * Reads and records clinical decision-support (DSS) results for the pre-registration behind a
 * diagnosis. The two read methods first resolve the diagnosis id to its pre-registration id
 * through Tanilar, then query SonuclanmisDssView for that id. ApprovalAsync finds or creates one
 * KkdIslemKayit row per pre-registration and package detail code, sets its value and saves. The
 * only shared state is the injected context and the current-user service.
 */
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Model.Dto.Response;
using Lanronix.SivitCare.Api.Services.Base;
using Lanronix.SivitCare.Api.Services.Contracts;
using Lanronix.SivitCare.Ef;
using Lanronix.SivitCare.Ef.Entities;
using Lanronix.SivitCare.Ef.Entities.Enums;
using LanroNix.AspNetCore.Hbys.Services.Contracts;
using LanroNix.Model.Dto;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Lanronix.SivitCare.Api.Services
{
    public class DssSvc : BaseSvc, IDssSvc
    {
        public DssSvc(SivitCareContext context, IStringLocalizer<SivitCareRes> localizer, ICurrentUserSvc currentUserSvc) : base(context, localizer, currentUserSvc)
        {
        }

        public async Task<StatusDto<IEnumerable<DssPackageDetailRes>>> GetPackageDetailByDiagnosisIdAsync(int diagnosisId)
        {
            StatusDto<IEnumerable<DssPackageDetailRes>> status = new StatusDto<IEnumerable<DssPackageDetailRes>>();

            // If no diagnosis matches, this yields 0, and the view is then queried for
            // pre-registration 0.
            int preRegisterId = await _context.Tanilar.Where(w => w.Id == diagnosisId).Select(s => s.OnKayitId).FirstOrDefaultAsync();

            // ZorunluMu and Deger are integer flags mapped to booleans by equality with 1, so 2 or
            // 0 both give false; every row is returned read-only.
            status.Result = await _context.SonuclanmisDssView.Where(w => w.OnKayitId == preRegisterId).Select(s => new DssPackageDetailRes
            {
                PreRegisterId = s.OnKayitId,
                ReadOnly = true,
                MandatoryPackageDetailId = s.ZorunluPaketDetayKodu,
                PackageDetailId = s.PaketDetayKodu,
                IsMandatory = s.ZorunluMu == 1,
                Value = s.Deger == 1,
                Explanation = s.Aciklama,
                ExplanationDetail = s.DetayAciklama
            }).ToListAsync();

            // Unlike DrugDeliverySvc.GetAllAsync, an empty result keeps the default status.
            return status;
        }

        public async Task<bool> IsDssByDiagnosisIdAsync(int diagnosisId)
        {
            int preRegisterId = await _context.Tanilar.Where(w => w.Id == diagnosisId).Select(s => s.OnKayitId).FirstOrDefaultAsync();
            // Returns true only when the view holds no row at all for that pre-registration.
            return await _context.SonuclanmisDssView.Where(w => w.OnKayitId == preRegisterId).FirstOrDefaultAsync() is null;
        }

        public async Task ApprovalAsync(DssApprovalReq req)
        {
            // The pair of pre-registration and package detail code is the lookup key; if several
            // rows match, the first one is used.
            KkdIslemKayit entity = await _context.KkdIslemKayit.FirstOrDefaultAsync(f => f.OnkayitId == req.PreRegisterId && f.PaketDetayKodu == req.PackageDetailId);
            if (entity is null)
            {
                // A new record is stamped with type Dss, the current user and local time; an
                // existing one keeps its original user and time, and only Deger changes.
                entity = new() { OnkayitId = req.PreRegisterId, Turu = ClinicalDecisionType.Dss, IslemYapan = _currentUserSvc.UserId, IslemTarihi = DateTime.Now, PaketDetayKodu = req.PackageDetailId };
                await _context.KkdIslemKayit.AddAsync(entity);
            }
            // A null or false Value both store 0; only true stores 1.
            entity.Deger = req.Value == true ? 1 : 0;
            // One save covers both the insert and the update path.
            await _context.SaveChangesAsync();
        }
    }
}
