/*
 * Carries patient, cardiac and operation details into a cardiac-surgery risk calculation as plain
 * settable properties, with no logic of its own. Gender and Nyha are nullable, so "not given"
 * stays distinct from their first members. Urgency and WeightOfIntervention are not nullable, so
 * when unset they read as Elective and IsolatedCabg.
 */
using Lanronix.Clinical.Utils.Enums;

namespace Lanronix.Clinical.Utils.Dto;

public class EuroInputDto
{
    public int Age { get; set; }
    public Gender? Gender { get; set; }
    public bool HasExtracardiacArteriopathy { get; set; }
    public bool HasPoorMobility { get; set; }
    public bool HasPreviousCardiacSurgery { get; set; }
    public bool HasChronicLungDisease { get; set; }
    public bool HasActiveEndocarditis { get; set; }
    public bool HasCriticalPreoperativeState { get; set; }
    public bool HasDiabetesOnInsulin { get; set; }
    public double PlasmaCreatinine { get; set; }
    public double Weight { get; set; }
    public bool HasDialises { get; set; }
    public Nyha? Nyha { get; set; }
    public bool HasCcsClass4Angina { get; set; }
    public double Lvef { get; set; }
    public bool HasRecentMi { get; set; }
    public bool HasPulmonaryHypertension { get; set; }
    public double PaSystolic { get; set; }
    public Urgency Urgency { get; set; }
    public WeightOfIntervention WeightOfIntervention { get; set; }
    public bool HasSurgeryOnThoracicAorta { get; set; }
}
