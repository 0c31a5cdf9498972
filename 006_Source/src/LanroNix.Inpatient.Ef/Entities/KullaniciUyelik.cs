/*
 * Entity row with a required int GrupKodu and an optional BitisZamani; when BitisZamani is null,
 * no end value is set.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;

namespace LanroNix.Inpatient.Ef.Entities;

public class KullaniciUyelik : RaldezaEntity, IRaldezaIntId
{
    public int Id { get; set; }

    public DateTime? BitisZamani { get; set; }

    public int GrupKodu { get; set; }
}
