/*
 * Members are numbered 0 to 7; Ehu shares EhuOnay's value 2, and FollowUp is 7.
 */
namespace Lanronix.SivitCare.Ef.Entities.Enums;

public enum ConsultationType
{
    Secilmemis,
    Poliklinik,
    EhuOnay,
    YerindeGoruldu,
    DisariyaSevk,
    DisaridanGelenSevk,
    AkilciLaboratuvar,
    Ehu = EhuOnay,
    FollowUp = AkilciLaboratuvar + 1
}
