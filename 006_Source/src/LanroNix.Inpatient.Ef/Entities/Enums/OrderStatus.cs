namespace LanroNix.Inpatient.Ef.Entities.Enums;

// RECETE_AYRINTI / ORDER_UYGULAMA_AYRINTI.DURUMU. Uygulanmamış durumlar Order'dan küçük, işlem görmüş durumlar
// büyük olmalı (OrderBaseSvc.ReceteIslemGormus: Durumu > Order). New, OPEN'ın eşidir: AddDose satırı OPEN yazar,
// SetOrderState (RequestAction) New'e bakar; sonrakiler numaralarını korur (OI_DISARDAN_ILAC_LISTESI: DURUMU < 10).
public enum OrderStatus
{
    Acik,
    OPEN,
    New = OPEN,
    beklemede = 3,
    WaitingApplication,
    Planned,
    DoctorEntered,
    AssignedProtocol,
    ONAY_ISTENDI,
    YuklemeBekliyor,
    Order,
    Applied,
    Tamamlandi,
    NotApplied,
    AwaitingResult,
    Yuklendi,
    HastaTedaviyiKabulEtti,
    TedaviReddedildi,
    Iptal,
    SILINDI,
    RecetedenIptalEdildi,
    NURSE_REJECT,
    PHARMACY_CONFIRM_CANCEL,
    OUT_OF_DATE,
    Imha,
    OnaylanmadiYazili,
    EhuOnayAlmadi,
    GecikmeTesliOnaylandi,
    GeriIadeEFaturaGonderildi,
    GeriIadeFProvizeGonderildi
}
