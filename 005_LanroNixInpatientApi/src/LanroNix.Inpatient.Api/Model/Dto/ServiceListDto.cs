/*
 * An Id and Name pair used to list services.
 */
using LanroNix.Model.Dto.Abstractions;
using LanroNix.Inpatient.Ef.Entities;

namespace LanroNix.Inpatient.Api.Model.Dto;

public class ServiceListDto : RaldezaDto
{
    public decimal Id { get; set; }
    public string Name { get; set; }
}
