/*
 * Carries one order line of a patient visit to API clients. Most fields are nullable, so a missing
 * source value stays null instead of becoming zero. OrderTypeStr, PharmacyRequestStatusStr,
 * DurumuStr and OrderUpdateStatusStr are read-only texts. Each is worked out on every read from
 * its enum field through RalletraEnum<T>.GetEnumDescription, so it never goes stale when the enum
 * value changes.
 */
using System;
using LanroNix.Inpatient.Ef.Entities;
using LanroNix.Inpatient.Ef.Entities.Enums;
using LanroNix.Inpatient.Ef.Entities.Utils;
using LanroNix.Model.Dto.Abstractions;

namespace LanroNix.Inpatient.Api.Model.Dto
{
    public class OrderDetailDto : RaldezaDto
    {
        public decimal Id { get; set; }

        public int? VisitId { get; set; }

        public int? PatientId { get; set; }

        public int? OrderId { get; set; }

        public DateTime? OrderRecordDate { get; set; }

        public string OrderName { get; set; }

        public string TreatmentDecription { get; set; }

        public int? TreatmentDecriptionId { get; set; }

        public bool HasDetailNote { get; set; }

        public string OrderDetailNote { get; set; }

        public string OrderTypeName { get; set; }

        public bool HasOrderDetailCancelNote { get; set; }

        public string OrderDetailCancelNote { get; set; }

        public DateTime? RecordDate { get; set; }

        public decimal? UserId { get; set; }

        public string UserName { get; set; }

        public string WareHouse { get; set; }

        public int? WareHouseId { get; set; }

        public bool FinishableByUser { get; set; }

        public string HungrySatiated { get; set; }

        public string WayOfUse { get; set; }

        public string DrugName { get; set; }

        public int? Dose1 { get; set; }

        public decimal? Dose2 { get; set; }

        public string Doses { get; set; }

        public int? ApplyiedDose { get; set; }

        public int? ColorCode { get; set; }

        public decimal? RequestId { get; set; }

        public decimal? DrugCode { get; set; }
        public OrderType? OrderType { get; set; }
        /// <summary>
        /// When OrderType is null, GetValueOrDefault passes the enum's zero value. A null order
        /// type and one set to zero therefore produce the same text, not an empty string.
        /// </summary>
        public string OrderTypeStr => RalletraEnum<OrderType>.GetEnumDescription(OrderType.GetValueOrDefault());
        public int? AntibioticThreatmentType { get; set; }
        public PharmacyRequestStatus? PharmacyRequestStatus { get; set; }
        /// <summary>
        /// Same null rule as OrderTypeStr: a null PharmacyRequestStatus is described as the enum's
        /// zero value.
        /// </summary>
        public string PharmacyRequestStatusStr => RalletraEnum<PharmacyRequestStatus>.GetEnumDescription(PharmacyRequestStatus.GetValueOrDefault());

        public string SataliteWareHouse { get; set; }

        public OrderStatus? OrderStatus { get; set; }

        /// <summary>
        /// Describes OrderStatus. A null status yields the text of the enum's zero value.
        /// </summary>
        public string DurumuStr => RalletraEnum<OrderStatus>.GetEnumDescription(OrderStatus.GetValueOrDefault());

        public bool IfNeeded { get; set; }

        public bool FromWareHouse { get; set; }

        public bool CvOrder { get; set; }

        public OrderUpdateStatus? OrderUpdateStatus { get; set; }

        /// <summary>
        /// Describes OrderUpdateStatus. A null value falls back to the enum's zero value, as the
        /// other text properties do.
        /// </summary>
        public string OrderUpdateStatusStr => RalletraEnum<OrderUpdateStatus>.GetEnumDescription(OrderUpdateStatus.GetValueOrDefault());

        public decimal? ParentOrderDetailId { get; set; }

        public string BarcodeNo { get; set; }

        public string FinishNote { get; set; }

        public bool IsPostOpOrder { get; set; }
    }
}
