/*
 * Wraps the array of topic names returned for a user name.
 */
namespace Lanronix.SivitCare.Api.Model.Dto.Response;

public class GetAllTopicsByUserNameRes
{
    public string[] Topics { get; set; }
}
