/*
 * Transaction line for a signage treatment: a TabelaIslemTuru kind, selected option ids and an
 * explanation; Options is not pre-initialised.
 */
using LanroNix.Inpatient.Ef.Entities.Enums;
using System.Collections.Generic;

namespace LanroNix.Inpatient.Api.Model.Dto.Entry
{
    public class SignageTransactionsRequest
    {
        public int Id { get; set; }
        public TabelaIslemTuru TypeOfTransaction { get; set; }
        public List<int> Options { get; set; }
        public string Explanation { get; set; }
    }
}
