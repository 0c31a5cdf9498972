/*
 * Murray inputs; Cxr values equal the count of affected quadrants, 0 to 4, and the other inputs
 * are plain doubles.
 */
using Lanronix.Clinical.Utils.Enums;

namespace Lanronix.Clinical.Utils.Dto;

public class MurrayInputDto
{
    public Cxr Cxr { get; set; }
    public double PaO2 { get; set; }
    public double Fio2 { get; set; }
    public double Peep { get; set; }
    public double TidalVolume { get; set; }
    public double Pip { get; set; }
}
