/*
 * Creates a consultation request asking for approval of a product on an order, addressed to the
 * first available approving branch and doctor. It reads the patient's pre-registration record,
 * picks a branch and then a doctor from it, builds one KonsulteBilgi row and saves it through the
 * shared _context. If the pre-registration id does not match a record, nothing is written.
 */
using LanroNix.Inpatient.Ef;
using LanroNix.Inpatient.Ef.Entities;
using LanroNix.Model.Interfaces;
using LanroNix.Utils.Extensions;
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations;

namespace LanroNix.Inpatient.Api.Services.Base
{
    public abstract partial class OrderBaseSvc : LanroNix.Inpatient.Ef.Entities.Utils.Disposable
    {
        public async Task InjectDetailsForOrderWithKonsulteAsync(int onkayitId, int urunId, int orderUygulamaId, string urunAdi)
        {
            // Only the identity, the ordering doctor and the department are needed from the
            // record, so just those three columns are projected.
            var onk = await _context.Onkayit
                .Where(w => w.Id == onkayitId)
                .Select(s => new { s.KimlikId, s.Doktor, s.PolSer })
                .FirstOrDefaultAsync();

            if (onk != null)
            {
                // Takes the first active branch flagged "T" that is not blocked for the patient's
                // department; 0 means none was found.
                var konsulteBransId = (await _context.Servis
                    .Where(s => (s.KonsulteYapilsin ?? "F") == "T" && s.Goster == null &&
                        !_context.KonsulteEngelliBranslar.Any(x => x.ServisId == onk.PolSer && x.EngelliServisId == s.Id))
                    .Select(s => new { s.Id })
                    .FirstOrDefaultAsync())?.Id ?? 0;

                // Stays 0 when there is no branch or no matching doctor, and the request is still
                // saved with that value.
                var konsulteEdilenDr = 0;

                if (konsulteBransId > 0)
                {
                    // A doctor qualifies by main branch or by an extra working-service row, must
                    // not be the ordering doctor, and needs the approval flag on either their own
                    // record or their branch.
                    var doktorCikti = await (from db in _context.DoktorBilgileri
                                             join sa in _context.ServisAlt on db.Bransi equals sa.ServisSira
                                             where db.Id != onk.Doktor &&
                                                 (db.Bransi == konsulteBransId ||
                                                 _context.CalistigiServis.Any(x => x.DoktorId == db.Id && x.GorevServis == konsulteBransId)) &&
                                                 ((db.EhuOnayiVerebilir ?? "F") == "T" || (sa.EhuOnayiVerebilir ?? "F") == "T")
                                             select new { db.Id })
                        .FirstOrDefaultAsync();

                    if (doktorCikti != null)
                    {
                        konsulteEdilenDr = doktorCikti.Id;
                    }
                }

                KonsulteBilgi konsulte = new()
                {
                    CagirmaTarihi = DateTime.Today,
                    KimlikNo = onk?.KimlikId,
                    IstenenOnkayitId = onkayitId,
                    IsteyenOnkayitId = onkayitId,
                    KonsulteTuru = 2,
                    ServisKodu = konsulteBransId,
                    KonsulteEdilenDr = konsulteEdilenDr,
                    IstemSebebi = $"Hastamıza {urunAdi} için onay istenmektedir.",
                    KonsulteEdenDoktor = onk?.Doktor,
                    KonsulteEdenBrans = onk?.Doktor > 0 ? onk?.PolSer : null,
                    OrderUygulamaId = orderUygulamaId,
                    IslemYapan = _currentUser.UserId,
                    IslemTarihi = DateTime.Now,
                    OturumKodu = _currentUser.Sid
                };

                _context.KonsulteBilgi.Add(konsulte);
                // SaveChanges also writes any other changes pending on the shared context.
                _context.SaveChanges();
            }
        }
    }
}
