/*
 * Entity for one RALDEZA_DB_CULTURE row, holding a culture's locale settings such as date formats,
 * sort, first day of week and direction; RaldezaDbCultureMap sets the columns and lengths.
 */
using LanroNix.Model.Interfaces;

namespace LanroNix.AspNetCore.Hbys.Ef.Entities;

/// <summary>
/// Tablo:            RALDEZA_DB_CULTURE
/// </summary>
public class RaldezaDbCulture : RaldezaEntity, IRaldezaIntId
{
    public string Adi { get; set; }
    public string Culture { get; set; }
    public int? Aktif { get; set; }
    public string Territory { get; set; }
    public string Language { get; set; }
    public string DateLanguage { get; set; }
    public string DateFormat { get; set; }
    public string TimestampFormat { get; set; }
    public string Sort { get; set; }
    public string SortDatePattern { get; set; }
    public string LongDatePattern { get; set; }
    public string DateSepatator { get; set; }
    public int? FirstDayOfWeek { get; set; }
    public string Direction { get; set; }
    /// <summary>
    /// Key stored in SIRA_NO, tied by the map to the SEQ_RALDEZA_DB_CULTURE sequence.
    /// </summary>
    public int Id { get; set; }
}
