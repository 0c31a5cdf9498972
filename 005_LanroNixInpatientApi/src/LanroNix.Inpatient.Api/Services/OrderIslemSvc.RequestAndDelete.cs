/*
 * Turns a prescription into pharmacy stock requests and deletes prescriptions through _context.
 * TalepOlusturAsync loads the prescription header and, if a program constant requires it, checks
 * that it is finalized. It then builds a request input and runs pre-checks. It collects the drugs
 * and groups them into one or more requests, creating one detail per drug. Linked
 * prescription-detail rows and open application rows are then stamped with the stock code.
 * SilAsync removes each detail through DeleteDetail before removing the header, and both methods
 * report their outcome in the Result of a StatusDto wrapper.
 */
using LanroNix.Inpatient.Api.Model.Dto;
using LanroNix.Inpatient.Api.Model.Dto.Entry;
using LanroNix.Inpatient.Api.Services.Base;
using LanroNix.Inpatient.Api.Services.Contracts;
using LanroNix.Inpatient.Ef;
using LanroNix.Inpatient.Ef.Entities;
using LanroNix.Inpatient.Ef.Entities.Enums;
using LanroNix.Model.Dto;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace LanroNix.Inpatient.Api.Services
{
    public partial class OrderIslemSvc : OrderBaseSvc, IOrderIslemSvc
    {
        public async Task<StatusDto<CreateStockRequestDto>> TalepOlusturAsync(CreateRequestEntry entry)
        {
            StatusDto<CreateStockRequestDto> status = new StatusDto<CreateStockRequestDto>();
            // Only the listed columns are read, and a null result means no prescription has this
            // id.
            var receteBlgResult = await _context.Recete.Where(p => p.Id == entry.OrderId)
            .Select(p => new { p.KayitTarihi, p.Id, p.YatPol, p.ServisId, p.ServisAltId, p.KesinlestirmeTarihi })
            .FirstOrDefaultAsync();

            if (receteBlgResult == null)
            {
                CreateStockRequestDto createRequestOutput = new CreateStockRequestDto();
                createRequestOutput.Success = false;
                createRequestOutput.Message = "Reçete Bilgisi Hatalı";
                status.Result = createRequestOutput;
                return status;
            }

            // The finalization check applies only when this program constant is on; otherwise
            // unfinalized prescriptions may be requested.
            if (_pConstantsSvc.GetProgConstBool("ORDER_KESINLESTIRME_YAPMADAN_ISTEM_YAPAMASIN"))
            {
                if (receteBlgResult.KesinlestirmeTarihi == null)
                {
                    CreateStockRequestDto createRequestOutput = new CreateStockRequestDto();
                    createRequestOutput.Success = false;
                    createRequestOutput.Message = "Order Kesinleşmemiş";
                    status.Result = createRequestOutput;
                    return status;
                }
            }
            // The window spans the whole registration day: a record at 14:30 gives 00:00:00 to
            // 23:59:59 of that day. A null service or sub-service id becomes 0.
            var createStockRequestInput = new OIstemOlusturGiris()
            {
                ReceteNo = entry.OrderId,
                StokKodu = entry.StockId,
                YatPol = receteBlgResult.YatPol,
                BaslangicTarihi = receteBlgResult.KayitTarihi.Value.Date,
                BitisTarihi = receteBlgResult.KayitTarihi.Value.Date.AddDays(1).AddSeconds(-1),
                ServisSira = receteBlgResult.ServisId ?? default(int),
                ServisAltSira = receteBlgResult.ServisAltId ?? default(int),
            };

            // Both arguments are passed by ref, so the check can write its failure into status or
            // adjust the input. On false, status is returned exactly as the check left it.
            if (!IstemYapmaOncesiKontrolTamam(ref status, ref createStockRequestInput))
            {
                return status;
            }

            var orderIstemIlacBilgiList = await IlaclarDatasetiniAyarla(createStockRequestInput);

            if (!orderIstemIlacBilgiList.Any())
            {
                CreateStockRequestDto createRequestOutput = new CreateStockRequestDto();
                createRequestOutput.Success = false;
                createRequestOutput.Message = "İstem Yapılacak Ürün Bulunamadı";
                status.Result = createRequestOutput;
                return status;
            }

            // These hold the grouping key of the previous drug and the request numbers created so
            // far.
            List<int> talepnoList = new List<int>();
            int talepNo = 0;
            int oncekiDepNo = 0;
            RecipeType receteTuru = RecipeType.Normal;
            string soguzZincirUrun = "";

            var depoBazliIstem = _pConstantsSvc.GetProgConstBool("DEPO_BAZLI_ORDER_ISTEM");
            var receteTuruneGoreAyriIstemOlustur = _pConstantsSvc.GetProgConstBool("RECETE_TURUNE_GORE_AYRI_ISTEM_OLUSTUR");
            var soguzZincirUrunlerineGoreAyriIstemOlustur = _pConstantsSvc.GetProgConstBool("SOGUK_ZINCIR_URUNLERINE_GORE_AYRI_ISTEM_OLUSTUR");

            foreach (var lOrderIstemIlac in orderIstemIlacBilgiList)
            {
                if (lOrderIstemIlac != null)
                {
                    // A new request starts for the first drug (oncekiDepNo is 0) or when an
                    // enabled grouping key differs from the previous drug's. With depot grouping
                    // on, depots 3,3,5 give two requests, but 3,5,3 give three, because only the
                    // previous item is compared. A drug with depot 0 leaves oncekiDepNo at 0, so
                    // the next drug starts a new request.
                    if (oncekiDepNo == 0 || (depoBazliIstem && oncekiDepNo != lOrderIstemIlac.DepoNo) ||
                        ((receteTuruneGoreAyriIstemOlustur && receteTuru != lOrderIstemIlac.ReceteTuru) ||
                        soguzZincirUrunlerineGoreAyriIstemOlustur && soguzZincirUrun != lOrderIstemIlac.SogukZincireTabi))
                    {
                        oncekiDepNo = lOrderIstemIlac.DepoNo;
                        receteTuru = lOrderIstemIlac.ReceteTuru;
                        soguzZincirUrun = lOrderIstemIlac.SogukZincireTabi;

                        // The new number is kept in the list for the result message and for the
                        // doctor and patient step at the end.
                        talepNo = IstemOlustur(createStockRequestInput.StokKodu, createStockRequestInput.AcilIstem);

                        talepnoList.Add(talepNo);
                    }

                    var ilacKodu = lOrderIstemIlac.IlacKodu;
                    // Each drug gets a detail under the current request. A returned id of zero is
                    // treated as failure, and that drug's rows are left unchanged.
                    decimal istemDetayId = IstemDetayOlustur(talepNo, ilacKodu, lOrderIstemIlac.DepoNo, createStockRequestInput.ServisSira,
                        createStockRequestInput.StokKodu, lOrderIstemIlac.Adet);

                    if (!(istemDetayId == decimal.Zero))
                    {
                        // The drug's prescription-detail rows are tied to the request number and
                        // stock code and marked as requested.
                        var receteAyrintilar = _context.ReceteAyrinti.Where(p => lOrderIstemIlac.ReceteAyrintilar.Contains(p.Id)).ToList();

                        foreach (var item in receteAyrintilar)
                        {
                            item.IstemNo = talepNo;
                            item.StokKodu = createStockRequestInput.StokKodu;
                            item.IstemYapildi = PharmacyRequestStatus.Yapildi;
                        }

                        _context.SaveChanges();

                        var orderHizmetIstemAyrintiIdList = lOrderIstemIlac.ReceteAyrintilar;
                        // Open application rows whose OrderHizmetId is one of those detail ids get
                        // the same stock code. Null ids and statuses are compared as 0.
                        var orderUygulamaAyrinti = _context.OrderUygulamaAyrinti.Where(p => orderHizmetIstemAyrintiIdList.Contains(p.OrderHizmetId ?? 0) && (p.Durumu ?? 0) == OrderStatus.OPEN).ToList();

                        foreach (var item in orderUygulamaAyrinti)
                        {
                            item.StokKodu = createStockRequestInput.StokKodu;
                        }

                        _context.SaveChanges();

                        // This result is overwritten on each successful drug and lists every
                        // request number so far. If no detail succeeds, status.Result stays unset.
                        CreateStockRequestDto createRequestOutput = new CreateStockRequestDto();
                        createRequestOutput.Success = true;
                        createRequestOutput.Message = "Aktif Tedavi İstemi Başarıyla Tamamlandı. İstem No(lar) :" + string.Join(",", talepnoList);
                        status.Result = createRequestOutput;
                    }
                }
            }

            // Runs once over every request created, including requests whose details all failed.
            if (talepnoList.Count > 0)
            {
                IsteminDoktorunuVeHastasiniSetEt(talepnoList);
            }
            return status;
        }

        public async Task<StatusDto<StatusDto>> SilAsync(int recipeId)
        {
            StatusDto<StatusDto> status = new StatusDto<StatusDto>();
            var receteNesnesi = await _context.Recete.FirstOrDefaultAsync(q => q.Id == recipeId);
            if (receteNesnesi != null)
            {
                var order = _context.ReceteAyrinti.Where(x => x.ReceteNo == receteNesnesi.Id).Select(x => new { x.Id }).ToList();

                foreach (var item in order)
                {
                    // DeleteDetail is waited on synchronously. The first failure is returned at
                    // once, the header is kept, and details already handled are not undone here.
                    StatusDto result = DeleteDetail(item.Id).Result.Result;
                    if (!result.IsSuccess)
                    {
                        status.Result = result;
                        return status;
                    }
                }

                // The header is removed only after every detail deletion has reported success.
                _context.Recete.Remove(receteNesnesi);

                _context.SaveChanges();

                status.Result = new StatusDto
                {
                    IsSuccess = true,
                    Msg = "Order Silindi."
                };
                return status;
            }

            // Reached only when no prescription has the given id.
            status.Result = new StatusDto
            {
                IsSuccess = false,
                Msg = "Silinecek Order Bulunamadı."
            };

            return status;
        }

    }
}
