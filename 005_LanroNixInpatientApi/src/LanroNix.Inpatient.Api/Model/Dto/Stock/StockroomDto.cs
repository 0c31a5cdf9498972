using LanroNix.Model.Dto.Abstractions;

namespace LanroNix.Inpatient.Api.Model.Dto.Stock;

public class StockroomDto : RaldezaDto
{
    public int Id { get; set; }
    public string Name { get; set; }
}
