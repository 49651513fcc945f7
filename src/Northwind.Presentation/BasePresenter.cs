namespace Northwind.Presentation
{
    /// <summary>
    /// Base of the presenters: TPresenter is the presenter itself, TDto what its view shows.
    /// </summary>
    public abstract class BasePresenter<TPresenter, TDto> where TPresenter : BasePresenter<TPresenter, TDto>
    {
        /// <summary>
        /// Fills the view on its page's first request.
        /// </summary>
        public abstract void InitializeView();
    }
}
