/*
 * Entity for one PROGRAM_SABITLERI row: a named parameter value with its description, scoped by
 * SabitKurumId.
 */
namespace LanroNix.AspNetCore.Hbys.Ef.Entities;

public class ProgramSabiti : RaldezaEntity
{
    public int SabitKurumId { get; set; }
    public string ParametreAdi { get; set; }
    public string ParametreDeger { get; set; }
    public string ParametreAciklama { get; set; }
    public int? GrupKodu { get; set; }   
    public int? Aktif { get; set; }
}
