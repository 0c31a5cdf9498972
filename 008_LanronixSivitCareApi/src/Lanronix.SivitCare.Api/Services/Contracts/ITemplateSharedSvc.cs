/*
 * Fills a batch of ITemplateSharedDto templates for a doctor, pre-registration and protocol.
 */
using Lanronix.SivitCare.Api.Model.Dto;

namespace Lanronix.SivitCare.Api.Services.Contracts;

public interface ITemplateSharedSvc<T> where T : ITemplateSharedDto
{
    Task FillTemplatesAsync(IEnumerable<T> templates, int doctorId, int preRegisterId, int protocolNo);
}
