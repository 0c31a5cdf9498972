/*
 * Read-only view of the signed-in user: ids, names, language, active department, roles, admin and
 * physician flags, and token. AuditService writes Sid as the session id on audit rows.
 */
using System.Collections.Generic;

namespace LanroNix.AspNetCore.Hbys.Services.Contracts
{
    public interface ICurrentUserSvc
    {
#pragma warning disable CA1716
        int Sid { get; }
#pragma warning restore CA1716

        int UserId { get; }

        int InstutionId { get; }

        string Username { get; }

        string FullName { get; }

        string Name { get; }

        string Surname { get; }

        int DilId { get; }

        int AudienceId { get; }

        int ActiveDepartmentId { get; }

        string ActiveDepartmentName { get; }

        bool DepartmanBelirtildiMi { get; }

        List<string> Role { get; }

        bool IsAdmin { get; }
        
        bool IsSysAdmin { get; }

        bool IsPhysician { get; }

        string Token { get; }
    }
}
