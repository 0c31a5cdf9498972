/*
 * Stores one record for a required ProtokolNo. It carries the Deleted and DeleteDate pair beside
 * IDeletedEntity and the user and time beside ITransactionEntity.
 */
using System;

using LanroNix.EntityFrameworkCore.Abstractions;

using Lanronix.SivitCare.Ef.Entities.Interface;

using LanroNix.Model.Interfaces;

namespace Lanronix.SivitCare.Ef.Entities;

public partial class IcIsolation : RaldezaEntity, IRaldezaIntId, IDeletedEntity, ITransactionEntity
{
    public int IzalasyonIhtiyac { get; set; }

    /// <summary>
    /// IzalasyonSekli is a long, wider than int, so code that copies it into an int can overflow.
    /// </summary>
    public long? IzalasyonSekli { get; set; }

    public string IzalasyonAciklama { get; set; }

    public string YatPol { get; set; }

    public int ProtokolNo { get; set; }

    /// <summary>
    /// OturumId is a decimal?, while sibling classes keep an int OturumKodu.
    /// </summary>
    public decimal? OturumId { get; set; }

    public int? Deleted { get; set; }

    public DateTime? DeleteDate { get; set; }

    public int Id { get; set; }
    public DateTime TransactionDate { get; set; }
    public int TransactionByUser { get; set; }

}
