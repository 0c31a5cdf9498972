namespace LanroNix.Inpatient.Ef.Entities.Enums;

// TOPLU_ISTEM.DURUM, TOPLU_ISTEM_AYRINTI.DURUMU, RECETE_AYRINTI.ISTEM_YAPILDI. Eczanenin işlem yapmadığı durumlar
// Wait'e kadar, eczanenin işlem yaptığı durumlar Wait'ten sonra (OrderRequestCancel: Durum > Wait).
public enum PharmacyRequestStatus
{
    None,
    NotProcessed,
    KAYIT_YAPILMADI,
    No,
    New,
    Acik,
    TamAcik,
    Request,
    Requested,
    KAYIT_YAPILDI,
    Wait,
    Exists,
    Recorded,
    Received,
    Yapildi,
    SiparisEdildi,
    SiparisVerildi,
    UsePending,
    NotApplicable,
    LackOfDrug,
    NotThereInStock,
    OutOfStock,
    Red,
    Cancelled,
    PharmacyCancel,
    Deleted
}
