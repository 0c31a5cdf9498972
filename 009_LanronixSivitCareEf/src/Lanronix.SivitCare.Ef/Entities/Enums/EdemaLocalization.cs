/*
 * Six edema locations are numbered 0 to 5, and each carries a Turkish display label in its
 * Description attribute. ExtremitiesBilateral is the default value.
 */
using System.ComponentModel;

namespace Lanronix.SivitCare.Ef.Entities.Enums;

public enum EdemaLocalization
{
    [Description("Ekstremiteler Çift Taraflı")]ExtremitiesBilateral,
    [Description("Ekstremiteler Tek Taraflı")]ExtremitiesUnilateral,
    [Description("Genital Bölge")]GenitalArea,
    [Description("Sacral Bölge")]SacralArea,
    [Description("Bütün Vücut (Anazarka)")]WholeBody,
    [Description("Yüz-Göz Çevresi")]FaceEyesAround
}
