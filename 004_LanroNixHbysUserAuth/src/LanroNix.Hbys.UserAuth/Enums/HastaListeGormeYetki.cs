/*
 * Only values 0 and 1 feed the derived flags in KullaniciYetkiTanimDto.
 */
namespace LanroNix.Hbys.UserAuth.Enums;

public enum HastaListeGormeYetki
{
    ServisleriAyniAndaGorme=0,
    PoliklinikleriAyniAndaGorme=1,
    AltServisleriAyniAndaGorme=2,
    AltPoliklinikleriAyniAndaGorme=3
}
