/*
 * Request payload holding decimal ICD-10 ids, a DiagnosisType and an optional KimlikId. The
 * constructor sets Icd10KamaYildizKontrolEt to true by default.
 */
using Lanronix.SivitCare.Ef.Entities.Enums;

namespace Lanronix.SivitCare.Api.Model.Dto.ExternalServiceDto.Request.Tani;

public class HastaTaniEklemeDto
{
    public HastaTaniEklemeDto() => Icd10KamaYildizKontrolEt = true;

    public decimal Icd10Id { get; set; }
    public DiagnosisType TaniTuru { get; set; }
    public decimal Icd10IdKamaYildiz { get; set; }

    public bool Icd10KamaYildizKontrolEt { get; set; }

    public decimal? KimlikId { get; set; }
}
