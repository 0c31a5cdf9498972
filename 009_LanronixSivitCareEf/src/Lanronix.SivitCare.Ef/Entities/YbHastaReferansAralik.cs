/*
 * Holds one reference rule for an OnkayitId: a RuleType, an optional vital or score type, optional
 * Min and Max bounds, an optional operator and priority, and user, session, delete and version
 * fields.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;
using Lanronix.SivitCare.Ef.Entities.Enums;
using System;

namespace Lanronix.SivitCare.Ef.Entities;

public class YbHastaReferansAralik : RaldezaEntity, IRaldezaIntId
{
    public int Id { get; set; }

    public RuleType KuralTipi { get; set; }

    public VitalDefType? IzlemTanimId { get; set; }

    public ScoreType? SkorTuru { get; set; }

    /// <summary>
    /// Min and Max are independent double? values. Either may be null, and this class does not
    /// check that Min is at most Max.
    /// </summary>
    public double? Min { get; set; }

    public double? Max { get; set; }

    public PatientReferenceOperator? Operator { get; set; }

    public int? IslemYapan { get; set; }

    public DateTime? IslemTarihi { get; set; }

    public int? OturumKodu { get; set; }

    /// <summary>
    /// Silindi and SilinmeTarihi are plain fields, and this class does not filter rows by them.
    /// </summary>
    public int? Silindi { get; set; }

    public DateTime? SilinmeTarihi { get; set; }

    public int OnkayitId { get; set; }

    public PriorityType? OncelikTuru { get; set; }

    public int? RaldezaVersiyon { get; set; }
    public YbHastaReferansAralik() { }
}
