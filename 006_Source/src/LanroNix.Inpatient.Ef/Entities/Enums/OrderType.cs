/*
 * Order line kinds, numbered from 0 in declaration order. ProductSvc leaves Treatment, Procedure,
 * ProcedureBill and Hizmet lines out of incompatibility checks.
 */
namespace LanroNix.Inpatient.Ef.Entities.Enums;

public enum OrderType
{
    Drug,
    Order,
    Device,
    Material,
    Treatment,
    Procedure,
    ProcedureBill,
    Hizmet,
    Ilac,
    IlacGenerik,
    IlacYerli,
    Solution,
    Tibbi,
    Oneri,
    DefaultOrder,
    UrenTakip,
    T,
    YemekDisindanGetirilen,
    YemekYakiniTarafindanGetirilen
}
