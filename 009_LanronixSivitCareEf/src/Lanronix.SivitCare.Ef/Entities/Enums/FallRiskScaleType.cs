/*
 * Two fall-risk scales: Itaki is 0 and Harizmi is 1.
 */
namespace Lanronix.SivitCare.Ef.Entities.Enums;

public enum FallRiskScaleType
{
    Itaki,
    Harizmi
}
