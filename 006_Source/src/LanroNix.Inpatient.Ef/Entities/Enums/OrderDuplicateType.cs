/*
 * Order duplicate kinds, numbered 0 to 3 starting from Nothing.
 */
namespace LanroNix.Inpatient.Ef.Entities.Enums;

public enum OrderDuplicateType
{
    Nothing,
    Tarih,
    Tedavi,
    DoctorOrderDuplicate
}
