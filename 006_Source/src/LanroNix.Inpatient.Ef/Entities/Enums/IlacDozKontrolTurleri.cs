/*
 * Drug dose check kinds, numbered 0 to 3 in declaration order.
 */
namespace LanroNix.Inpatient.Ef.Entities.Enums;

public enum IlacDozKontrolTurleri
{
    YuklemeDozu,
    IdameDozu,
    KullanimSuresi,
    YasaGoreDoz
}
