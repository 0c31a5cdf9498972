/*
 * Helpers for the order service that work through the shared `_context` data context. One copies
 * stock entry fields into a caller's record. Before copying, it pushes the sub-code of the linked
 * `StokTakip` row onto that entry and onto every row that refers to it. Another works out the next
 * board date for a pre-registration. A third finds or creates the group 43 definition row for an
 * operation type and returns its Id.
 */
using LanroNix.AspNetCore.Hbys.Services.Contracts;
using LanroNix.Inpatient.Api.Services.Base;
using LanroNix.Inpatient.Ef.Entities;
using LanroNix.Inpatient.Ef.Entities.Enums;
using LanroNix.Inpatient.Ef.Entities.Utils;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LanroNix.Inpatient.Api.Services.Base
{
    public abstract partial class OrderBaseSvc : Disposable
    {
        /// <summary>
        /// Changes the passed record in place and never saves it. Only the stored entry row and the
        /// rows pointing to it are written to the database.
        /// </summary>
        internal void GiriseGoreAlanlariDoldur(ref ServisStokGirisCikis aGirisCikis, decimal aGirisSiraNo)
        {
            // Projects only the columns that are copied later. A null `StokAltKodu` is read as 0.
            var lSql = _context.ServisStokGirisCikis
                            .Where(x => x.Id == aGirisSiraNo)
                            .Select(s => new
                            {
                                StokTakipSiraNo = s.StokTakipId,
                                s.SonKullanmaTarihi,
                                s.UrunCikisNo,
                                s.OrderAyrintiNo,
                                s.OrderAyrintiNoSabit,
                                s.OrderUygulamaNo,
                                StokAltKodu = s.StokAltKodu ?? 0,
                                s.QrBarkod,
                                s.QrSeriNo,
                                s.QrMiat,
                                s.QrPartiNo
                            })
                            .FirstOrDefault();

            if (lSql != null)
            {
                int lSablonStokAltKodu = 0;

                // A missing `StokTakip` row or a null sub-code leaves `lSablonStokAltKodu` at 0,
                // and the update block below is skipped.
                var lSqlSablonKayit = _context.StokTakip
                                      .Where(x => x.Id == lSql.StokTakipSiraNo)
                                      .Select(s => new
                                      {
                                          s.StokAltKodu,
                                      })
                                      .FirstOrDefault();

                if (lSqlSablonKayit != null)
                    lSablonStokAltKodu = lSqlSablonKayit.StokAltKodu ?? 0;

                // Example: the `StokTakip` sub-code is 7 and the entry's is 3. The entry and every
                // row whose `GirisDetayNo` equals its Id become 7, and `aGirisCikis` also gets 7.
                if (lSablonStokAltKodu > 0)
                {
                    var lGirisKayitlars = _context.ServisStokGirisCikis
                                    .Where(x => x.Id == aGirisSiraNo)
                                    .ToList();

                    foreach (var lGirisKayit in lGirisKayitlars)
                    {
                        lGirisKayit.StokAltKodu = lSablonStokAltKodu;
                    }

                    // Each `SaveChanges` call commits separately unless a surrounding transaction
                    // exists. If the second call fails, the entry row stays updated while the rows
                    // pointing to it do not.
                    _context.SaveChanges();

                    var lCikisKayitlars = _context.ServisStokGirisCikis
                                     .Where(x => x.GirisDetayNo == aGirisSiraNo) // Giris kaydının bağlı olduğu uygulamaNo'lu bütün satırlar
                                     .ToList();

                    foreach (var lCikisKayit in lCikisKayitlars)
                    {
                        lCikisKayit.StokAltKodu = lSablonStokAltKodu;
                    }

                    _context.SaveChanges();
                }

                aGirisCikis.StokTakipId = lSql.StokTakipSiraNo;
                aGirisCikis.SonKullanmaTarihi = lSql.SonKullanmaTarihi;
                aGirisCikis.UrunCikisNo = lSql.UrunCikisNo;
                aGirisCikis.OrderAyrintiNo = lSql.OrderAyrintiNo;
                aGirisCikis.OrderAyrintiNoSabit = lSql.OrderAyrintiNoSabit;
                aGirisCikis.OrderUygulamaNo = lSql.OrderUygulamaNo;
                // Falls back to the entry's own sub-code when there is no template sub-code, so 0
                // is copied when both are missing.
                aGirisCikis.StokAltKodu = lSablonStokAltKodu > 0 ? lSablonStokAltKodu : lSql.StokAltKodu;
                aGirisCikis.QrBarkod = lSql.QrBarkod;
                aGirisCikis.QrSeriNo = lSql.QrSeriNo;
                aGirisCikis.QrMiat = lSql.QrMiat;
                aGirisCikis.QrPartiNo = lSql.QrPartiNo;
            }
            else
            {
                // Thrown when no row has this Id, and `aGirisCikis` is left unchanged.
                throw new ArgumentNullException("Verilen GirisSiraNo veri tabanında bulunamadı.");
            }
        }
        /// <summary>
        /// Returns the day after the latest board date for this pre-registration, but never a day
        /// before today. Example: if today is the 10th and the latest date is the 12th, the result
        /// is the 13th. If the latest is the 5th, the 6th is earlier, so today is returned. With no
        /// rows it also returns today.
        /// </summary>
        internal DateTime GetYeniTabelaTarihi(decimal aOnkayitSiraNo)
        {
            DateTime yeniTabelaTarih = DateTime.Today;

            List<Tabela> tabelalar = _context.Tabela.Where(x => x.OnkayitId == aOnkayitSiraNo).ToList();
            if (tabelalar.Any())
            {
                DateTime sonTabelaTarih = tabelalar.Max(m => m.Tarih.Value).AddDays(1);

                if (!(sonTabelaTarih < yeniTabelaTarih))
                    yeniTabelaTarih = sonTabelaTarih;
            }

            return yeniTabelaTarih;
        }
        /// <summary>
        /// Keys the lookup on the enum's integer value as text, so a value of 2 searches for `Kod`
        /// "2". The row is created on first use, so later calls return the same Id.
        /// </summary>
        internal int ServisUygulamaId(TabelaIslemTuru tur)
        {
            string kod = ((int)tur).ToString();

            var mevcutTanim = _context.Tanimlamalar.Where(x => x.Grup == 43 && x.Kod == kod)
                .Select(s => new
                {
                    s.Id
                }).FirstOrDefault();

            if (mevcutTanim != null)
                return mevcutTanim.Id;


            // The new row takes the enum's description as its text and the current user's
            // institution.
            LanroNix.Inpatient.Ef.Entities.Tanimlamalar yeniTanim = new LanroNix.Inpatient.Ef.Entities.Tanimlamalar()
            {
                Grup = 43,
                Kod = kod,
                Aciklama = RalletraEnum<TabelaIslemTuru>.GetEnumDescription(tur),
                SabitKurumId = _currentUser.InstutionId,
            };

            _context.Tanimlamalar.Add(yeniTanim);
            _context.SaveChanges();

            // The Id is read after `SaveChanges`, so a database-generated key is already filled
            // in.
            return yeniTanim.Id;
        }
        internal async void KonsulteEkle(int onkayitId, int orderUygulamaId, string urunAdi)
        {
        }

        private class BirlikteUygulanacak
        {
            public int EskiReceteIdAyrintiId { get; set; }
            public int YeniReceteIdAyrintiId { get; set; }
            public List<int> BirlikteUygulanacakList { get; set; }

            public BirlikteUygulanacak()
            {
            }
        }
    }
}
