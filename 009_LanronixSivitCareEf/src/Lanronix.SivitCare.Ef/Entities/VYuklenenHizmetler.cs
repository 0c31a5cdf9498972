/*
 * Describes one row of VYuklenenHizmetler, with patient, doctor, user, service code, price and
 * count columns. Two read-only properties classify the row. ServiceType splits on GrupKodu alone.
 * PatientServiceType asks a chain of specification objects from
 * Lanronix.SivitCare.Ef.Specification, in a fixed order. Both properties are worked out again on
 * every read from the row's current values.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;
using Lanronix.SivitCare.Ef.Entities.Enums;
using System;
using Lanronix.SivitCare.Ef.Specification;

namespace Lanronix.SivitCare.Ef.Entities;

public class VYuklenenHizmetler : RaldezaEntity, IRaldezaIntId
{
    public int? OnkayitId { get; set; }

    public int? TetkikKodu { get; set; }

    public int? KimlikId { get; set; }

    public int? DoktorId { get; set; }

    public PatientServiceStatus? TetkikDurumu { get; set; }

    public DateTime? IslemTarihi { get; set; }

    public int? Fiyat { get; set; }

    public float? DsPuan { get; set; }

    public string Kullanici { get; set; }

    public int? KullaniciId { get; set; }

    public string HizmetKodu { get; set; }

    public string HizmetAdi { get; set; }

    public int? Adet { get; set; }

    public string IslemYapanDr { get; set; }

    public string IstemYapanDr { get; set; }

    public string YatPol { get; set; }

    public int? ProtokolNo { get; set; }

    public int? GrupKodu { get; set; }

    public int? GelirKodu { get; set; }

    public int? RandevuBaglanti { get; set; }

    public decimal? IstemNo { get; set; }

    /// <summary>
    /// A GrupKodu below 10000 gives Service, and 10000 or more gives DrugConsumable. A null
    /// GrupKodu makes the lifted comparison false, so it also gives DrugConsumable. For example,
    /// 9999 gives Service, while 10000 and null both give DrugConsumable.
    /// </summary>
    public ServiceType ServiceType
        => GrupKodu < 10000
            ? ServiceType.Service
            : ServiceType.DrugConsumable;

    /// <summary>
    /// The first specification whose Is returns true decides the type, so the order matters: a row
    /// that would match both Pat and Lab is reported as Pat. New specification instances are built
    /// on each read, and Unknown is returned only when none of the nine match.
    /// </summary>
    public PatientServiceType PatientServiceType
        => new PatSpecification().Is(this)
            ? PatientServiceType.Pat
            : new BloodSpecification().Is(this)
                ? PatientServiceType.Blood
                : new BedSpecification().Is(this)
                    ? PatientServiceType.Bed
                    : new ServiceSpecification().Is(this)
                        ? PatientServiceType.Service
                        : new SurgicalSpecification().Is(this)
                            ? PatientServiceType.Surgical
                            : new LabSpecification().Is(this)
                                ? PatientServiceType.Lab
                                : new RadSpecification().Is(this)
                                    ? PatientServiceType.Rad
                                    : new DrugSpecification().Is(this)
                                        ? PatientServiceType.Drug
                                        : new ConsumableSpecification().Is(this)
                                            ? PatientServiceType.Consumable
                                            : PatientServiceType.Unknown;
    public int Id { get; set; }
    public VYuklenenHizmetler() { }
}
