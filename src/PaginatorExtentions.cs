/*
 * Extension entry points that pick a Paginator constructor by source type. IList and IEnumerable
 * sources go to the in-memory constructor, and IQueryable sources go to the query constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Sellerix.Paginator
{
    public static class PaginatorExtentions
    {
        /// <summary>
        /// Returns the whole list as one page. Passing the count as totalCount skips Skip/Take, and
        /// Page defaults to 1.
        /// </summary>
        public static IPaginator<TR> Paginate<T, TR>(this IList<T> list, Func<T, TR> convertTo)
            where T : class
            where TR : class =>
            new Paginator<T, TR>(list, list.Count, null, convertTo, totalCount: list.Count);

        /// <summary>
        /// No totalCount is passed, so the list is sliced by countOfRow and page.
        /// </summary>
        public static IPaginator<TR> Paginate<T, TR>(this IList<T> list, int countOfRow, int? page, Func<T, TR> convertTo)
            where T : class
            where TR : class =>
            new Paginator<T, TR>(list, countOfRow, page, convertTo);

        public static IPaginator<TR> Paginate<TEntity, TR>(this IEnumerable<TEntity> entities, int countOfRow, int? page, Func<TEntity, TR> convertTo, bool onlyCount = false, int? totalCount = null)
            where TEntity : class
            where TR : class =>
            new Paginator<TEntity, TR>(entities, countOfRow, page, convertTo, onlyCount, totalCount);

        /// <summary>
        /// IQueryable is more specific than IEnumerable, so queries resolve here and are paged by
        /// the query provider.
        /// </summary>
        public static IPaginator<TR> Paginate<TEntity, TR>(this IQueryable<TEntity> entities, int countOfRow, int? page, Func<TEntity, TR> convertTo, bool onlyCount = false, int? totalCount = null)
            where TEntity : class
            where TR : class =>
            new Paginator<TEntity, TR>(entities, countOfRow, page, convertTo, onlyCount, totalCount);
    }
}
