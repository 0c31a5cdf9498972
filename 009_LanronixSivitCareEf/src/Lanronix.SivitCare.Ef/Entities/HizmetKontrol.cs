/*
 * Maps one row with its own RaldezaLastUpdate timestamp instead of deriving from RaldezaEntity.
 */
using LanroNix.Model.Interfaces;
using System;

namespace Lanronix.SivitCare.Ef.Entities;

public partial class HizmetKontrol : IRaldezaIntId
{
    public int Id { get; set; }

    public DateTime? BitisZamani { get; set; }

    /// <summary>
    /// HizmetKodu is an int here but a string in HizmetKalemi, so matching the two needs a
    /// conversion.
    /// </summary>
    public int HizmetKodu { get; set; }

    public string Aciklama { get; set; }

    public string AcilIsteyebilsin { get; set; }

    public DateTime RaldezaLastUpdate { get; set; }

}
