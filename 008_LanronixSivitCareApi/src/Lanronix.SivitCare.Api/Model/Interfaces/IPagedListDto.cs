/*
 * Read-only paging metadata: all six members are getters, so the interface exposes page position
 * and totals without letting callers set them.
 */
namespace Lanronix.SivitCare.Api.Model.Interfaces
{
  public interface IPagedListDto
  {
    int CurrentPage { get; }
    int TotalPages { get; }
    int PageSize { get; }
    int TotalCount { get; }
    bool HasPrevious { get; }
    bool HasNext { get; }
  }
}
