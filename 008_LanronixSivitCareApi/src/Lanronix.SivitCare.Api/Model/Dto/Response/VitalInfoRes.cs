/*
 * One vital reading for display, with the id, name, optional enum code, and time and value both
 * held as strings.
 */
using LanroNix.Model.Dto.Abstractions;
using Lanronix.SivitCare.Ef.Entities.Enums;

namespace Lanronix.SivitCare.Api.Model.Dto.Response;

public class VitalInfoRes : RaldezaDto
{
    public int Id { get; set; }

    public string Name { get; set; }

    public VitalDefType? Code { get; set; }

    public string Time { get; set; }

    public string Value { get; set; }
}
