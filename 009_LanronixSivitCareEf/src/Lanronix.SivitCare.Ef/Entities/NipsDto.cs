/*
 * Carries six integer ratings, a total Skor and five optional note strings into
 * NipsYenidoganAgriSkalasi.MapFromDto and UpdateFromDto. Any int a caller leaves unset reads 0,
 * and Aglama has no note field.
 */
namespace Lanronix.SivitCare.Ef.Entities;

public class NipsDto
{
    public int YuzIfadesi { get; set; }
    public int Bacaklar { get; set; }
    public int Kollar { get; set; }
    public int SolunumSekli { get; set; }
    public int UyaniklikHali { get; set; }
    public int Aglama { get; set; }
    public int Skor { get; set; }
    public string? YuzIfadesiYorum { get; set; }
    public string? BacaklarYorum { get; set; }
    public string? KollarYorum { get; set; }
    public string? SolunumSekliYorum { get; set; }
    public string? UyaniklikHaliYorum { get; set; }
}
