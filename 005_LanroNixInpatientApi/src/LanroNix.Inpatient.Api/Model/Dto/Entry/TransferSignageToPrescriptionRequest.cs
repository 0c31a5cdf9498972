/*
 * Transfers a signage's drugs to a prescription, giving each drug detail its product and the
 * warehouse and warehouse type to supply it from.
 */
using LanroNix.Model.Dto.Abstractions;
using System.Collections.Generic;

namespace LanroNix.Inpatient.Api.Model.Dto.Entry
{
    public class TransferSignageToPrescriptionRequest
    {
        /// <summary>
        /// The list starts empty, not null.
        /// </summary>
        public TransferSignageToPrescriptionRequest()
        {
            SignageDrugStoreInformations = new List<SignageDrugStoreInformation>();
        }
        public int SignageId { get; set; }

        public List<SignageDrugStoreInformation> SignageDrugStoreInformations { get; set; }
    }
    public class SignageDrugStoreInformation
    {
        public int SignageDrugDetailId { get; set; }
        public int ProductId { get; set; }
        public int WarehouseId { get; set; }
        public int WarehouseType { get; set; }
    }
}
