/*
 * Holds an isolation record for a protocol, where the isolation types are stored as one numeric
 * value and exposed as an enum list.
 */
using Lanronix.SivitCare.Api.Utils.Extensions;
using Lanronix.SivitCare.Ef.Entities.Enums;
using LanroNix.Model.Dto.Abstractions;

namespace Lanronix.SivitCare.Api.Model.Dto;

public class IsolationDto : RaldezaDto
{
    public int Id { get; set; }

    public bool IsIsolation { get; set; }

    /// <summary>
    /// Being internal, this raw value stays out of the public surface, and IsolationTypes below is
    /// recomputed from it on every read.
    /// </summary>
    internal long? IsolationTypeValue { get; set; }
    /// <summary>
    /// Nothing is cached, so a change to IsolationTypeValue shows on the next read.
    /// </summary>
    public List<IsolationType>? IsolationTypes => IsolationTypeValue.GetEnumList<IsolationType>();

    public string? Description { get; set; }

    public int ProtocolNo { get; set; }
    public DateTime? Date { get; set; }
    public string? User { get; set; }
}
