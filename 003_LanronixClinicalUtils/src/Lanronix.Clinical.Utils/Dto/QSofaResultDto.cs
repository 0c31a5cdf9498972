/*
 * Holds one high-risk flag and, unlike the other result types, extends no base class.
 */
namespace Lanronix.Clinical.Utils.Dto;
public class QSofaResultDto
{
    public bool HighRisk { get; set; }
}
