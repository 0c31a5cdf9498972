/*
 * Links a string TaniKodu to a DiagnosisApproveForm in FormKodu with an int Zorunluluk. Unlike the
 * other classes shown, it declares no Id and derives only from RaldezaEntity.
 */
using LanroNix.EntityFrameworkCore.Abstractions;

using Lanronix.SivitCare.Ef.Entities.Enums;

using LanroNix.Model.Interfaces;

namespace Lanronix.SivitCare.Ef.Entities;
public partial class Icd10ZorunluForm : RaldezaEntity
{
    public string TaniKodu { get; set; }
    public DiagnosisApproveForm FormKodu { get; set; }
    public int Zorunluluk { get; set; }
}
