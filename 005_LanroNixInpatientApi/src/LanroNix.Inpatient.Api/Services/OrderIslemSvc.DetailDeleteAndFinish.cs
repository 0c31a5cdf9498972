/*
 * Deletes a prescription detail row along with its direct child rows and their dependent records
 * in one database transaction, and sets a prescription detail's finished flag. RecipeDetailDelete
 * gathers the ids of rows whose parent is the given id, appends that id, then runs the lookup and
 * deletion checks on each before removing its linked records and saving.
 * PrescriptionDetailUpdateFinish loads one detail row and stores its finished flag as "T" or "F".
 * Outcomes are reported through the Result of a StatusDto wrapper.
 */
using LanroNix.Inpatient.Api.Model.Dto;
using LanroNix.Inpatient.Api.Model.Dto.Base;
using LanroNix.Inpatient.Api.Services.Base;
using LanroNix.Inpatient.Api.Services.Contracts;
using LanroNix.Inpatient.Ef.Entities;
using LanroNix.Model.Dto;
using Microsoft.EntityFrameworkCore;

namespace LanroNix.Inpatient.Api.Services
{
    public partial class OrderIslemSvc : OrderBaseSvc, IOrderIslemSvc
    {
        public async Task<StatusDto<StatusDto>> RecipeDetailDelete(int recipeDetailId) 
        {
           
            var functionName = nameof(RecipeDetailDelete);
            StatusDto<StatusDto> respond = new StatusDto<StatusDto>();

            try
            {
                // Every early return below leaves this block without Commit, so disposing the
                // transaction rolls back rows already saved for ids handled earlier in the loop.
                using var transaction = _context.Database.BeginTransaction();
                var ayrintiList = new List<int>();
               // Only direct children are gathered, one level deep; grandchildren are not added.
               var receteProcedureData = await _context.ReceteAyrinti.Where(x => x.UstReceteAyrintiNo == recipeDetailId ).Select(s => new { s.Id }).ToListAsync();

                foreach (var item in receteProcedureData)
                {
                    ayrintiList.Add(item.Id);
                }

                // The parent id goes last so its children are removed first, e.g. children 11 and
                // 12 of id 10 are processed in the order 11, 12, 10.
                ayrintiList.Add(recipeDetailId);

                foreach (var item in ayrintiList)
                {
                    // The parameter is reused as the current id so the rest of the loop body works
                    // on each row in turn.
                    recipeDetailId = item;

                    var orderUygulamaData = await _context.OrderUygulamaAyrinti.Where(q => q.OrderHizmetId == recipeDetailId).ToListAsync();

                    var receteData = _context.ReceteAyrinti.FirstOrDefault(q => q.Id == recipeDetailId);
                    if(receteData == null)
                    {

                        respond.Result = new StatusDto
                        {
                            IsSuccess = false,
                            Msg = "Reçete Ayrıntı Bulunamadı",
                        };

                        return respond;

                    }

                    //Silme Kontrolleri yapılıyor.

                    var checkData = OrderAyrintiSilmeKontrol(recipeDetailId);

                    // On failure the error and warning texts are joined with a space into one
                    // message.
                    if(!checkData.Success)
                    {
                        respond.Result = new StatusDto
                        {
                            IsSuccess = checkData.Success,
                            Msg = checkData.ErrorMsg+" "+ checkData.WarningMessage
                        };

                        return respond;
                    }

                    // A row that has already been processed blocks deletion of the whole set, not
                    // only of that row.
                    if(ReceteIslemGormus(recipeDetailId))
                    {
                        respond.Result = new StatusDto
                        {
                            IsSuccess = false,
                            Msg = "Bu order hareket görmüş. Uygulama durumlarının [başladı] olması gerekiyor."
                        };
                        return respond;
                    }

                    var liste = orderUygulamaData.Select(o => o.Id).ToList();

                    // The `?? 0` makes rows with a null application id match only if 0 is in the
                    // list.
                    var konsulteListe = _context.KonsulteBilgi.Where(x => liste.Contains(x.OrderUygulamaId ?? 0)).ToList();
                    if (konsulteListe.Any())
                       _context.KonsulteBilgi.RemoveRange(konsulteListe);

                    var liste2 = _context.EhuGerekce.Where(x => liste.Contains(x.OrderUygulamaNo ?? 0)).ToList();

                    if (liste2.Any()) _context.EhuGerekce.RemoveRange(liste2);
                    var tpnOrderAyrinti = _context.TpnOrderAyrinti.FirstOrDefault(x => x.ReceteAyrintiNo == recipeDetailId);

                    if (tpnOrderAyrinti != null) _context.TpnOrderAyrinti.Remove(tpnOrderAyrinti);

                    foreach (var order in orderUygulamaData)
                    {
                        _context.OrderUygulamaAyrinti.Remove(order);
                    }

                    // Prescription info is matched on the same Id as the detail row, not on a
                    // foreign key.
                    var _receteBilgi = _context.ReceteBilgileri.FirstOrDefault(x=>x.Id == recipeDetailId);

                    if (_receteBilgi != null) _context.ReceteBilgileri.Remove(_receteBilgi);

                    _context.ReceteAyrinti.Remove(receteData);
                    // Saving after each id applies deletions inside the open transaction; they
                    // become permanent only at the commit below.
                    _context.SaveChanges();


                }

               

                // Reached only when every id in the list passed its checks and was saved.
                transaction.Commit();

                respond.Result = new StatusDto
                {
                    IsSuccess = true,
                    Msg = "İşlem Başaraılı"
                };
            }
            catch (Exception e)
            {
                // Uses the message two inner exceptions deep, falling back to the first inner
                // exception; with neither, only the prefix remains.
                var resultMessage = "Ürün Silinemedi: " + (e.InnerException?.InnerException?.Message ?? e.InnerException?.Message);

                respond.Result = new StatusDto
                {
                    IsSuccess = false,
                    Msg = resultMessage
                };
            }

            return respond;
        }


        #region CRUD
        public async Task<StatusDto<OrderBaseResponseDto>> PrescriptionDetailUpdateFinish(FinishedDto entry)
        {
            var response = new StatusDto<OrderBaseResponseDto>();

            var data = new OrderBaseResponseDto();

            if (entry == null)
            {
                data.ErrorMsg = $"Reçete Ayrinti Bilgisi Set Edilmemiş.";
                data.Success = false;

                response.Result = data;

                return response;
            }

            var result = _context.ReceteAyrinti.FirstOrDefault(w => w.Id == entry.PrescriptionDetailId);
            if (result == null)
            {
                data.ErrorMsg = $"Reçete Ayrıntı Bulunamadı";
                data.Success = false;

                response.Result = data;

                return response;
            }
            // The flag is stored as text, "T" for finished and "F" otherwise.
            result.Bitti = entry.Finished ? "T" : "F";

            // No transaction or catch wraps this save, so a database error propagates to the
            // caller instead of being returned in Result.
            _context.SaveChanges();


            data.Success = true;


            response.Result = data;

            return response;


        }
        #endregion
    }
}
