/*
 * Binds the inherited IslemBilgiAbstractInt columns to the ISLEM_BILGILERI table without adding
 * any members.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Lanronix.SivitCare.Ef.Entities;

[Table("ISLEM_BILGILERI")]
public class IslemBilgileri : IslemBilgiAbstractInt
{
}
