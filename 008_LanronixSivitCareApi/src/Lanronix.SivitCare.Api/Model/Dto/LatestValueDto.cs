/*
 * Generic pair of a typed kind and its latest value as text.
 */
using LanroNix.Model.Dto.Abstractions;

namespace Lanronix.SivitCare.Api.Model.Dto;

public class LatestValueDto<T> : RaldezaDto
{
    /// <summary>
    /// T is unconstrained, so any type, for example an enum of vital kinds, can serve as the key.
    /// </summary>
    public T Type { get; set; }
    public string Value { get; set; }
}
