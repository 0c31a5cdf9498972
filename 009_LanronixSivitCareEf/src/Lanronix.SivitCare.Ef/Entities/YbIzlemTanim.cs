/*
 * Entity that YbIzlemGecmis rows reference through IzlemTanim. It holds a name, unit, ordering,
 * enum-typed kind, code and display type, plus a nullable SabitKurumId exposed through
 * ISabitKurumId.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;
using Lanronix.SivitCare.Ef.Entities.Enums;
using Lanronix.SivitCare.Ef.Entities.Interface;

namespace Lanronix.SivitCare.Ef.Entities;

public class YbIzlemTanim : RaldezaEntity, IRaldezaIntId, ISabitKurumId
{
    public string Adi { get; set; }
    /// <summary>
    /// Aktif is a nullable int rather than a bool, so callers compare it against numbers.
    /// </summary>
    public int? Aktif { get; set; }
    public VitalType? Tip { get; set; }
    public string Birim { get; set; }
    public int? Siralama { get; set; }
    public string Overview { get; set; }
    public VitalDefType? Kod { get; set; }
    public string LoincCode { get; set; }
    public ShowType? GosterimTipi { get; set; }
    public string CarsafForm { get; set; }
    public int Id { get; set; }
    public int? SabitKurumId { get; set; }
}
