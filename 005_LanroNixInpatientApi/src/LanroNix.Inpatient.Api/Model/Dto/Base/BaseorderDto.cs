/*
 * Order data shared by order DTOs, tying an order and its detail row to visit, protocol and
 * sub-department.
 */
using LanroNix.Model.Dto.Abstractions;
using System;

namespace LanroNix.Inpatient.Api.Model.Dto.Base
{
    public class BaseorderDto : RaldezaDto
    {
        public int OrderId { get; set; }
        public int? VisitId { get; set; }
        public decimal? ProtocolNo { get; set; }
        public string PatientClass { get; set; }
        public DateTime OrderDate { get; set; }
        public int? OrderedById { get; set; }
        public DateTime? ApproveDate { get; set; }
        public decimal? SubDepartmentId { get; set; }
        public bool Approved { get; set; }
        public int OrderDetailId { get; set; }
        public decimal OrderBillDetailId { get; set; }

        /// <summary>
        /// True once a bill detail id is assigned; zero or a negative value counts as not applied.
        /// </summary>
        public bool IsApplied()
        {
            return this.OrderBillDetailId > 0;
        }
    }
}
