using Lanronix.Clinical.Utils.Enums;

namespace Lanronix.Clinical.Utils.Dto;

/// <summary>
/// Optional items are nullable. A null ChronicDiseaseType is the only way to record none of the
/// three listed diseases. HCO3 is given in mEq/L, while the other chemistry is in mmol/L.
/// </summary>
public class SapsInputDto
{
    public TypeOfAdmission? AdmissionType { get; set; }
    public int Age { get; set; }
    /// <summary>
    /// Celcius
    /// </summary>
    public double Temperature { get; set; }
    /// <summary>
    /// mmol/L
    /// </summary>
    public double Urea { get; set; }
    /// <summary>
    /// mmol/L
    /// </summary>
    public double Sodium { get; set; }
    public ChronicDiseaseType? ChronicDiseaseType { get; set; }
    /// <summary>
    /// mmHg
    /// </summary>
    public double SystolicBloodPressure { get; set; }
    /// <summary>
    /// Left unset, this is VentilationType.None.
    /// </summary>
    public VentilationType TypeOfVentilation { get; set; }
    /// <summary>
    ///	mmHg
    /// </summary>
    public double PaO2 { get; set; }
    public double Fio2 { get; set; }
    /// <summary>
    /// mmol/L x10^9
    /// </summary>
    public double WBC { get; set; }
    /// <summary>
    /// mEq/L
    /// </summary>
    public double HCO3 { get; set; }
    public int GlasgowComaScale { get; set; }
    public int HeartRate { get; set; }
    /// <summary>
    /// ml/kg/h
    /// </summary>
    public double UrineOutput { get; set; }
    /// <summary>
    /// mmol/L
    /// </summary>
    public double Potassium { get; set; }
    /// <summary>
    /// mmol/L
    /// </summary>
    public double Bilirubin { get; set; }
    public Gender? Gender { get; set; }
    /// <summary>
    /// Days
    /// </summary>
    public int? LengthOfStayBeforeIcu { get; set; }
    public HospitalDepartment? TrasferDepartment { get; set; }
    public ClinicalCategory? ClinicalCategory { get; set; }
    public bool? HasPoisoning { get; set; }
}
