/*
 * Guards actions on a pre-registration record by testing a list of requested conditions and
 * throwing a localized BadRequest for the first one that holds. The id overload loads the record
 * and passes it to the entity overload, which hands off to SwitchOperation; operations are checked
 * in the order given and nothing is returned when all pass.
 */
using System.Net;
using Lanronix.SivitCare.Api.Model.Enums;
using Lanronix.SivitCare.Api.Services.Base;
using Lanronix.SivitCare.Api.Services.Contracts;
using Lanronix.SivitCare.Api.Utils.Extensions;
using Lanronix.SivitCare.Ef;
using Lanronix.SivitCare.Ef.Entities;
using Lanronix.SivitCare.Ef.Entities.Enums;
using LanroNix.AspNetCore.Hbys.Services.Contracts;
using LanroNix.Model.Exceptions;
using Microsoft.AspNetCore.Http;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;

namespace Lanronix.SivitCare.Api.Services;

public partial class FileControlOperationSvc : BaseSvc, IFileControlOperationSvc
{
    public FileControlOperationSvc(SivitCareContext context, IStringLocalizer<SivitCareRes> localizer,
        ICurrentUserSvc currentUserSvc) : base(context, localizer, currentUserSvc)
    {
    }

    public async Task CheckAsync(int preRegisterId, params FileControlOperation[] operations)
    {
        // A missing record raises BadHttpRequestException with the localized RecordNotFound
        // message instead of reaching the checks.
        var preRegister = await _context.Onkayit.FirstOrDefaultAsync(f => f.Id == preRegisterId)
                          ?? throw new BadHttpRequestException(_localizer["RecordNotFound", preRegisterId]);

        await CheckAsync(preRegister, operations);
    }

    public Task CheckAsync(Onkayit entity, params FileControlOperation[] operations)
    {
        if (entity == null) throw new ArgumentNullException(nameof(entity));

        return SwitchOperation(entity, operations);
    }

    private async Task SwitchOperation(Onkayit entity, params FileControlOperation[] operations)
    {
        // Example: with (FileLocked, Discharged), DosyaKilitli 0 and CikisTarihi set, the first
        // check passes and the second throws; an empty array throws nothing.
        foreach (var item in operations)
        {
            bool propertyControl;

            switch (item)
            {
                case FileControlOperation.FileLocked:
                    propertyControl = entity.DosyaKilitli == 1;
                    break;
                case FileControlOperation.InpatientFileOpened:
                    propertyControl = entity.Yatis == "D";
                    break;
                case FileControlOperation.ConsultationPending:
                    // The only check that goes beyond the loaded entity, awaited with the record's
                    // Id.
                    propertyControl = await CheckConsultationPending(entity.Id);
                    break;
                case FileControlOperation.Discharged:
                    propertyControl = entity.CikisTarihi.HasValue;
                    break;
                case FileControlOperation.Promissory:
                    propertyControl = entity.Durum == PreRegisterFileStatus.Limited;
                    break;
                // These operations are accepted but never block; the loop moves on without testing
                // anything.
                case FileControlOperation.AfterHoursControl or FileControlOperation.HospitalizationFileAvailable or
                    FileControlOperation.InvoicePrinted
                    or FileControlOperation.FileNotAccepted or FileControlOperation.Completed or FileControlOperation.OngoingTreatment
                    or FileControlOperation.InvoiceSentMedula or FileControlOperation.TigSent
                    or FileControlOperation.Referred or FileControlOperation.Transfer:
                    continue;
                default:
                    // Any enum value not listed above is treated as invalid input rather than
                    // ignored.
                    throw new ArgumentOutOfRangeException(nameof(operations));
            }

            if (propertyControl)
                ThrowFileException(item);
        }
    }

    private void ThrowFileException(FileControlOperation operation)
    {
        // The error text comes from the Key of the LocalizerAttribute placed on the enum member
        // itself.
        var attr = operation.GetAttribute<Ef.Entities.Attribute.LocalizerAttribute>();
        throw new RaldezaHttpException(HttpStatusCode.BadRequest, _localizer[attr.Key]);
    }
}
