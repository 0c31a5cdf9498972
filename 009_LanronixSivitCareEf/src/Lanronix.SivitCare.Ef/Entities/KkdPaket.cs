using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.Serialization;

namespace Lanronix.SivitCare.Ef.Entities;

/// <summary>
/// Klinik Karar Destek Sistemi Paketleri
/// </summary>
[DataContract, Table("KKD_PAKET")]
public class KkdPaket : RaldezaEntity, IRaldezaIntId
{
    /// <summary>
    /// Paket Adı
    /// </summary>
    [Column("ADI", Order = 0), Display(Name = "")]
    [DataMember(Name = "adi")]
    public string Adi { get; set; }

    /// <summary>
    /// Gösteri türü
    /// </summary>
    [Column("GOSTER", Order = 0), Display(Name = "")]
    [DataMember(Name = "goster")]
    public int? Goster { get; set; }

    #region IRaldezaIntId
    /// <summary>
    /// Entity Id
    /// </summary>
    [Column("ID", Order = 0), Display(Name = "")]
    [DataMember(Name = "id")]
    public int Id { get; set; }
    #endregion
}
