/*
 * Entity pairing a VitalType, IzlemTur, with an ordering number, Siralama, and a nullable
 * SabitKurumId.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;
using Lanronix.SivitCare.Ef.Entities.Enums;
using Lanronix.SivitCare.Ef.Entities.Interface;

namespace Lanronix.SivitCare.Ef.Entities;

public class YbIzlemTanimSiralama : RaldezaEntity, IRaldezaIntId, ISabitKurumId
{
    /// <summary>
    /// IzlemTur is non-nullable, so EF Core treats its column as required by convention.
    /// </summary>
    public VitalType IzlemTur { get; set; }
    public int? Siralama { get; set; }
    public int Id { get; set; }
    public int? SabitKurumId { get; set; }
}
