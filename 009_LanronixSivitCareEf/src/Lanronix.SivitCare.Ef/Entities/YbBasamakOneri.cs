/*
 * Holds one YbBasamakOneri record under an int Id, linked by OnkayitId, YatPol and ProtokolNo. It
 * carries an int OnerilenBasamak and non-nullable user, session and time fields that default to 0
 * or DateTime.MinValue.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;
using System;

namespace Lanronix.SivitCare.Ef.Entities;

public class YbBasamakOneri : RaldezaEntity, IRaldezaIntId
{
    public int OnkayitId { get; set; }

    public string YatPol { get; set; }

    public int ProtokolNo { get; set; }

    public int OnerilenBasamak { get; set; }

    public DateTime IslemTarihi { get; set; }

    public int IslemYapan { get; set; }

    public int OturumKodu { get; set; }
    public int Id { get; set; }
    public YbBasamakOneri() { }
}
