/*
 * Stores one text-heavy plan record with an optional OturumKodu and OnkayitId. It also holds lock
 * details, a template title and the user and time beside ITransactionEntity.
 */
using System;

using LanroNix.EntityFrameworkCore.Abstractions;

using Lanronix.SivitCare.Ef.Entities.Interface;

using LanroNix.Model.Interfaces;

namespace Lanronix.SivitCare.Ef.Entities;

public partial class HsbPlan : RaldezaEntity, IRaldezaIntId, ITransactionEntity
{
    public int? OturumKodu { get; set; }

    public int? OnkayitId { get; set; }

    public string Hemsirelikproblemleri { get; set; }

    public string Hedefbeklenensonuc { get; set; }

    public string HemsireFaliyet { get; set; }

    public string Degerlendirme { get; set; }

    /// <summary>
    /// TaniKodu is an int? here, matching HsbPlaniSabitleri, while HastaKronik and Icd10ZorunluForm
    /// keep a field of that name as a string.
    /// </summary>
    public int? TaniKodu { get; set; }

    /// <summary>
    /// KilitleyenKullanici and KilitTarihi are set independently, and the class itself does not
    /// block edits when they hold values.
    /// </summary>
    public int? KilitleyenKullanici { get; set; }

    public string TaniOlcutleri { get; set; }

    public DateTime? DegerlendirmeTarihi { get; set; }

    public DateTime? KilitTarihi { get; set; }

    public string SablonBasligi { get; set; }

    public int? SabitKurumId { get; set; }

    public string Tanim { get; set; }

    public int Id { get; set; }
    public DateTime TransactionDate { get; set; }
    public int TransactionByUser { get; set; }
}
