/*
 * Turns one page of items plus paging numbers into a list that also reports total pages and
 * whether neighbouring pages exist.
 */
using Lanronix.SivitCare.Api.Model.Interfaces;

namespace Lanronix.SivitCare.Api.Model.Dto;

/// <summary>
/// Inherits from List, so the instance is itself the page's items and the paging values ride along
/// as properties.
/// </summary>
public class PagedListDto<T> : List<T>, IPagedListDto
{
    public PagedListDto(IEnumerable<T> items, int count, int pageNumber, int pageSize)
    {
        TotalCount = count;
        PageSize = pageSize;
        CurrentPage = pageNumber;
        // Division is done in double so the remainder rounds up: 45 items at 10 per page gives
        // 4.5, which becomes 5 pages, while 0 items gives 0 pages; pageSize must be positive for a
        // finite result.
        TotalPages = (int)Math.Ceiling(count / (double)pageSize);
        // Count is taken as given rather than derived from items, so TotalCount can exceed the
        // list's own Count.
        AddRange(items);
    }

    public int CurrentPage { get; }
    public int TotalPages { get; }
    public int PageSize { get; }
    public int TotalCount { get; }
    public bool HasPrevious => CurrentPage > 1;
    /// <summary>
    /// With 0 items TotalPages is 0, so page 1 reports no next page.
    /// </summary>
    public bool HasNext => CurrentPage < TotalPages;
}
