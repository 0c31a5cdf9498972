namespace Lanronix.Clinical.Utils.Enums;

/// <summary>
/// NonOperative is 0, the value a field of this type takes when left unset.
/// </summary>
public enum SurgeryType
{
    NonOperative, //Non-operatif
    Emergency,    //Acil
    Elective      //Planli
}
