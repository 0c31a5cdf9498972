/*
 * Pairs a predicate over a RaldezaDto subtype with a message, and optionally an expression that
 * builds a string from the same instance.
 */
using System.Linq.Expressions;
using LanroNix.Model.Dto.Abstractions;

namespace Lanronix.SivitCare.Api.Model.Dto;

public class DtoValid<TClass> where TClass : RaldezaDto
{

    /// <summary>
    /// Held as expression trees rather than delegates, so a consumer can inspect them or compile
    /// them before running.
    /// </summary>
    public Expression<Func<TClass, bool>> Expression { get; set; }
    public string Message { get; set; }
    /// <summary>
    /// Optional and may be left null.
    /// </summary>
    public Expression<Func<TClass, string>>? MessageParam { get; set; }


}
