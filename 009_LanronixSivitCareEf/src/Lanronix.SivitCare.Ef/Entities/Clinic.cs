/*
 * Plain entity without logic: code and name text, a nullable decimal amount, nullable BaglantiTuru
 * and Goster values, and an int Id.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;

namespace Lanronix.SivitCare.Ef.Entities;

/// <summary>Klinik hizmet tanımı (bağlantı türüne göre hizmet listesi).</summary>
public class Clinic : RaldezaEntity, IRaldezaIntId
{
    public string Kodu { get; set; }
    public string Adi { get; set; }
    public decimal? Tutar { get; set; }
    public int? BaglantiTuru { get; set; }
    public int? Goster { get; set; }
    public int Id { get; set; }
}
