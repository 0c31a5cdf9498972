using LanroNix.Model.Dto.Abstractions;
using Lanronix.SivitCare.Ef.Entities.Enums;

namespace Lanronix.SivitCare.Api.Model.Dto.Response;

/// <summary>
/// Code, VitalType and ShowType are nullable enums. Overview and SheetForm bind as false when
/// omitted, and a null Order carries no position.
/// </summary>
public class VitalRes : RaldezaDto
{
    /// <summary>
    /// Id
    /// </summary>
    public int Id { get; set; }

    /// <summary>
    /// Name
    /// </summary>
    public string Name { get; set; }

    /// <summary>
    /// Active
    /// </summary>
    public bool Active { get; set; }

    /// <summary>
    /// Enum Vital Type = (General,ChairThermometer)
    /// </summary>
    public VitalType? VitalType { get; set; }

    /// <summary>
    /// Unit
    /// </summary>
    public string Unit { get; set; }

    /// <summary>
    /// Order
    /// </summary>
    public int? Order { get; set; }

    /// <summary>
    /// Overview (Genel Görünümde, Vitalin temelinde bulunup bulunmadığının bilgisi, true - false)
    /// </summary>
    public bool Overview { get; set; }

    /// <summary>
    /// Enum Code
    /// </summary>
    public VitalDefType? Code { get; set; }

    /// <summary>
    /// LoincCode
    /// </summary>
    public string LoincCode { get; set; }

    /// <summary>
    /// Enum ShowType
    /// </summary>
    public ShowType? ShowType { get; set; }

    /// <summary>
    /// Data gerginlik bilgisi, true ise var false ise yok
    /// </summary>
    public bool SheetForm { get; set; }
}
