using System;
using LanroNix.Model.Dto;
using Lanronix.SivitCare.Api.Model.Dto;
using Lanronix.SivitCare.Api.Model.Dto.Response;
using System.Threading.Tasks;

namespace Lanronix.SivitCare.Api.Services.Contracts
{
  /// <summary>
  /// Members key on different ids. EgfrAsync, IntakeOutputAsync and DoctorAndNurseLastNote take
  /// protocolNo, while ApacheScoreAsync takes onkayitId. IntakeOutputAsync also takes a date.
  /// </summary>
  public interface IDashboardSvc
  {
    /// <summary>
    /// Enflamasyon ve Diyaliz Dashboard - eGFR
    /// </summary>
    /// <param name="protocolNo"></param>
    /// <returns></returns>
    Task<StatusDto<double>> EgfrAsync(int protocolNo);

    /// <summary>
    /// Enflamasyon ve Diyaliz Dashboard - APACHE Score
    /// </summary>
    /// <param name="onkayitId"></param>
    /// <returns></returns>
    Task<StatusDto<ApacheScoreRes>> ApacheScoreAsync(int onkayitId);

    /// <summary>
    /// Enflamasyon ve Diyaliz Dashboard - Almamız Gereken
    /// </summary>
    /// <param name="protocolNo"></param>
    /// <returns></returns>
    Task<StatusDto<IntakeOutputRes>> IntakeOutputAsync(int protocolNo, DateTime date);

    /// <summary>
    /// Son Muayene Son Hemşire Notu dashboard ekranı
    /// </summary>
    /// <param name="protocolNo"></param>
    /// <returns></returns>
    Task<StatusDto<DoctorAndNurseLastNoteDto>> DoctorAndNurseLastNote(int protocolNo);
  }
}
