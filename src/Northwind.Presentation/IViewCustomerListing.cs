/*
 * The listing page's side of ListCustomersPresenter: the presenter reads paging and sort requests,
 * writes the sort state and customer count back, and passes in the rows to show.
 */
using System.Collections.Generic;
using Northwind.Data.DTO;

namespace Northwind.Presentation.ViewInterfaces
{
    /// <summary>
    /// A paged, sortable list of customers.
    /// </summary>
    public interface IViewCustomerListing : IBaseView
    {
        bool IsPagingEnabled { get; }
        int PageSize { get; }
        int CurrentPageIndex { get; }
        string SortPropertyName { get; }
        string PrevSortPropertyName { get; set; }
        bool SortAscending { get; set; }
        int TotalCustomers { set; }
        bool PageIndexChanged { get; }
        void DisplayData(IEnumerable<Customer> dataSource);
    }
}
