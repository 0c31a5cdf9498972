/*
 * Element type of KullaniciYetkiDto.SonucGorme, with explicit values 0 to 2.
 */
namespace LanroNix.Hbys.UserAuth.Enums;

public enum SonucGormeYetki
{
    LabSonucGorebilsin = 0,
    RontSonucGorebilsin = 1,
    PacsGoruntuIceleyebilsin = 2
}
