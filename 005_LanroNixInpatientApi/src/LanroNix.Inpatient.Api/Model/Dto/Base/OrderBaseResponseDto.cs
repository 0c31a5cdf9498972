/*
 * Response for order operations, carrying success, error and warning state with returned ids.
 */
using LanroNix.Inpatient.Ef.Entities.Utils;
using LanroNix.Model.Dto.Abstractions;
using System.Collections.Generic;

namespace LanroNix.Inpatient.Api.Model.Dto.Base
{
    public class OrderBaseResponseDto : RaldezaDto, ICevapUyari, IRaldezaResponse
    {
        public OrderBaseResponseDto()
        {
            Data = new List<int>();
        }

        public int? Id { get; set; }
        public bool Success { get; set; }
        public string ErrorMsg { get; set; }
        /// <summary>
        /// The constructor initialises this to an empty list, and the private setter means callers
        /// add ids rather than replace it.
        /// </summary>
        public List<int> Data { get; private set; }
        public bool QRCodeRequired { get; set; }
        public bool Warning { get; set; }
        public string WarningMessage { get; set; }
        public bool Consulte { get; set; }
        public int? PrescriptionDetailId { get; set; }
    }
}
