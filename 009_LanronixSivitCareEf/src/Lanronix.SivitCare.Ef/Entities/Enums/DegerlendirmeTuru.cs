/*
 * Assessment kinds are numbered 1 to 5 and carry Description texts. No member is 0, so a
 * default-initialised value matches none of them.
 */
using System.ComponentModel;

namespace Lanronix.SivitCare.Ef.Entities.Enums;

public enum DegerlendirmeTuru
{
    [Description("İlk Değerlendirme")]
    IlkDegerlendirme=1,
    [Description("Post-Op Dönem")]
    PostOpDonem=2,
    [Description("Hasta Düşmesi")]
    HastaDusmesi=3,
    [Description("Bölüm Değişmesi")]
    BolumDegisikligi=4,
    [Description("Durum Değişmesi")]
    DurumDegisikligi=5
}
