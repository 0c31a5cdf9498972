using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.Serialization;

namespace Lanronix.SivitCare.Ef.Entities;

/// <summary>
/// Klinik Karar Destek Sistemi Tanı Kuralları
/// </summary>
[DataContract, Table("KKD_TANI_KURAL")]
public class KkdTaniKural : RaldezaEntity, IRaldezaIntId
{
    /// <summary>
    /// Paket kodu
    /// </summary>
    [Column("PAKET_KODU", Order = 0), Display(Name = "")]
    [DataMember(Name = "paket_kodu")]
    public int? PaketKodu { get; set; }

    /// <summary>
    /// ICD-10 Kodu
    /// </summary>
    [Column("ICD10_KODU", Order = 0), Display(Name = "")]
    [DataMember(Name = "icd10_kodu")]
    public string Icd10Kodu { get; set; }

    #region IRaldezaIntId
    /// <summary>
    /// Entity Id
    /// </summary>
    [Column("ID", Order = 0), Display(Name = "")]
    [DataMember(Name = "id")]
    public int Id { get; set; }
    #endregion
}
