/*
 * Contract for loading every RaldezaDbCulture entity as one list.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using LanroNix.AspNetCore.Hbys.Ef.Entities;

namespace LanroNix.AspNetCore.Hbys.Services.Contracts
{
    public interface ICultureSvc
    {
        Task<List<RaldezaDbCulture>> GetAll();
    }
}
