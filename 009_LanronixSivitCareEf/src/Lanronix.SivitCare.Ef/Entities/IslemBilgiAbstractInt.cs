/*
 * Adds an int KODU column to the inherited IslemBilgiAbstract columns, without naming a table.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Lanronix.SivitCare.Ef.Entities;

public class IslemBilgiAbstractInt : IslemBilgiAbstract
{
    [Column("KODU"), Display(Name = "")]
    public int Kodu { get; set; }
}
