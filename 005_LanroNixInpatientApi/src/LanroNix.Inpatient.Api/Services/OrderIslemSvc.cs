/*
 * Declares, inside the partial OrderIslemSvc service, a private nested holder that pairs one
 * OrderUrunBilgi with a list of further OrderUrunBilgi entries.
 */
using LanroNix.Model.Dto;
using Microsoft.AspNetCore.Http;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Options;
using LanroNix.Inpatient.Ef.Entities;
using LanroNix.Inpatient.Ef.Entities.Enums;
using LanroNix.Inpatient.Ef.Entities.Utils;
using LanroNix.AspNetCore.Hbys;
using LanroNix.Inpatient.Api.Model.Dto;
using LanroNix.Inpatient.Api.Model.Dto.Base;
using LanroNix.Inpatient.Api.Model.Dto.Entry;
using LanroNix.Inpatient.Api.Model.Dto.Response;
using LanroNix.Inpatient.Api.Services.Base;
using LanroNix.Inpatient.Api.Services.Contracts;
using LanroNix.Model;
using LanroNix.Model.Enums;
using Microsoft.Extensions.Primitives;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Microsoft.Extensions.Configuration;
using LanroNix.Utils.Extensions;
using System.Linq.Expressions;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Net.Http.Headers;
using Microsoft.AspNetCore.Mvc;
using static LanroNix.Inpatient.Ef.Entities.ReceteAyrinti;

namespace LanroNix.Inpatient.Api.Services
{
    public partial class OrderIslemSvc : OrderBaseSvc, IOrderIslemSvc
    {

        /// <summary>
        /// Being private and nested, only code inside OrderIslemSvc can create or read this type;
        /// it has no logic, only two settable properties.
        /// </summary>
        private class UygulanacakOrderler
        {
            public OrderUrunBilgi UrunBilgi { get; set; }
            /// <summary>
            /// Never initialized here, so it stays null until assigned and must be set before it is
            /// iterated.
            /// </summary>
            public List<OrderUrunBilgi> BirlikteUrunBilgi { get; set; }
        }

    }
}
