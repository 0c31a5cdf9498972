/*
 * Four kinds of loaded service, numbered 0 to 3 by declaration order.
 */
namespace LanroNix.Inpatient.Ef.Entities.Enums;

public enum YuklenenHizmetTuru
{
    Recete,
    HizmetKalemi,
    Ek_Malzeme,
    OrderDanGetirilenSarfMalzeme
}
