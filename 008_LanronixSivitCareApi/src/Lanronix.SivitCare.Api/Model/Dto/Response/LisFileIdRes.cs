/*
 * Wraps the single LisFileId integer returned by an endpoint in an object.
 */
namespace Lanronix.SivitCare.Api.Model.Dto.Response;

public class LisFileIdRes
{
    public int LisFileId { get; set; }
}
