/*
 * Question asking which stock to use: the chosen stock code and the list of candidate warehouses.
 */
using LanroNix.Inpatient.Api.Model.Dto.Question.Base;
using System.Collections.Generic;

namespace LanroNix.Inpatient.Api.Model.Dto.Question
{
    public class WareHouse:OBaseQuestion
    {
        public decimal Id { get; set; }

        public int SecilenStokKodu { get; set; }


        public List<WarehouseInfo> StokListesi { get; set; }


    }
}
