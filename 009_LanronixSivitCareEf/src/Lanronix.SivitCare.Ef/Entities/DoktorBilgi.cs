/*
 * Entity with many columns per record, keyed by int Id. Unlike DigerBilgiler, its strings carry no
 * ? annotation, so whether EF Core treats them as required depends on the project's nullable
 * setting. Numeric and date columns are nullable except Durum and Id.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;

namespace Lanronix.SivitCare.Ef.Entities;

public class DoktorBilgi : RaldezaEntity, IRaldezaIntId
{
    public string Adsoyad { get; set; }
    public string Unvan { get; set; }
    public int? Bransi { get; set; }
    public string Servisi { get; set; }
    public string Poliklinik { get; set; }
    public string SaglikKurlunda { get; set; }
    public int? Goster { get; set; }
    public int? GelenHasta { get; set; }
    public string AmeliyatGorevli { get; set; }
    public string PolGorevli { get; set; }
    public string DsPuanHesapla { get; set; }
    public string SenetYapabilir { get; set; }
    public string BugunGorevli { get; set; }
    public string DipNo { get; set; }
    public string KurulBaskani { get; set; }
    public string DoktorUnvani { get; set; }
    public string SicilNo { get; set; }
    public string PaneldeGoster { get; set; }
    public string NobetciBsh { get; set; }
    public string Bashekim { get; set; }
    public int? DefterNo { get; set; }
    public string KurumHekimi { get; set; }
    /// <summary>
    /// Imza is a byte array, which EF Core maps to a binary column; the whole value is loaded
    /// whenever the row is queried.
    /// </summary>
    public byte[] Imza { get; set; }
    public string LabCalis { get; set; }
    public string ImzaGoster { get; set; }
    /// <summary>
    /// DiplomaNo is an int? while DipNo above is a string; they are separate columns and nothing
    /// here keeps them in step.
    /// </summary>
    public int? DiplomaNo { get; set; }
    public string Tckimlikno { get; set; }
    public string LabUnvani { get; set; }
    public string LabUnvan { get; set; }
    public string DoktorTescilNo { get; set; }
    public string PostaAdresi { get; set; }
    /// <summary>
    /// AhbysSaglikKurumu and AdetMuayeneErtele are nullable ints, so null and 0 remain distinct
    /// values for callers.
    /// </summary>
    public int? AhbysSaglikKurumu { get; set; }
    public int? AdetMuayeneErtele { get; set; }
    public DateTime? SabahMesai { get; set; }
    public DateTime? SabahMesaib { get; set; }
    public DateTime? OgledensonraMesai { get; set; }
    public DateTime? OgledensonraMesaib { get; set; }
    public DateTime? MuayeneSuresi { get; set; }
    public string Top10Kullan { get; set; }
    public string Dializtescilno { get; set; }
    public int? Drsiralama { get; set; }
    public string Ameliyatedilebilir { get; set; }
    public string Konsulteedilebilir { get; set; }
    public string KurumDisiSevkYapabilir { get; set; }
    public int? SabitKurumId { get; set; }
    /// <summary>
    /// Durum is the only non-key int here that can't be null; a new instance starts at 0.
    /// </summary>
    public int Durum { get; set; }
    public string Gsm { get; set; }
    public int? PersonelId { get; set; }
    public int Id { get; set; }
    public string EhuOnayiVerebilir { get; set; }
    public string EhuOnayiVerebilirMesaiDisi { get; set; }
}
