/*
 * Declares one synchronous call returning a list of IslemYetkiTuru values.
 */
using LanroNix.Inpatient.Ef.Entities.Enums;

namespace LanroNix.Inpatient.Api.Services.Contracts
{
    public interface IKullaniciSvc
    {
        List<IslemYetkiTuru> GetOrderIslemYetkisi();
    }
}
