/*
 * Runs checks on a pre-register record, given by id or as an Onkayit entity, for any number of
 * FileControlOperation values.
 */
using Lanronix.SivitCare.Api.Model.Enums;
using Lanronix.SivitCare.Ef.Entities;

namespace Lanronix.SivitCare.Api.Services.Contracts
{
    public interface IFileControlOperationSvc
    {
        Task CheckAsync(int preRegisterId, params FileControlOperation[] operations);
        Task CheckAsync(Onkayit entity, params FileControlOperation[] operations);
    }
}
