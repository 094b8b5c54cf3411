/*
 * Builds seven products and pages them as a list, a filtered sequence and a queryable. The runs
 * vary the page size, page number, count-only flag, supplied total and converter, and print each
 * result through one helper. The last run reads the same kind of result through the non-generic
 * interface's Dynamics.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Sellerix.Paginator.Example
{
    public class Product
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }

    public static class Program
    {
        public static void Main()
        {
            // Ids run 1 to 7, so pages of size 3 hold 3, 3 and 1 items.
            List<Product> products = Enumerable.Range(1, 7)
                .Select(i => new Product { Id = i, Name = "Product " + i })
                .ToList();
            Func<Product, string> convertTo = p => p.Id + ":" + p.Name;

            Print("whole list", products.Paginate(convertTo));
            Print("list, page 2 of size 3", products.Paginate(3, 2, convertTo));
            // Where yields a plain sequence rather than a list, so page 3 of size 3 is the last
            // page, holding only product 7.
            Print("sequence, page 3 of size 3", products.Where(p => p.Id > 0).Paginate(3, 3, convertTo));
            Print("sequence, count only", products.Where(p => p.Id > 0).Paginate(3, 1, convertTo, onlyCount: true));
            // Only two items are passed, but the stated total of 8 is reported as the total.
            Print("sequence, supplied total", products.Take(2).Paginate(2, 4, convertTo, totalCount: 8));
            Print("query, page 2 of size 4", products.AsQueryable().Paginate(4, 2, convertTo));
            Print("query, count only", products.AsQueryable().Paginate(10, 1, convertTo, onlyCount: true));
            Print("query, supplied total", products.AsQueryable().Paginate(2, 2, convertTo, totalCount: 50));
            // A null converter gives nothing to infer the type arguments from, so they are written
            // out.
            Print("query, no converter", products.AsQueryable().Paginate<Product, string>(2, 1, null));
            Print("known total", new Paginator<Product, string>(products.Count));
            IPaginator page = products.Paginate(3, 1, convertTo);
            Console.WriteLine("dynamics: total {0}, page size {1}, page {2}, items [{3}]", page.TotalCount,
                page.CountOfRow, page.Page, string.Join(", ", page.Dynamics));
        }

        private static void Print(string title, IPaginator<string> result)
        {
            // List can be null, so it is printed as "null" rather than joined.
            Console.WriteLine("{0}: total {1}, page size {2}, page {3}, items {4}", title, result.TotalCount,
                result.CountOfRow, result.Page, result.List == null ? "null" : "[" + string.Join(", ", result.List) + "]");
        }
    }
}
