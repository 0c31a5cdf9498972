/*
 * One warehouse option: id, name, optional stock code, type code and single-character type, and a
 * process type string.
 */
using LanroNix.Model.Dto.Abstractions;

namespace LanroNix.Inpatient.Api.Model.Dto.Question
{
    public class WarehouseInfo:RaldezaDto
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public int? StockCode { get; set; }
        public int WarehouseTypeCode { get; set; }
        public char WarehouseType { get; set; }
        public string ProcessType { get; set; }
    }
}
