/*
 * Entity row storing HastaFoto as a raw byte array under an int Id; the array may be null.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;

namespace LanroNix.Inpatient.Ef.Entities;

public class KimlikOzel : RaldezaEntity, IRaldezaIntId
{
    public int Id { get; set; }

    public byte[] HastaFoto { get; set; }
}
