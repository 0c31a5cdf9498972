/*
 * Abstract paging base that filter requests extend. Without input it asks for the first page of
 * ten items.
 */
using LanroNix.Model.Dto.Abstractions;

namespace Lanronix.SivitCare.Api.Model.Dto.FilterDto
{
    public abstract class QueryStringFilterDto: RaldezaDto
    {
        /// <summary>
        /// These defaults apply only when nothing sets the property. No check on zero or negative
        /// values is declared here.
        /// </summary>
        public int PageNumber { get; set; } = 1;
        public int PageSize { get; set; } = 10;

    }
}
