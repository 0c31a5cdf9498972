namespace LanroNix.Inpatient.Ef.Entities.Enums;

// RECETE_AYRINTI / ORDER_UYGULAMA_AYRINTI.DURUMU. Uygulanmamış durumlar Order'dan küçük, işlem görmüş durumlar
// büyük olmalı (OrderBaseSvc.ReceteIslemGormus: Durumu > Order).
public enum OrderStatus
{
    Acik,
    OPEN,
    New,
    beklemede,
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
