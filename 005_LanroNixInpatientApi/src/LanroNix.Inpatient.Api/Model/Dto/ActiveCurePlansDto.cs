/*
 * Data object derived from RaldezaDto that holds two nullable integer keys and four text fields of
 * an active cure plan.
 */
using LanroNix.Model.Dto.Abstractions;

namespace LanroNix.Inpatient.Api.Model.Dto;

public class ActiveCurePlansDto : RaldezaDto
{
    public int? KurumKodu { get; set; }
    public int? KayitNo { get; set; }
    public string Konu { get; set; }
    public string TetkikIsmi { get; set; }
    public string Kod { get; set; }
    public string EkKod { get; set; }
}
