/*
 * One row of an out-of-hospital drug list: id, name, barcode, active ingredient and generic drug
 * code.
 */
using LanroNix.Model.Dto.Abstractions;

namespace LanroNix.Inpatient.Api.Model.Dto;

public class OutOfHospitalDrugListDto : RaldezaDto
{
    #region Properties

    public int Id { get; set; }
    public string Name { get; set; }
    public string BarcodeNo { get; set; }
    public string ActiveIngredient { get; set; }
    public string GenericDrugCode { get; set; }

    #endregion
}
