/*
 * Declares the report queries. Each takes the same DefaultReportReqDto and returns a list of
 * report rows inside a StatusDto: staged pressure sores, intubation, septic shock, sepsis status,
 * and received ventilator or monitor data.
 */
using Lanronix.SivitCare.Api.Model.Dto.ReportDto.Requests;
using Lanronix.SivitCare.Api.Model.Dto.ReportDto.Responses;
using LanroNix.Model.Dto;

namespace Lanronix.SivitCare.Api.Services.Contracts;

public interface IReportSvc
{
    Task<StatusDto<IEnumerable<StagedPressureSoreReportDto>>> StagedPressureSoreReportList(DefaultReportReqDto dto);
    Task<StatusDto<IEnumerable<IntubationPatientReportDto>>> IntubationPatientsReportList(DefaultReportReqDto dto);
    Task<StatusDto<IEnumerable<SepticShockPatientReportDto>>> SepticShockPatientsReportList(DefaultReportReqDto dto);
    Task<StatusDto<IEnumerable<SepsisStatusPatientReportDto>>> SepsisStatusPatientsReportList(DefaultReportReqDto dto);
    /// <summary>
    /// The ventilator and monitor reports share ReceivingDataPatientReportDto, so their rows have
    /// one shape and differ only by which method is called.
    /// </summary>
    Task<StatusDto<IEnumerable<ReceivingDataPatientReportDto>>> ReceivingVentilatorDataPatientReportList(DefaultReportReqDto dto);
    Task<StatusDto<IEnumerable<ReceivingDataPatientReportDto>>> ReceivingMonitorDataPatientReportList(DefaultReportReqDto dto);
}
