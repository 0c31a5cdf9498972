/*
 * Holds an image as raw bytes next to a TcKimlikNo string; no image format is recorded here.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;

namespace Lanronix.SivitCare.Ef.Entities;

public class PersonelResimleri:RaldezaEntity,IRaldezaIntId
{
    public string? TcKimlikNo { get; set; }
    public byte[]? Resim { get; set; }
    public int Id { get; set; }
}
