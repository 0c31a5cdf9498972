/*
 * Kinds of stock movement with no explicit numbers, so each value is its position from 0;
 * inserting or reordering members shifts every value after it.
 */
namespace LanroNix.Inpatient.Ef.Entities.Enums;

public enum StokHareketTurleri
{
    Cikis,
    REZERVE,
    ITHALZIYAN,
    IlacIadeAlim,
    IstemliOrderOnayi,
    ReceteStoktanCikisi,
    SarfMalzemeIstem,
    StokOnayindanCikisi,
    Vezne,
    ServisStogu_To_BirimStok_ToCommonStok,
    ServisStogu_To_BirimStok_ToSpecificUserStok,
    ServisStogu_To_Buyu,
    ServisStogu_To_Eczane,
    ServisStogu_To_ImhaCikis,
    ServisStogu_To_KucukIlacOdasi
}
