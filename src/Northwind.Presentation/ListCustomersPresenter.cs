using Northwind.Business.Data.Dao;
using Northwind.Business.DataInterfaces;
using Northwind.Data.DTO;
using Northwind.Presentation.ViewInterfaces;

namespace Northwind.Presentation
{
    /// <summary>
    /// Shows the customers page by page in the order that the view asks for.
    /// </summary>
    public class ListCustomersPresenter : BasePresenter<ListCustomersPresenter, Customer>
    {
        private readonly IViewCustomerListing _view;
        private readonly IDaoFactory _daoFactory;

        public ListCustomersPresenter(IViewCustomerListing view, IDaoFactory daoFactory)
        {
            _view = view;
            _daoFactory = daoFactory;
        }

        public override void InitializeView()
        {
            ShowCurrentPage();
        }

        public void ShowCurrentPage()
        {
            // A sort request on the column sorted last reverses it; another column starts ascending.
            // Paging keeps the order.
            if (!_view.PageIndexChanged && _view.SortPropertyName != null)
            {
                if (_view.SortPropertyName == _view.PrevSortPropertyName)
                {
                    _view.SortAscending = !_view.SortAscending;
                }
                else
                {
                    _view.SortAscending = true;
                    _view.PrevSortPropertyName = _view.SortPropertyName;
                }
            }

            ICustomerDao dao = _daoFactory.GetCustomerDao();
            int count = dao.GetCustomerCount();
            _view.TotalCustomers = count;
            _view.DisplayData(_view.IsPagingEnabled
                ? dao.GetCustomers(_view.SortPropertyName, _view.SortAscending, _view.CurrentPageIndex * _view.PageSize, _view.PageSize)
                : dao.GetCustomers(_view.SortPropertyName, _view.SortAscending, 0, count));
        }
    }
}
