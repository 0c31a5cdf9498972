/*
 * Holds one code entry with a string Kod separate from the int Id, plus group codes and optional
 * filters.
 */
using LanroNix.EntityFrameworkCore.Abstractions;

using LanroNix.Model.Interfaces;

namespace Lanronix.SivitCare.Ef.Entities;

public partial class Icd10 : RaldezaEntity, IRaldezaIntId
{
    /// <summary>
    /// GrupKodu and UstGrupKodu are strings here, as in HizmetKalemi.
    /// </summary>
    public string GrupKodu { get; set; }

    public string UstGrupKodu { get; set; }

    public string Aciklama { get; set; }

    public int? Cinsiyet { get; set; }

    public int? Brans { get; set; }

    public int? Goster { get; set; }

    public int? Baglanti { get; set; }

    public string Kod { get; set; }

    public int Id { get; set; }
}
