/*
 * Materializes EF Core queries without change tracking in one of three ways: capped at 25 rows, in
 * full, or as a single page together with the total row count.
 */
using Lanronix.SivitCare.Api.Model.Dto;
using Lanronix.SivitCare.Api.Model.Dto.FilterDto;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace Lanronix.SivitCare.Api.Utils.Extensions;

/// <summary>
/// Extension FilterExtension
///
/// </summary>
public static class FilterExtension
{
    public static async Task<List<T>> ToTakeListAsync<T>([NotNull] this IQueryable<T> source) where T : class
    {
        return await source.Take(25).AsNoTracking().ToListAsync();
    }

    public static async Task<List<T>> ToTakeListAsync<T>([NotNull] this IQueryable<T> source, bool all)
        where T : class
    {
        // all = true loads every row; otherwise the 25-row cap from the overload above applies.
        return await (all ? source.AsNoTracking().ToListAsync() : source.ToTakeListAsync());
    }

    public static async Task<PagedListDto<T>> ToPagedListAsync<T>([NotNull] this IQueryable<T> source, QueryStringFilterDto filter) where T : class
    {
        // The total is counted over the whole query before paging. For example, page 3 with size
        // 20 skips 40 rows and takes the next 20.
        var count = source.Count();
        return new PagedListDto<T>(await source.Skip((filter.PageNumber - 1) * filter.PageSize).Take(filter.PageSize)
            .AsNoTracking().ToListAsync(), count, filter.PageNumber, filter.PageSize);
    }
}
