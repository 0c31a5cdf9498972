/*
 * Holds one YbBasamakOneriSoru record under an int Id. Kodu is typed as the CareLevelRuleType
 * enum. Aciklama holds the description, and Siralama may be null.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;
using Lanronix.SivitCare.Ef.Entities.Enums;

namespace Lanronix.SivitCare.Ef.Entities;

public class YbBasamakOneriSoru : RaldezaEntity, IRaldezaIntId
{
    public CareLevelRuleType Kodu { get; set; }

    public string Aciklama { get; set; }

    public int? Siralama { get; set; }
    public int Id { get; set; }
    public YbBasamakOneriSoru() { }
}
