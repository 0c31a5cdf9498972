// Left out of the build (see LanroNix.Inpatient.Api.csproj): written against another data model (DbSets Plan, Kisi, PaketIslem, TabelaIzlem); the signage plans are built from OrderIslemSvc.SignagePlan.cs
// These members were moved here unchanged from OrderIslemSvc.ServicesAndOrderState.cs in the same folder.
using LanroNix.CommonModel.Definitions.ReadOnly;
using LanroNix.Inpatient.Api.Model.Definitions.ReadOnly;
using LanroNix.Inpatient.Api.Model.Dto;
using LanroNix.Inpatient.Api.Model.Dto.Base;
using LanroNix.Inpatient.Api.Model.Dto.Filter;
using LanroNix.Inpatient.Api.Model.Dto.Response;
using LanroNix.Inpatient.Api.Services.Base;
using LanroNix.Inpatient.Api.Services.Contracts;
using LanroNix.Inpatient.Ef;
using LanroNix.Inpatient.Ef.Entities.Enums;
using LanroNix.Model;
using LanroNix.Model.Dto;
using LanroNix.Model.Enums;
using LanroNix.Utils.Extensions;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using System.Linq;
using EfEntity = LanroNix.Inpatient.Ef.Entities;
using Entity = LanroNix.Inpatient.Api.Model.Definitions.ReadOnly;


namespace LanroNix.Inpatient.Api.Services
{
    public partial class OrderIslemSvc : OrderBaseSvc, IOrderIslemSvc
    {
        /// <summary>
        /// Returns the signage rows of one visit, newest first, each with its plan, staff name and
        /// an Order object of drugs, services and transactions. With allPlans false, only nursing
        /// plans or signages whose SonucKaydiTutulsun is false are kept. On success Result holds
        /// the list, which is empty when the visit has no rows. On an exception, WarningMessage
        /// carries an inner exception message.
        /// </summary>
        public async Task<StatusDto<IEnumerable<SignagePlanResponse>>> GetSignagePlans(int visitId, bool allPlans)
        {
            try
            {
                // Drugs are attached only when their IstemYapildi is one of these four pharmacy
                // outcomes, with values 19, 20, 21 and 23 in PharmacyRequestStatus. A row with Red
                // (22) or any status up to Wait (10) is left out.
                var pharmacyOrderStatus = new int[] { (int)PharmacyRequestStatus.Cancelled,
                                                      (int)PharmacyRequestStatus.OutOfStock,
                                                      (int)PharmacyRequestStatus.NotThereInStock,
                                                      (int)PharmacyRequestStatus.LackOfDrug
                                                    };
                // Both joins are inner joins. A signage with no Plan row of the same Id, or whose
                // plan has no matching Kisi row, drops out of the result. IsPlan repeats the
                // filter's condition, so every row has IsPlan true when allPlans is false. Consent
                // and Risk read EVET only for "T"; null or any other value reads HAYIR. A missing
                // BasTarih or BitTarih becomes default(DateTime). AppName uses the fixed message
                // label when TabloAdi equals AppName.Message's integer as text, and otherwise uses
                // the signage's TabloEntityAdi.
                var signagePlanQuery = _context.Tabela
                    .Where(w => w.HastaGeldiId == visitId)
                    .Join(_context.Plan, signage => signage.Id, plan => plan.Id, (signage, plan) => new { signage, plan })
                    .Where(w => allPlans || w.plan.IsNursingPlan.Value || !w.signage.SonucKaydiTutulsun.Value)
                    .Join(_context.Kisi, x => x.plan.PlanKisiId, person => person.Id, (signagePlan, person) => new { signagePlan, person })
                    .OrderByDescending(w => w.signagePlan.signage.Tarih)
                    .Select(x => new SignagePlanResponse
                    {
                        PlanId = x.signagePlan.signage.Id,
                        UserName = x.person.KullaniciAdi,
                        StaffName = $"{x.person.Isim} {x.person.Soyisim}",
                        SignageDate = x.signagePlan.signage.Tarih.ToString() != null ? x.signagePlan.signage.Tarih : DateTime.Now,
                        PlanDate = (DateTime)(x.signagePlan.plan.Tarih.ToString() != null ? x.signagePlan.plan.Tarih : DateTime.Now),
                        FromDate = x.signagePlan.plan.BasTarih ?? default(DateTime),
                        ToDate = x.signagePlan.plan.BitTarih ?? default(DateTime),
                        PlanName = x.signagePlan.plan.Adi,
                        IsPlan = x.signagePlan.plan.IsNursingPlan.Value || !x.signagePlan.signage.SonucKaydiTutulsun.Value,
                        AppName = x.signagePlan.plan.TabloAdi == ((int)AppName.Message).ToString() ? "BEKÇİ MESAJI" : x.signagePlan.signage.TabloEntityAdi,
                        Consent = x.signagePlan.plan.RizaAlindi == null ? "HAYIR" : x.signagePlan.plan.RizaAlindi == "T" ? "EVET" : "HAYIR",
                        Risk = x.signagePlan.plan.RiskVar == null ? "HAYIR" : x.signagePlan.plan.RiskVar == "T" ? "EVET" : "HAYIR"
                    });

                // The main query runs once, here, and the loop below works on this in-memory list.
                var list = await signagePlanQuery.ToListAsync();

                if (signagePlanQuery != null)
                {

                    // Each plan row runs three more synchronous queries. For example, 10 rows mean
                    // 1 + 30 database round trips.
                    foreach (var item in list)
                    {
                        // Order is an anonymous object. Services skips rows with a
                        // RadyolojiHizmetId and takes its name from HizmetTanim, or from
                        // LabHizmetTanim when that is null. A service status of "R" and a
                        // transaction Silindi of "T" both read Reddedildi; any other value reads
                        // Gerçekleştirildi. A drug with no Durumu gets an empty status.
                        item.Order = new 
                                         {
                                             Drugs = _context.ReceteAyrinti.Where(w => w.TabelaId == item.PlanId && pharmacyOrderStatus.Contains((int)w.IstemYapildi.Value))
                                                           .Select(s => new SignageDrugsDto()
                                                           {
                                                               DrugName = s.Malzeme.Adi,
                                                               Status = s.Durumu.HasValue ? Status(s.Durumu.Value) : string.Empty,
                                                           })
                                         .ToList(),

                                             Services = _context.TabelaIzlem.Where(w => w.RadyolojiHizmetId == null && w.TabelaId == item.PlanId)
                                             .Select(s => new SignageServicesDto()
                                             {
                                                 ServiceName = s.HizmetTanim != null ? s.HizmetTanim.Ad : s.LabHizmetTanim.Ad,
                                                 Status = s.HizmetDurumu == "R" ? "Reddedildi" : "Gerçekleştirildi",
                                             })
                                             .ToList(),

                                             Transactions = _context.PaketIslem.Where(w => w.TabelaId == item.PlanId)
                                             .Select(s => new SignageTransactionsDto()
                                             {
                                                 ServiceName = s.ServisIslemi.Ad,
                                                 Status = s.Silindi == "T" ? "Reddedildi" : "Gerçekleştirildi",
                                             }).ToList()
                             };
                        }
                    
                    return new StatusDto<IEnumerable<SignagePlanResponse>>() { Result = list };
                }
            }
            catch (Exception exc)
            {
                _logger.LogError("GetServisList", exc);
                // The message is taken from the second-level inner exception, or else the
                // first-level one. An exception with no inner exception gives a null
                // WarningMessage.
                return new StatusDto<IEnumerable<SignagePlanResponse>>() { WarningMessage = exc.InnerException?.InnerException?.Message ?? exc.InnerException?.Message };
            }
            return null;
        }

        /// <summary>
        /// Loads one signage joined to the plan that shares its Id, then fills the drug, package
        /// and service lists for it. First() throws when no row matches. The catch then returns a
        /// WarningMessage that is null, because that exception has no inner exception. Unlike
        /// GetSignagePlans, drugs are not filtered by pharmacy status here.
        /// </summary>
        public async Task<StatusDto<SignagePlanDetailResponse>> GetSignagePlanDetail(int signageId)
        {
            try
            {
                var signage = _context.Tabela
                    .Where(w => w.Id == signageId)
                    .Join(_context.Plan, signage => signage.Id, plan => plan.Id, (signage, plan) => new {
                        signage,
                        plan
                    })
                   
                    .First();
                    
                
                    SignagePlanDetailResponse signageDetail = new();
                    
                    // Precedence makes this (!IsNursingPlan) ?? true. A null or false
                    // IsNursingPlan takes this branch, and only true goes to the else branch. The
                    // two branches differ only in HemsirePlanAciklama, which is set just for
                    // nursing plans.
                    if (!signage.plan.IsNursingPlan ?? true)
                    {
                        // The cast throws when the signage Tarih is null, and the catch below
                        // handles it. StaffName comes from the signage's own name fields, not from
                        // a person join.
                        signageDetail = new SignagePlanDetailResponse()
                    {
                        PlanId = signage.signage.Id,
                        SignageDate = (DateTime)signage.signage.Tarih,
                        StaffName = string.Concat(signage.signage.Isim, " ", signage.signage.Soyisim),
                        SignageValuesJson = signage.signage.IzlemVarlikSonucu,
                        PlanName = signage.plan.Adi
                    };
                    // All prescription detail rows linked to the signage are returned, whatever
                    // their pharmacy request status.
                    var drugsResponse =
                        await _context.ReceteAyrinti
                        .Where(w => w.TabelaId == signageDetail.PlanId)
                        .Select(s => new SignageDrugsDto()
                        {
                            DrugName = s.Malzeme.Adi,
                            Status = s.Durumu != null ?  Status(s.Durumu.Value) : string.Empty,
                        })
                        .ToListAsync();

                    if (drugsResponse != null)
                    {
                        signageDetail.Drugs = drugsResponse;
                    }
                    // PaketIslem rows become Pakets. Silindi "T" reads Reddedildi, and anything
                    // else reads Gerçekleştirildi.
                    var transactinsResponse =
                        await _context.PaketIslem
                        .Where(w => w.TabelaId == signageDetail.PlanId)
                        .Select(s => new SignageTransactionsDto()
                        {
                            ServiceName = s.ServisIslemi.Ad,
                            Status = s.Silindi == "T" ? "Reddedildi" : "Gerçekleştirildi",
                        })
                        .ToListAsync();

                    if (transactinsResponse != null)
                    {
                        signageDetail.Pakets = transactinsResponse;
                    }

                    // Radiology rows are excluded. The name falls back from HizmetTanim to
                    // LabHizmetTanim.
                    var serviceResponse =
                        await _context.TabelaIzlem
                        .Where(w => w.RadyolojiHizmetId == null && w.TabelaId == signageDetail.PlanId)
                        .Select(s => new SignageServicesDto()
                        {
                            ServiceName = s.HizmetTanim != null ? s.HizmetTanim.Ad : s.LabHizmetTanim.Ad,
                            Status = s.HizmetDurumu == "R" ? "Reddedildi" : "Gerçekleştirildi",
                        })
                        .ToListAsync();

                    if (serviceResponse != null)
                    {
                        signageDetail.Services = serviceResponse;
                    }
                }
                else
                {
                     // This is the nursing-plan branch. It builds the same response as the other
                     // branch, plus the plan's nursing description.
                     signageDetail = new SignagePlanDetailResponse()
                    {
                        PlanId = signage.signage.Id,
                        SignageDate = (DateTime)signage.signage.Tarih,
                        StaffName = signage.signage.Isim + " " + signage.signage.Soyisim,
                        SignageValuesJson = signage.signage.IzlemVarlikSonucu,
                        PlanName = signage.plan.Adi,
                        HemsirePlanAciklama = signage.plan.HemsirePlanAciklama
                    };

                    // These three queries are the same as in the non-nursing branch.
                    var drugsResponse =
                        await _context.ReceteAyrinti
                        .Where(w => w.TabelaId == signageDetail.PlanId)
                        .Select(s => new SignageDrugsDto()
                        {
                            DrugName = s.Malzeme.Adi,
                            Status = s.Durumu != null ? Status(s.Durumu.Value) : string.Empty,
                        })
                        .ToListAsync();

                    if (drugsResponse != null)
                    {
                        signageDetail.Drugs = drugsResponse;
                    }
                    var transactinsResponse =
                        await _context.PaketIslem
                        .Where(w => w.TabelaId == signageDetail.PlanId)
                        .Select(s => new SignageTransactionsDto()
                        {
                            ServiceName = s.ServisIslemi.Ad,
                            Status = s.Silindi == "T" ? "Reddedildi" : "Gerçekleştirildi",
                        })
                        .ToListAsync();

                    if (transactinsResponse != null)
                    {
                        signageDetail.Pakets = transactinsResponse;
                    }

                    var serviceResponse =
                        await _context.TabelaIzlem
                        .Where(w => w.RadyolojiHizmetId == null && w.TabelaId == signageDetail.PlanId)
                        .Select(s => new SignageServicesDto()
                        {
                            ServiceName = s.HizmetTanim != null ? s.HizmetTanim.Ad : s.LabHizmetTanim.Ad,
                            Status = s.HizmetDurumu == "R" ? "Reddedildi" : "Gerçekleştirildi",
                        })
                        .ToListAsync();

                    if (serviceResponse != null)
                    {
                        signageDetail.Services = serviceResponse;
                    }
                }

                // Result is a new, empty SignagePlanDetailResponse only if neither branch assigns
                // one. Both branches do assign it, so it is always filled here.
                return new StatusDto<SignagePlanDetailResponse>() { Result = signageDetail };

            }
            catch (Exception exc)
            {
                _logger.LogError("GetSignagePlanDetail", exc);
                return new StatusDto<SignagePlanDetailResponse>() { WarningMessage = exc.InnerException?.InnerException?.Message ?? exc.InnerException?.Message };
            }
        }
    }
}
