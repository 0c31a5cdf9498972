/*
 * Stock setting values for an item: Minimum, Maksimum, Kritik and BirimAdet as nullable ints, plus
 * two dates.
 */
using System;
using LanroNix.Model.Dto.Abstractions;

namespace LanroNix.Inpatient.Api.Model.Dto;

public class StokAyarBilgiDto : RaldezaDto
{
     public int Id { get; set; }
     public int? Minimum { get; set; }
     public int? Maksimum { get; set; }
     public int? Kritik { get; set; }
     public int? BirimAdet { get; set; }
     public DateTime? YeniMiad { get; set; }
     public DateTime? EskiMiad { get; set; }
}
