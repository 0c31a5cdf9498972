/*
 * Holds an optional date range for filtering, where either bound may be left null.
 */
namespace Lanronix.SivitCare.Api.Model.Dto;

public class DateFilterDto
{
    public DateTime? StartDate { get; set; }
    public DateTime? EndDate { get; set; }
}
