/*
 * xUnit tests fix the expected paging of lists, lazy sequences and queryables: total, page size,
 * page number and the converted page items. They also cover count-only mode, supplied totals, a
 * missing converter, the total-only constructor and Dynamics. Sources are the strings "1" to "n"
 * and the converter prefixes "#", so each expected item shows which source position landed on the
 * page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace Sellerix.Paginator.Tests
{
    public class PaginatorTests
    {
        /// <summary>
        /// The prefix shows that every item passed through the converter.
        /// </summary>
        private static readonly Func<string, string> Convert = x => "#" + x;

        private static List<string> Names(int count) =>
            Enumerable.Range(1, count).Select(i => i.ToString()).ToList();

        /// <summary>
        /// The yield loop hides the list behind an iterator, so these cases are not passed an IList
        /// or IQueryable.
        /// </summary>
        private static IEnumerable<string> Sequence(int count)
        {
            foreach (var name in Names(count))
            {
                yield return name;
            }
        }

        private static void AssertPage(IPaginator<string> result, int total, int countOfRow, int page, params string[] items)
        {
            Assert.Equal(total, result.TotalCount);
            Assert.Equal(countOfRow, result.CountOfRow);
            Assert.Equal(page, result.Page);
            // An empty items array makes this expect an empty list, not a null one.
            Assert.Equal(items, result.List);
        }

        [Fact]
        public void WholeListIsOnePage()
        {
            AssertPage(Names(3).Paginate(Convert), 3, 3, 1, "#1", "#2", "#3");
        }

        [Fact]
        public void ListIsPagedBySizeAndNumber()
        {
            // With 25 items and size 10, page 3 skips 20 and leaves "#21" to "#25". A null page
            // number is expected to mean page 1.
            AssertPage(Names(25).Paginate(10, 3, Convert), 25, 10, 3, "#21", "#22", "#23", "#24", "#25");
            AssertPage(Names(25).Paginate(2, null, Convert), 25, 2, 1, "#1", "#2");
        }

        [Fact]
        public void SequenceIsPaged()
        {
            AssertPage(Sequence(5).Paginate(2, 2, Convert), 5, 2, 2, "#3", "#4");
        }

        [Fact]
        public void SequenceCountOnlyGivesTotalAndNoItems()
        {
            var result = Sequence(2).Paginate(5, 1, Convert, onlyCount: true);

            Assert.True(result.OnlyCount);
            AssertPage(result, 2, 5, 1);
        }

        [Fact]
        public void SequenceWithSuppliedTotalIsTakenAsThePageWithoutSkipping()
        {
            // The three given items are expected unskipped as page 4, and the supplied 10 replaces
            // the real count of 3.
            AssertPage(Sequence(3).Paginate(2, 4, Convert, totalCount: 10), 10, 2, 4, "#1", "#2", "#3");
        }

        [Fact]
        public void QueryIsPagedInItsProvider()
        {
            // Five items, size 2, page 3: skipping 4 leaves only "#5".
            AssertPage(Names(5).AsQueryable().Paginate(2, 3, Convert), 5, 2, 3, "#5");
        }

        [Fact]
        public void QueryCountOnlyLoadsItemsOnlyWhenTheTotalFitsOnePage()
        {
            // The total of 2 fits in one page of 5, so the items are expected to load even in
            // count-only mode.
            var fits = Names(2).AsQueryable().Paginate(5, 1, Convert, onlyCount: true);
            var exceeds = Names(6).AsQueryable().Paginate(5, 1, Convert, onlyCount: true);

            Assert.True(fits.OnlyCount);
            AssertPage(fits, 2, 5, 1, "#1", "#2");
            // The total of 6 exceeds the page size of 5, so only the count is expected and no
            // items.
            AssertPage(exceeds, 6, 5, 1);
        }

        [Fact]
        public void QueryWithSuppliedTotalStillSkipsToThePage()
        {
            // Unlike the sequence case, the query still skips (2 - 1) * 2 = 2 items, while the
            // total reads 40.
            AssertPage(Names(5).AsQueryable().Paginate(2, 2, Convert, totalCount: 40), 40, 2, 2, "#3", "#4");
        }

        [Fact]
        public void QueryWithPageSizeOfZeroOrLessGivesNoItems()
        {
            // A page size of 0 gives no items, yet the total of 3 is still expected.
            AssertPage(Names(3).AsQueryable().Paginate(0, 1, Convert), 3, 0, 1);
        }

        [Fact]
        public void QueryWithoutConverterLeavesListNull()
        {
            var result = Names(3).AsQueryable().Paginate<string, string>(2, 1, null);

            Assert.Equal(3, result.TotalCount);
            Assert.Null(result.List);
        }

        [Fact]
        public void KnownTotalOnly()
        {
            var result = new Paginator<string, string>(7);

            Assert.Equal(7, result.TotalCount);
            Assert.Equal(0, result.CountOfRow);
            Assert.Null(result.List);
        }

        [Fact]
        public void DynamicsHoldsThePageItems()
        {
            IPaginator result = Names(5).Paginate(2, 2, Convert);

            Assert.Equal(new object[] { "#3", "#4" }, result.Dynamics);
            // Dynamics is expected to be empty, not null, when List is null.
            Assert.Empty(new Paginator<string, string>(7).Dynamics);
            Assert.Empty(Names(3).AsQueryable().Paginate<string, string>(2, 1, null).Dynamics);
        }
    }
}
