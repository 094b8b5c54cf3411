/*
 * Contracts for one page of converted results plus the paging numbers that describe it, with an
 * untyped view for callers that only need objects.
 */
using System.Collections.Generic;

namespace Sellerix.Paginator
{
    public interface IPaginator
    {
        int TotalCount { get; }
        int CountOfRow { get; }
        int Page { get; }
        bool OnlyCount { get; }
        /// <summary>
        /// Items of the page as objects, for callers that don't know the element type.
        /// </summary>
        IEnumerable<object> Dynamics { get; }
    }

    public interface IPaginator<TR> : IPaginator
    {
        IList<TR> List { get; }
    }
}
