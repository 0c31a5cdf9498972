/*
 * Records one report entry: a string TaniKodu, a required OturumKodu and a required RaporTarihi,
 * with Aktif, IlkTaniTarihi and Spirometri optional.
 */
using System;

using LanroNix.EntityFrameworkCore.Abstractions;

using Lanronix.SivitCare.Ef.Entities.Interface;

using LanroNix.Model.Interfaces;

namespace Lanronix.SivitCare.Ef.Entities;

public partial class HastaKronik : RaldezaEntity, IRaldezaIntId, ITransactionEntity
{
    /// <summary>
    /// TaniKodu is text here, while HsbPlan and HsbPlaniSabitleri hold a field of the same name as
    /// int?, so matching across them needs a conversion.
    /// </summary>
    public string TaniKodu { get; set; }

    public int OturumKodu { get; set; }

    public string RaporTesisKodu { get; set; }

    public DateTime RaporTarihi { get; set; }

    public string RaporNo { get; set; }

    public int? Aktif { get; set; }

    public DateTime? IlkTaniTarihi { get; set; }

    public int? Spirometri { get; set; }

    public int Id { get; set; }

    public DateTime TransactionDate { get; set; }

    public int TransactionByUser { get; set; }
}
