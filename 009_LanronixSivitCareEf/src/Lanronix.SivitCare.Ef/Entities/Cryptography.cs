/*
 * Plain entity without logic that holds one snapshot of patient details per pre-registration:
 * ward, first and last name, national id, gender, optional age, patient type, diagnosis name,
 * HastaUyumBarkod, the added date and a nullable Deleted marker.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;

namespace Lanronix.SivitCare.Ef.Entities;

/// <summary>Cihaz entegrasyonuna gönderilen hasta kimlik bilgileri.</summary>
public class Cryptography : RaldezaEntity, IRaldezaIntId
{
    public int OnkayitId { get; set; }
    public string ServisAdi { get; set; }
    public string HastaAdi { get; set; }
    public string HastaSoyadi { get; set; }
    public string TcKimlikNo { get; set; }
    public string Cinsiyet { get; set; }
    public int? Yas { get; set; }
    public string HastaTuru { get; set; }
    public string TaniAdi { get; set; }
    public string HastaUyumBarkod { get; set; }
    public DateTime EkleneTarih { get; set; }
    public int? Deleted { get; set; }
    public int Id { get; set; }
}
