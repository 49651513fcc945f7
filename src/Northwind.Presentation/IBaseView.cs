namespace Northwind.Presentation.ViewInterfaces
{
    /// <summary>
    /// A view that its page initialises on the first request.
    /// </summary>
    public interface IBaseView
    {
        void InitializeView();
    }
}
