/*
 * Builds one page of results from either an in-memory sequence or an IQueryable and converts each
 * item with a caller-supplied function. TotalCount and the paging values are set once in a
 * constructor. When the caller supplies totalCount, the in-memory constructor treats the input as
 * the page itself. The queryable constructor always applies Skip/Take to the query.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Sellerix.Paginator
{
    public class Paginator<T, TR> : IPaginator<TR>
        where T : class
        where TR : class
    {
        public Paginator(IEnumerable<T> entities, int countOfRow, int? page, Func<T, TR> func, bool onlyCount = false, int? totalCount = null)
        {
            CountOfRow = countOfRow;
            Page = page ?? 1;
            // Materialises the sequence once, so that counting and paging do not enumerate it
            // twice.
            IList<T> entitiesList = entities as IList<T> ?? entities.ToList();
            TotalCount = totalCount ?? entitiesList.Count;
            OnlyCount = onlyCount;
            if (!OnlyCount)
            {
                // With totalCount given, the input is taken as already paged and is used whole.
                // Otherwise a page is cut out: countOfRow 10, page 3 skips 20 items and takes 10.
                IEnumerable<T> listWithPage = totalCount == null
                    ? entitiesList.Skip(CountOfRow * (Page - 1)).Take(CountOfRow)
                    : entitiesList;
                List = listWithPage
                    .Select(func)
                    .ToList();
            }
            else
            {
                List = new List<TR>();
            }
        }

        public Paginator(IQueryable<T> entities, int countOfRow, int? page, Func<T, TR> func = null, bool onlyCount = false, int? totalCount = null)
        {
            CountOfRow = countOfRow;
            Page = page ?? 1;
            TotalCount = totalCount ?? entities.Count();
            OnlyCount = onlyCount;
            // Rows are fetched unless the row count is zero or negative. In count-only mode, rows
            // are still fetched when the total fits in one page, e.g. total 4 with countOfRow 10.
            if (CountOfRow > 0 && (!OnlyCount || TotalCount <= CountOfRow))
            {
                List<T> listWithPage = entities
                    .Skip(CountOfRow * (Page - 1))
                    .Take(CountOfRow)
                    .ToList();
                // With no converter, List is null rather than empty, although the page was
                // queried.
                List = func != null
                    ? listWithPage.Select(func).ToList()
                    : null;
            }
            else
            {
                List = new List<TR>();
            }
        }

        /// <summary>
        /// Only TotalCount is set; List stays null and Page is 0.
        /// </summary>
        public Paginator(int totalCount)
        {
            TotalCount = totalCount;
        }

        public int TotalCount { get; }
        public int CountOfRow { get; }
        public int Page { get; }
        public bool OnlyCount { get; }
        /// <summary>
        /// Each read copies List into a new list, and a null List gives an empty one.
        /// </summary>
        public IEnumerable<object> Dynamics => (List ?? Enumerable.Empty<TR>()).ToList();
        public IList<TR> List { get; }
    }
}
