/*
 * Entity for a note row carrying free-text sections, an enum-typed Turu and a group of nullable
 * int columns, keyed by int Id and stamped through three transaction interfaces.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;
using Lanronix.SivitCare.Ef.Entities.Interface;
using Lanronix.SivitCare.Ef.Entities.Enums;

namespace Lanronix.SivitCare.Ef.Entities;

public class DoctorNote : RaldezaEntity, IRaldezaIntId, ITransactionEntity, IUserTransactionEntity, IDateTransactionEntity
{
    public int? KayitEden { get; set; }
    public int? OnkayitId { get; set; }
    public string? HastaNotu { get; set; }
    /// <summary>
    /// Turu is a nullable DoctorNoteType; by default EF Core stores an enum as its underlying
    /// integer unless a value converter is configured.
    /// </summary>
    public DoctorNoteType? Turu { get; set; }
    public int? OturumKodu { get; set; }
    public string? Uygulandi { get; set; }
    public long? NotSecimi { get; set; }
    public int? EnfekteDurum { get; set; }
    public string? Evaluation { get; set; }
    public string? MedicalProblems { get; set; }
    public string? Subjective { get; set; }
    public string? Objective { get; set; }
    public string? Assessment { get; set; }
    public string? Intervention { get; set; }
    public int? Vip { get; set; }
    public int? Hemodializ { get; set; }
    public int? Ekmo { get; set; }
    public int? Sirs { get; set; }
    public int? Sepsis { get; set; }
    public int? CiddiSeptik { get; set; }
    public int? Septik { get; set; }
    public int? Ards { get; set; }
    public int Id { get; set; }
    /// <summary>
    /// TransactionDate and TransactionByUser are non-nullable, so if left unset they save as
    /// DateTime.MinValue and 0.
    /// </summary>
    public DateTime TransactionDate { get; set; }
    public int TransactionByUser { get; set; }
}
