/*
 * Checks whether a drug issued from stock needs a prescription report, and whether the patient has
 * a valid report tracking record for it. IlacRaporTakipKontrol resolves the stock line to its
 * product barcode and income code. For drug-group items whose Onkayit institution qualifies, it
 * reads the service sub-unit's report-check mode and asks RaporTakipNumarasiGirilmeli. That method
 * maps the barcode to an ingredient code through Atc and queries IlacRaporTakip via
 * RaporTakipBilgisiMevcut. The outcome goes into the response DTO as an error or a warning.
 */
#region

using System;
using System.Linq;
using LanroNix.Inpatient.Api.Model.Dto.Base;
using LanroNix.Inpatient.Ef;
using LanroNix.Inpatient.Ef.Entities.Enums;
using LanroNix.Inpatient.Ef.Entities.Utils;
using Microsoft.EntityFrameworkCore;

#endregion

namespace LanroNix.Inpatient.Api.Services.Base;

public abstract partial class OrderBaseSvc : Disposable
{
    /// <summary>
    /// A record counts only if its ingredient matches either code column, its last validity date is
    /// on or after the given date, and its tracking number is positive.
    /// </summary>
    private bool RaporTakipBilgisiMevcut(decimal kimlikNo, string etkenMaddeKodu, DateTime IslemeTarihi)
    {
        return _context.IlacRaporTakip.Any(x => x.KimlikNo == kimlikNo &&
                                                (x.EtkenMaddeKodu == etkenMaddeKodu ||
                                                 x.EtkenMadde == etkenMaddeKodu) &&
                                                x.SonGecerklilikTarihi >= IslemeTarihi &&
                                                x.RaporTakipNo > 0);
    }

    internal bool RaporTakipNumarasiGirilmeli(decimal kimlikNo, string barkodNo, DateTime islemeTarihi,
        string etkenMaddeKodu)
    {
        // ToUpper throws on null, so callers must pass a string.
        etkenMaddeKodu = etkenMaddeKodu.ToUpper();
        if (RaporNumarasiZorunlu(barkodNo))
        {
            // The Atc ingredient code for the barcode takes precedence; the passed code is used
            // only when no Atc row or code is found.
            var etkinMaddeKodu = _context.Atc.Where(x => x.BarkodNo == barkodNo).Select(x => x.EtkinMaddeKodu)
                .FirstOrDefault() ?? etkenMaddeKodu;
            return RaporTakipBilgisiMevcut(kimlikNo, etkinMaddeKodu, islemeTarihi) ||
                   RaporTakipBilgisiMevcut(kimlikNo, etkinMaddeKodu, islemeTarihi);
        }

        // True means no report number is needed; false arises only when one is required and no
        // valid record exists.
        return true;
    }

    private bool IlacRaporTakipKontrol(
        ref OrderBaseResponseDto cevap, decimal onkayitSiraNo, decimal stokTakipSirano)
    {
        // cevap is replaced up front, so every return carries a fresh response.
        cevap = new OrderBaseResponseDto();
        var stokHareketi = _context.StokTakip.Join(_context.EczUrunKayit, st => st.IlacKodu, u => u.Id,
                (st, u) => new { st, u })
            .Where(x => x.st.Id == stokTakipSirano)
            .Select(x => new { x.u.BarkodNo, x.u.GelirKodu }).FirstOrDefault();

        if (stokHareketi == null)
        {
            SetHata(ref cevap, "Yetersiz Stok.");
            return false;
        }

        // A null income code is treated as 0 for the group membership test.
        if (InpatientUtil.GelirKodlariIlacGrubu.Contains(stokHareketi.GelirKodu ?? 0))
        {
            var onk = _context.Onkayit.FirstOrDefault(x => x.Id == onkayitSiraNo);

            if (onk == null)
            {
                SetHata(ref cevap, string.Format("{0} onkayit id bulunamadı", onkayitSiraNo));
                return false;
            }

            var efaturaGrubu = onk.Kurum.EfaturaGrubu;
            var isUcretliKurum = onk.Kurum.IsUcretliKurum();
            var barkodNo = stokHareketi.BarkodNo;
            if (!string.IsNullOrWhiteSpace(barkodNo) && efaturaGrubu != EFaturaGrubu.Tanimsiz && !isUcretliKurum)
            {
                try
                {
                    var ilacRaporKontrol =
                        _context.ServisAlt.Where(x => x.Id == onk.PolSerAlt).Select(x => new { x.IlacRaporKontrol })
                            .FirstOrDefault()?.IlacRaporKontrol ?? default;
                    if (new[] { IlacRaporKontrol.Raporlu, IlacRaporKontrol.GonderV2 }.Contains(ilacRaporKontrol))
                    {
                        var raporNumarasiGirilmeli =
                            RaporTakipNumarasiGirilmeli((decimal)onk.KimlikId, barkodNo, DateTime.Now, "");
                        if (!raporNumarasiGirilmeli)
                        {
                            const string raporUyarisi =
                                "Medula geri ödemesi için rapor gerektiren bir ilaç girdiniz." +
                                "Medula sisteminde kayıtlı bir rapor bilgisi bulunamadı." +
                                "Lütfen rapor düzenlemeyi unutmayınız<br>";
                            // GonderV2 blocks the order with an error; Raporlu only adds a warning
                            // and still returns true.
                            if (ilacRaporKontrol == IlacRaporKontrol.GonderV2)
                            {
                                SetHata(ref cevap, raporUyarisi);
                                return false;
                            }

                            SetUyari(ref cevap, raporUyarisi);
                        }
                    }
                }
                catch (Exception)
                {
                    // Any exception during the check produces a warning, yet the method still
                    // returns false.
                    SetUyari(ref cevap, "DİKKAT !!! Rapor gerektiren bir ilaç kontrolünde hata: Bilgi İşleme Bildiriniz.");
                    return false;
                }
            }
        }

        return true;
    }
}
