/*
 * A Code and Name pair with a decimal code.
 */
using LanroNix.Inpatient.Ef.Entities;
using LanroNix.Inpatient.Ef.Entities.Utils;

namespace LanroNix.Inpatient.Api.Model.Dto;

public class SkrsFixedDto
{
    public decimal Code { get; set; }
    public string Name { get; set; }
}
