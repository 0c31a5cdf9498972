/*
 * Describes one room or bed row with nullable int codes, room and bed identifiers kept as strings,
 * capacity counts and flag values, and with OdaDurum typed as the RoomStatus enum.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;
using Lanronix.SivitCare.Ef.Entities.Enums;

namespace Lanronix.SivitCare.Ef.Entities;

public class OdaBilgisi:RaldezaEntity,IRaldezaIntId
{
    public int? Bina { get; set; }
    public int? Kat { get; set; }
    public int? Konum { get; set; }
    public int? Servis { get; set; }
    public int? YatakSinifi { get; set; }
    public string? Odano { get; set; }
    public string? YatakNo { get; set; }
    public int? OdaTel { get; set; }
    /// <summary>
    /// OdaDurum is nullable, so a row can exist with no status; an unset value is null rather than
    /// the enum's default member.
    /// </summary>
    public RoomStatus? OdaDurum { get; set; }
    public int? Goster { get; set; }
    public decimal? Turu { get; set; }
    public string? HavaliYatak { get; set; }
    public int? Basamak { get; set; }
    public int? SabitKurumId { get; set; }
    public int? Izolasyon { get; set; }
    public int? YatakKadro { get; set; }
    public int? YatakFiili { get; set; }
    public string? Yatakkodu { get; set; }
    public string? OdaAdi { get; set; }
    public int? Covid { get; set; }
    
    public int Id { get; set; }
}
