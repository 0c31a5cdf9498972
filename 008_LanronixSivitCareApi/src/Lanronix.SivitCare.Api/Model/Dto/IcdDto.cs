/*
 * Holds an ICD entry as id, code and name.
 */
using LanroNix.Model.Dto.Abstractions;

namespace Lanronix.SivitCare.Api.Model.Dto;

public class IcdDto : RaldezaDto
{
    public int Id { get; set; }
    public string Code { get; set; }
    public string Name { get; set; }
}
