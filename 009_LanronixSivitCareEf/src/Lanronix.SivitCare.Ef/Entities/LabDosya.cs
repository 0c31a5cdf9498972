/*
 * The class carries no Table or Column attributes, so its table and column names come from EF
 * Core's naming conventions or from Fluent configuration, not from this class.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;

namespace Lanronix.SivitCare.Ef.Entities;

/// <summary>
/// Lab dosyası onceki Adı: AKTIVITE_DOSYA
/// </summary>
public class LabDosya : RaldezaEntity, IRaldezaIntId
{
    public int? OnkayitId { get; set; }
    
    public int? KimlikNo { get; set; }
    
    public string SonucOnayli { get; set; }
    
    public string LabRont { get; set; }

    #region IRaldezaIntId
    public int Id { get; set; }
    #endregion
}
