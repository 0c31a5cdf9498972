/*
 * Declares asynchronous creation of IUssClient instances.
 */
using Lanronix.SivitCare.Api.UssWcf.ServiceReference;

namespace Lanronix.SivitCare.Api.UssWcf.Abstracts;

public interface IUssClientFactory
{
    Task<IUssClient> CreateClient();
}
