/*
 * Element type of KullaniciYetkiDto.DosyaAcma. Nothing here keeps value 3 in step with the
 * separate bool IsYetkiliPolikliniklereDosyaAcabilsin.
 */
namespace LanroNix.Hbys.UserAuth.Enums;

public enum YeniDosyaKaydiAcmaYetki
{ 
    TahutluDosyayaKayitAcma=0,
  GssOlmadanKayitAcabilsin=1,
  KontrolDosyasiYerineYeniDosyaAcabilsin=2,
  YetkiliPolikliniklereDosyaAcabilsin=3,
  RezerveEdilenSiralaraKayitAcabilsin=4,
  PolikliniktenKayitAcabilsin=5
}
