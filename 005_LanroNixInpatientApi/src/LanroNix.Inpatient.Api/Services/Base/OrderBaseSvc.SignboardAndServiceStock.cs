/*
 * Handles edits to a ward signboard and to ward stock records, using the shared _context and
 * _currentUser. Drug orders, procedure entries and service requests each follow the same pattern.
 * A request Id of 0 adds a new row under the signboard. Otherwise the row matching both Id and
 * signboard is updated in place, and SaveChanges commits the change. The file also builds the
 * procedure type list and applies a doctor-only edit check. It inserts stock slips and stock
 * movement rows; a movement with a positive entry detail number is rewritten as an exit before it
 * is saved.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LanroNix.Inpatient.Api.Model.Dto;
using LanroNix.Inpatient.Api.Model.Dto.Entry;
using LanroNix.Inpatient.Api.Model.Dto.Response.Base;
using LanroNix.Inpatient.Ef;
using LanroNix.Inpatient.Ef.Entities;
using LanroNix.Inpatient.Ef.Entities.Enums;
using LanroNix.Inpatient.Ef.Entities.Utils;
using LanroNix.AspNetCore.Hbys.Services.Contracts;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;

namespace LanroNix.Inpatient.Api.Services.Base
{
    public abstract partial class OrderBaseSvc : Disposable
    {
        internal InpatientBaseResponse SetTabelaOrder(int signageId, SignageDrugsRequest request)
        {
            // A zero ProductCode is rejected before any database query is made.
            if (request.ProductCode == 0) return new InpatientBaseResponse { Success = false, Message = "Ürün kodu bulunamadı ProductCode :" + request.ProductCode };

            // Only Atc rows whose Goster is null are accepted. The name and barcode are projected
            // here: the barcode is stored on new orders, and the name appears in the
            // update-failure message.
            var productCode = _context.Atc.Where(x => x.Id == request.ProductCode && x.Goster == null).Select(s => new { s.Adi, s.BarkodNo }).FirstOrDefault();
            if (productCode == null) return new InpatientBaseResponse { Success = false, Message = "Ürün kodu bulunamadı ProductCode :" + request.ProductCode };

            // An Id of 0 means create; any other value is treated as the key of an existing order.
            if (request.Id == 0)
            {
                var tabelaOrder = new TabelaOrder
                {
                    AcTok = request.HungrySatiatedId,
                    Aciklama = request.Explanation,
                    BarkodNo = productCode.BarkodNo,
                    IslemTarihi = DateTime.Now,
                    IslemYapan = _currentUser.UserId,
                    KullanimSekli = request.WayOfUseId,
                    OrderTuru = OrderType.Order,
                    UrunKodu = request.ProductCode,
                    UstId = signageId,
                    V1 = request.Dose1,
                    V2 = request.Dose2
                };

                _context.TabelaOrder.Add(tabelaOrder);
            }
            else
            {
                // Matching on UstId as well as Id means an Id that belongs to another signboard is
                // not found, so the call returns the failure response instead of editing that row.
                var tabelaOrder = _context.TabelaOrder.FirstOrDefault(x => x.Id == request.Id && x.UstId == signageId);
                if (tabelaOrder != null)
                {
                    // Updates leave UrunKodu and BarkodNo unchanged, so the ProductCode sent with
                    // an update is only validated and used for the message.
                    tabelaOrder.V1 = request.Dose1;
                    tabelaOrder.V2 = request.Dose2;
                    tabelaOrder.AcTok = request.HungrySatiatedId;
                    tabelaOrder.KullanimSekli = request.WayOfUseId;
                    tabelaOrder.Aciklama = request.Explanation;
                    tabelaOrder.IslemTarihi = DateTime.Now;
                    tabelaOrder.IslemYapan = _currentUser.UserId;
                }
                else
                    return new InpatientBaseResponse { Success = false, Message = productCode.Adi + " ;ürününü güncellemek için kayıt bulunamadı" };
            }
            // A single SaveChanges persists either the added row or the tracked modifications.
            _context.SaveChanges();
            return new InpatientBaseResponse { Success = true, Message = "İşlem Başarılı" };
        }

        internal List<TransactionsListDto> ServisUygulamaIslemListesi()
        {
            // Enum.GetValues lists alias names that share a value separately, so Distinct
            // collapses them into one entry per underlying value. Each DTO sets only Id.
            return Enum.GetValues(typeof(TabelaIslemTuru)).Cast<TabelaIslemTuru>().Distinct().Select(s =>
            new TransactionsListDto
            {
                Id = s,
            }).ToList();
        }


        /// <summary>
        /// SetTabelaIslemler reads ThereIsOption and OptionMulti from this DTO even though it sets
        /// only Id.
        /// </summary>
        internal TransactionsListDto ServisUygulamaIslem(TabelaIslemTuru type)
        {
            return new TransactionsListDto { Id = type };
        }

        internal InpatientBaseResponse SetTabelaIslemler(int signageId, SignageTransactionsRequest request)
        {

            var tabelaIslem = ServisUygulamaIslem(request.TypeOfTransaction);
            // If a type has options but allows only one, a request with two or more options fails
            // before anything is written.
            if (tabelaIslem.ThereIsOption && !tabelaIslem.OptionMulti)
                if (request.Options.Count > 1) return new InpatientBaseResponse { Success = false, Message = RalletraEnum<TabelaIslemTuru>.GetEnumDescription(request.TypeOfTransaction) + " ;işlemi için birden fazla seçim yapılamaz." };

            TabelaIslemler? tabelaIslemler;
            if (request.Id == 0)
            {
                // Options are stored as their sum: options 1 and 4 give Deger 5, and an empty list
                // stores null.
                tabelaIslemler = new TabelaIslemler
                {
                    UstId = signageId,
                    IslemTuru = request.TypeOfTransaction,
                    Deger = request.Options.Any() ? request.Options.Sum(s => s) : null,
                    Aciklama = request.Explanation,
                    IslemYapan = _currentUser.UserId,
                    IslemTarihi = DateTime.Now,
                };


                _context.TabelaIslemler.Add(tabelaIslemler);
            }
            else
            {
                // On update, IslemTuru is left as stored; the request's type is only used for
                // validation and messages.
                tabelaIslemler = _context.TabelaIslemler.FirstOrDefault(x => x.Id == request.Id && x.UstId == signageId);
                if (tabelaIslemler != null)
                {
                    tabelaIslemler.Deger = request.Options.Any() ? request.Options.Sum(s => s) : null;
                    tabelaIslemler.Aciklama = request.Explanation;
                    tabelaIslemler.IslemTarihi = DateTime.Now;
                    tabelaIslemler.IslemYapan = _currentUser.UserId;
                }
                else
                    return new InpatientBaseResponse { Success = false, Message = RalletraEnum<TabelaIslemTuru>.GetEnumDescription(request.TypeOfTransaction) + " ;işlemini güncellemek için kayıt bulunamadı" };
            }


            // Reached only after an add or a successful lookup, because a missing row returns
            // early without saving.
            _context.SaveChanges();
            return new InpatientBaseResponse { Success = true, Message = "İşlem Başarılı" };
        }

        /// <summary>
        /// Service requests follow the same create-or-update flow. New rows are always created with
        /// Tur set to Talep, and updates change only the count, explanation and audit fields.
        /// </summary>
        internal InpatientBaseResponse SetTabelaHizmetler(int signageId, SignageServicesRequest request)
        {
            if (request.ServiceId == 0) return new InpatientBaseResponse { Success = false, Message = "Hizmet kodu bulunamadı ServiceId :" + request.ServiceId };

            // The projected TetkikIsmi is used only in the update-failure message.
            var service = _context.HizmetKalemi.Where(x => x.Id == request.ServiceId).Select(s => new { s.TetkikIsmi }).FirstOrDefault();
            if (service == null) return new InpatientBaseResponse { Success = false, Message = "Hizmet kodu bulunamadı ServiceId :" + request.ServiceId };


            if (request.Id == 0)
            {
                var tabelaHizmetler = new TabelaHizmetler
                {
                    UstId = signageId,
                    Adet = request.Piece,
                    HizmetId = request.ServiceId,
                    Tur = TabelaHizmetlerTuru.Talep,
                    Aciklama = request.Explanation,
                    IslemYapan = _currentUser.UserId,
                    IslemTarihi = DateTime.Now,
                };

                _context.TabelaHizmetler.Add(tabelaHizmetler);
            }
            else
            {
                // The lookup is again scoped to the signboard, so a foreign Id yields the failure
                // response.
                var tabelaHizmetler = _context.TabelaHizmetler.FirstOrDefault(x => x.Id == request.Id && x.UstId == signageId);
                if (tabelaHizmetler != null)
                {
                    tabelaHizmetler.Adet = request.Piece;
                    tabelaHizmetler.Aciklama = request.Explanation;
                    tabelaHizmetler.IslemTarihi = DateTime.Now;
                    tabelaHizmetler.IslemYapan = _currentUser.UserId;
                }
                else
                    return new InpatientBaseResponse { Success = false, Message = service.TetkikIsmi + " ;hizmetini güncellemek için kayıt bulunamadı" };
            }
            _context.SaveChanges();
            return new InpatientBaseResponse { Success = true, Message = "İşlem Başarılı" };
        }




        /// <summary>
        /// A doctor sequence number of zero or less marks a non-doctor, who gets a failed response
        /// of the caller's chosen response type.
        /// </summary>
        internal TResponse TabelaGetDegisiklikYapabilir<TResponse>() where TResponse : InpatientBaseResponse, new()
        {
            if (GetKullaniciDoktorSiraNo(_currentUser.UserId) <= 0)
            {
                return new TResponse { Success = false, Message = "Sadece doktor kullanıcıları değişiklik yapabilir.", };
            }
            return new TResponse { Success = true };

        }


        /// <summary>
        /// Copies the listed fields into a fresh entity instead of adding the passed instance. It
        /// returns the generated Id, or 0 when any exception is caught and logged.
        /// </summary>
        internal int InsertServisStokFis(ServisStokFis fis)
        {
            try
            {

                ServisStokFis yeniStokFisi = new ServisStokFis();


                yeniStokFisi.Aciklama = fis.Aciklama;
                yeniStokFisi.GirisCikis = fis.GirisCikis;
                yeniStokFisi.IslemTuru = fis.IslemTuru;
                yeniStokFisi.IslemYapan = fis.IslemYapan;
                yeniStokFisi.Servis = fis.Servis;
                yeniStokFisi.StokKodu = fis.StokKodu;
                yeniStokFisi.Tarih = fis.Tarih;
                yeniStokFisi.ImhaTuru = fis.ImhaTuru;
                yeniStokFisi.TuketenPersonelTc = fis.TuketenPersonelTc;

                _context.ServisStokFis.Add(yeniStokFisi);
                _context.SaveChanges();

                // Id is read after SaveChanges, which is when EF Core fills in the
                // database-generated key.
                return yeniStokFisi.Id;
            }
            catch (Exception ex)
            {
                _logger.LogError("InsertServisStokFis", ex);
                return 0;
            }
        }


        internal InpatientBaseResponse InsertServisStokGirisCikis(ServisStokGirisCikis ssgcDto)
        {
            // Aktif is set to 1 regardless of the incoming value.
            ServisStokGirisCikis yeniGirisCikis = new ServisStokGirisCikis
            {
                StokTakipId = ssgcDto.StokTakipId,
                IslemTarihi = ssgcDto.IslemTarihi,
                DevirGirisCikis = ssgcDto.DevirGirisCikis,
                SonKullanmaTarihi = ssgcDto.SonKullanmaTarihi,
                Miktar = ssgcDto.Miktar,
                UrunCikisNo = ssgcDto.UrunCikisNo,
                IslemYapan = ssgcDto.IslemYapan,
                OrderAyrintiNo = ssgcDto.OrderAyrintiNo,
                HareketTuru = ssgcDto.HareketTuru,
                OrderUygulamaNo = ssgcDto.OrderUygulamaNo,
                YuklenenId = ssgcDto.YuklenenId,
                GirisDetayNo = ssgcDto.GirisDetayNo,
                NakilAyrintiNo = ssgcDto.NakilAyrintiNo,
                OrderAyrintiNoSabit = ssgcDto.OrderAyrintiNoSabit,
                FisNo = ssgcDto.FisNo,
                StokAltKodu = ssgcDto.StokAltKodu,
                Aktif = 1,
            };

            // A positive entry detail number routes the row through the exit helper. That helper
            // overwrites IslemTarihi with now, IslemYapan with the current user and
            // DevirGirisCikis with "C".
            if (ssgcDto.GirisDetayNo > 0)
            {
                // GetValueOrDefault turns a null quantity or movement type into 0 or the enum's
                // default.
                ServisStokGirisCikis_YeniKayit_Cikis(ref yeniGirisCikis, ssgcDto.Miktar.GetValueOrDefault(), ssgcDto.HareketTuru.GetValueOrDefault(), ssgcDto.GirisDetayNo.GetValueOrDefault());
            }

            _context.ServisStokGirisCikis.Add(yeniGirisCikis);
            _context.SaveChanges();

            return new InpatientBaseResponse { Success = true, Message = "İşlem Başarılı" };
        }

        /// <summary>
        /// Takes the row by ref and overwrites its date, direction, quantity, user, movement type
        /// and active flag, then records the entry number.
        /// </summary>
        internal void ServisStokGirisCikis_YeniKayit_Cikis(ref ServisStokGirisCikis aGirisCikis, float miktar, StokHareketTurleri hareketturu, int girissirano)
        {

            aGirisCikis.IslemTarihi = DateTime.Now;
            aGirisCikis.DevirGirisCikis = "C";
            aGirisCikis.Miktar = miktar;
            aGirisCikis.IslemYapan = _currentUser.UserId;
            aGirisCikis.HareketTuru = hareketturu;
            aGirisCikis.Aktif = 1;

            aGirisCikis.GirisDetayNo = girissirano;
            // From InsertServisStokGirisCikis this is always true, since that caller checks for a
            // positive number first; other callers passing 0 skip the entry-based fill.
            if (girissirano > 0)
            {
                GiriseGoreAlanlariDoldur(ref aGirisCikis, girissirano);
            }
        }



    }

}
