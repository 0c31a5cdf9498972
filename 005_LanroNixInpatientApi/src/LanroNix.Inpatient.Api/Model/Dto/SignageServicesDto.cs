/*
 * One service line of a signage plan, linked to its plan by ParentId.
 */
using System;

namespace LanroNix.Inpatient.Api.Model.Dto
{
    public class SignageServicesDto
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public int ParentId { get; set; }
        public string Explanation { get; set; }
        public int? TransacterId { get; set; }
        public string TransacterName { get; set; }
        public DateTime? TransactionDate { get; set; }
        /// <summary>
        /// Not nullable, so an unset count serialises as 0.
        /// </summary>
        public int Piece { get; set; }
    }
}
