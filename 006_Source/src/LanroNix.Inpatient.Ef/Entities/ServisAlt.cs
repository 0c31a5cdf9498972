/*
 * Entity row deriving from RaldezaEntity with a non-null int Id, string Servis and ServisAdi,
 * nullable ints such as ServisSira and YogunBakimTipi, string-typed StokIadeRezerveKurtar and
 * EhuOnayiVerebilir, and an optional IlacRaporKontrol enum value.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Inpatient.Ef.Entities.Enums;
using LanroNix.Model.Interfaces;
using System.ComponentModel.DataAnnotations;

namespace LanroNix.Inpatient.Ef.Entities;

public class ServisAlt : RaldezaEntity, IRaldezaIntId
{
    public int Id { get; set; }
    public int? Goster { get; set; }
    public int? SabitKurumId { get; set; }
    /// <summary>
    /// Servis is a string here, while ServisStokFis and TopluIstem declare Servis as int?.
    /// </summary>
    public string Servis { get; set; }
    public string ServisAdi { get; set; }
    public int? ServisSira { get; set; }
    public int? YogunBakimTipi { get; set; }
    public string StokIadeRezerveKurtar { get; set; }
    public string EhuOnayiVerebilir { get; set; }
    public IlacRaporKontrol? IlacRaporKontrol { get; set; }
}
