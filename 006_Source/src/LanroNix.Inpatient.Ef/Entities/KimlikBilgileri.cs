/*
 * Entity row with an int Id and the fields Sex, BirthDate, PatientName, Surname and CitizenId.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;

namespace LanroNix.Inpatient.Ef.Entities;

public class KimlikBilgileri : RaldezaEntity, IRaldezaIntId
{
    public int Id { get; set; }

    /// <summary>
    /// Sex is a string, whereas EczUrunKayit holds Cinsiyet as an int?.
    /// </summary>
    public string Sex { get; set; }

    /// <summary>
    /// BirthDate is the only nullable value-type field here.
    /// </summary>
    public DateTime? BirthDate { get; set; }

    public string PatientName { get; set; }

    public string Surname { get; set; }

    public string CitizenId { get; set; }
}
