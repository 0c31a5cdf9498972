namespace LanroNix.Inpatient.Api.Model.Dto;

/// <summary>
/// Input for creating a stock request from a prescription (ReceteNo) over a start and end date.
/// </summary>
public class OIstemOlusturGiris
{
    /// <summary>
    /// Defaults: requests are split per user and are not urgent. Both lists start empty rather than
    /// null, so callers can add to them directly.
    /// </summary>
    public OIstemOlusturGiris()
    {
        KullaniciyaGoreIstem = true;
        LuzumuHalindeler = new List<InCaseOfNeed>();
        BirlestirilecekOrderlar = new List<decimal>();
        AcilIstem = false;
    }

    /// <summary>
    /// Kullaniciya göre istekleri ayır/ayırma
    /// </summary>
    public bool KullaniciyaGoreIstem { get; set; }
    
    /// <summary>
    /// Yatan/Polikilnik
    /// </summary>
    public string YatPol { get; set; }
    
    /// <summary>
    /// Recete siparis no
    /// </summary>
    public int ReceteNo { get; set; }
    
    /// <summary>
    /// Istek yapilacak depo kodu
    /// </summary>
    public int StokKodu { get; set; }

    /// <summary>
    /// Istek tarihi
    /// </summary>
    public DateTime BaslangicTarihi { get; set; }
    
    /// <summary> 
    /// Istegin bitis tarihi
    /// </summary>
    public DateTime BitisTarihi { get; set; }
    
    /// <summary>
    /// Acil istek ise
    /// </summary>
    public bool AcilIstem { get; set; }

    /// <summary>
    /// Servis sira
    /// </summary>
    public int ServisSira { get; set; }

    /// <summary>
    /// Servis Alt Sira
    /// </summary>
    public int ServisAltSira { get; set; }

    /// <summary>
    /// Lüzumu Halinde kontrolünden gelen değerler
    /// </summary>
    public List<InCaseOfNeed> LuzumuHalindeler { get; set; }
    
    /// <summary>
    /// Birleştirilecek Orderlar 1. sorgudan geliyor.
    /// </summary>
    public List<decimal> BirlestirilecekOrderlar { get; set; }

    public DateTime OrderTarihi { get; set; }

    public int YatanHastaNo { get; set; }

    public bool IsKaburduKontroluYapilsin { get; set; }

    public bool IsKabulduKontroluYapilsin { get; set; }

    public int ServisSiraNo { get; set; }
}
