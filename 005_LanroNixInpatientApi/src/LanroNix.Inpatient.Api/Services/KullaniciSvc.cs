/*
 * Exposes the list from the inherited OrderIslemYetkisi through IKullaniciSvc, and the constructor
 * forwards every dependency unchanged to KullaniciBaseSvc.
 */
using System.Collections.Generic;
using LanroNix.AspNetCore.Hbys.Services.Contracts;
using LanroNix.Inpatient.Api.Services.Base;
using LanroNix.Inpatient.Api.Services.Contracts;
using LanroNix.Inpatient.Ef;
using LanroNix.Inpatient.Ef.Entities.Enums;
using Microsoft.Extensions.Logging;


namespace LanroNix.Inpatient.Api.Services
{
    public class KullaniciSvc : KullaniciBaseSvc, IKullaniciSvc
    {
        public KullaniciSvc(ILogger<StoreSvc> logger, InpatientContext context, ICurrentUserSvc currentUser, IPConstantsSvc pConstantsSvc) : 
            base(logger, context, currentUser, pConstantsSvc)
        {
        }

        /// <summary>
        /// Adds no logic of its own, so the list it returns, including its order and whether it is
        /// empty, comes entirely from the base method.
        /// </summary>
        public List<IslemYetkiTuru> GetOrderIslemYetkisi()
        {
            return OrderIslemYetkisi();
        }
    }
}
