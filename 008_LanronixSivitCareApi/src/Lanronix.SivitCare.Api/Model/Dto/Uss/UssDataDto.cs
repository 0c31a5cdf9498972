/*
 * Gathers everything reported for one visit in a single record. It holds clinical yes/no flags,
 * pressure-sore, drain and nutrition codes, fluid balance and care level. It also holds time
 * series of scores, ventilator, monitor and blood-gas readings, catheter codes and ventilation
 * periods, plus admission, discharge, payer and unit details. Nothing here creates the lists, so
 * any of them may be null.
 */
using Lanronix.SivitCare.Api.Utils.Extensions;
using Lanronix.SivitCare.Ef.Entities.Enums;
using LanroNix.Model.Dto.Abstractions;
using System.Collections.Generic;

namespace Lanronix.SivitCare.Api.Model.Dto.Uss
{
    public class UssDataDto : RaldezaDto
    {
        /// <summary>
        /// ProtocolNo is internal, so only this assembly can set or read it, while VisitId is
        /// public.
        /// </summary>
        internal int ProtocolNo { get; set; }
        public int VisitId { get; set; }
        public bool IsAirBed { get; set; }
        public bool IsFallingRisk { get; set; }
        public bool IsInfected { get; set; }
        public bool IsSepsis { get; set; }
        public bool IsSeptic { get; set; }
        public bool IsAki { get; set; }
        public bool IsVip { get; set; }
        public bool IsAcidosis { get; set; }
        public bool IsAlkalosis { get; set; }
        public bool IsArds { get; set; }
        public bool IsHemodialysis { get; set; }
        public bool IsEcmo { get; set; }
        /// <summary>
        /// IsPressureSore is a plain bool while PressureSoreScore and PressureSoreTypeCode are
        /// nullable. The flag and the details are set independently.
        /// </summary>
        public bool IsPressureSore { get; set; }
        public int? PressureSoreScore { get; set; }
        public int? PressureSoreTypeCode { get; set; }
        /// <summary>
        /// BalanceValue, NutritionCode and IcLevel are required ints, so an unset value reads as
        /// zero rather than missing.
        /// </summary>
        public int BalanceValue { get; set; }
        public bool IsDrain { get; set; }
        public int? DrainCode { get; set; }
        public int NutritionCode { get; set; }
        public int IcLevel { get; set; }
        public List<UssApacheDto> Apache { get; set; }
        public List<UssGcsDto> Gcs { get; set; }
        public List<UssSofaDto> Sofa { get; set; }
        public List<UssSapsDto> Saps { get; set; }
        public List<UssVentilatorDto> Ventilator { get; set; }
        public List<UssMonitorDto> Monitor { get; set; }
        public List<UssBloodGasDto> BloodGas { get; set; }
        /// <summary>
        /// Catheter holds bare int codes rather than a nested object.
        /// </summary>
        public List<int> Catheter { get; set; }       
        public List<UssVentilationDto> Ventilation { get; set; }
        /// <summary>
        /// The dates here are nullable and the names are strings, so DischargeDate, for example,
        /// may stay null.
        /// </summary>
        public DateTime? AdmissionDate { get; set; }
        public string Barkod { get; set; }
        public string BaseReason { get; set; }
        public string Diagnosis { get; set; }
        public DateTime? DischargeDate { get; set; }
        public string LocationUnitName { get; set; }
        public string PayerGroup { get; set; }
        public string ReceivingUnitName { get; set; }
        public DateTime? RegisteredDate { get; set; }
        public string SendingUnitName { get; set; }
        public string ServiceUnitName { get; set; }
        public string TransferResult { get; set; }
    }
}
