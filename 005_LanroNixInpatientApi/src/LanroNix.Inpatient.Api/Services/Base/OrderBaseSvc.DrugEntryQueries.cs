/*
 * Answers three questions about a drug in a dose-check input: on how many days it was prescribed,
 * what the product is called, and whether prescription lines of given order types exist. The day
 * count and the order-type check join prescriptions to their detail lines by prescription id and
 * filter on the input's YatPol, ProtokolNo and UrunSiraNo.
 */
using System.Linq;
using LanroNix.Inpatient.Api.Model.Dto.Entry;
using LanroNix.Inpatient.Ef.Entities.Enums;

namespace LanroNix.Inpatient.Api.Services.Base
{
    public abstract partial class OrderBaseSvc : Ef.Entities.Utils.Disposable
    {
        private float GirisIlacGunSayisi(GirisIlacDozKontrolleri giris)
        {
            // Only the registration timestamps are fetched; the day grouping happens in memory
            // afterwards.
            var lGirisIlaclar = _context.Recete
                .Join(_context.ReceteAyrinti, r => r.Id, ra => ra.ReceteNo, (r, ra) => new { r, ra })
               .Where(ra =>
                   ra.r.YatPol == giris.YatPol &&
                   ra.r.ProtokolNo == giris.ProtokolNo &&
                   ra.ra.IlacKodu == giris.UrunSiraNo
               )
               .Select(s => new { s.r.KayitTarihi })
               .ToList();

            // Times are dropped before Distinct, so entries at 08:00 and 20:00 on one day plus one
            // the next day count as 2.
            return lGirisIlaclar
                .Select(s => s.KayitTarihi.Value.Date)
                .Distinct()
                .Count();
        }

        private string UrunAdiGetir(GirisIlacDozKontrolleri giris, ref string _urunAdi)
        {
            // A non-null cached name skips the query; otherwise the name comes from the first
            // matching product, or null if none.
            string urunAdi = _urunAdi ?? _context.EczUrunKayit
                .Where(x => x.Id == giris.UrunSiraNo)
                .Select(s => s.UrunAdi)
                .FirstOrDefault();

            // Writing back through ref lets later calls with the same variable reuse the name
            // without querying again.
            _urunAdi = urunAdi;
            return _urunAdi;
        }

        private bool ReceteAyrintiVarMi(GirisIlacDozKontrolleri giris, params OrderType[] orderTuru)
        {
            // A line with no order type is compared as enum value 0, so it matches only when 0 is
            // among the requested types.
            return _context.ReceteAyrinti
                .Where(x => orderTuru.Contains(x.OrderTuru ?? 0))
                .Join(_context.Recete, ra => ra.ReceteNo, r => r.Id, (ra, r) => new { ra, r })
                .Where(ra =>
                    ra.ra.IlacKodu == giris.UrunSiraNo &&
                    ra.r.YatPol == giris.YatPol &&
                    ra.r.ProtokolNo == giris.ProtokolNo
                )
                .Select(s => new { s.r.Id, s.r.KayitTarihi })
                .Any();
        }
    }
}
