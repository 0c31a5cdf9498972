/*
 * Gives synchronous access to program constants by name, read as a bool, an int or a string. Each
 * lookup passes the current user's InstutionId to the core constants service, so the same name can
 * resolve differently per institution. Each call blocks on the async core method's Result.
 */
using LanroNix.Inpatient.Ef;
using LanroNix.Model.Exceptions;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using LanroNix.AspNetCore.Hbys.Services.Contracts;

namespace LanroNix.Inpatient.Api.Services
{
    public class PConstantsSvc : Contracts.IPConstantsSvc
    {
        protected readonly ILogger<PConstantsSvc> _logger;
        protected readonly InpatientContext _context;
        protected readonly ICurrentUserSvc _currentUser;

        protected readonly IProgramConstantsCoreSvc _progconstCoreSvc;

        public PConstantsSvc(ILogger<PConstantsSvc> logger, InpatientContext context, ICurrentUserSvc currentUser, IProgramConstantsCoreSvc progconstCoreSvc)
        {
            _logger = logger;
            _context = context;
            _currentUser = currentUser;
            _progconstCoreSvc = progconstCoreSvc;
        }

        /// <summary>
        /// Reading Result blocks the calling thread until the lookup finishes. A failure surfaces
        /// wrapped in an AggregateException.
        /// </summary>
        public bool GetProgConstBool(string name)
        {
            return _progconstCoreSvc.GetAsBooleanAsync(_currentUser.InstutionId, name).Result;
        }

        /// <summary>
        /// Passes defaultValue through to the core service. No string overload takes a default.
        /// </summary>
        public bool GetProgConstBool(string name, bool defaultValue)
        {
            return _progconstCoreSvc.GetAsBooleanAsync(_currentUser.InstutionId, name, defaultValue).Result;
        }

        public int GetProgConstInt(string name)
        {
            return _progconstCoreSvc.GetAsIntAsync(_currentUser.InstutionId, name).Result;
        }

        public int GetProgConstInt(string name, int defaultValue)
        {
            return _progconstCoreSvc.GetAsIntAsync(_currentUser.InstutionId, name, defaultValue).Result;
        }

        public string GetProgConstString(string name)
        {
            return _progconstCoreSvc.GetAsStringAsync(_currentUser.InstutionId, name).Result;
        }
    }
}
