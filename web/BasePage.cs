using System;
using System.Collections.Generic;
using Northwind.Business.DataInterfaces;
using Northwind.Presentation.ViewInterfaces;
using System.Web.UI;

/// <summary>
/// Base for pages that build presenters and views in OnInit and load views on the first request
/// only. Subclasses must return a non-null Views list, since OnLoad enumerates it.
/// </summary>
public abstract class BasePage : System.Web.UI.Page
{
    /// <summary>
    /// Creates all presenters utilized within this page
    /// </summary>
    protected abstract void CreatePresenters();

    /// <summary>
    /// Initializes all views used within this page
    /// </summary>
    protected abstract void InitializeViews();

    /// <summary>
    /// Gets all the views that are to be refreshed each time a post back
    /// is initiated from the client.
    /// </summary>
    protected abstract List<IBaseView> Views { get; }

    /// <summary>
    /// Gets the DAO factory to use within this page.
    /// </summary>
    protected IDaoFactory DaoFactory
    {
        // Builds a new factory on every get, so callers should keep the returned instance rather
        // than reading this property repeatedly.
        get { return Util.CreateFactoryInstance(); }
    }

    /// <summary>
    /// Helper method that should be used by child pages instead of overriding the
    /// OnInit() method.  We do not want anyone to override OnInit() since this is 
    /// our base class that provides the base behavior for many other child pages.
    /// </summary>
    protected override void OnInit(EventArgs e)
    {
        base.OnInit(e);
        // Presenters are created before views are initialized, so views can rely on their
        // presenters already existing.
        this.CreatePresenters();
        this.InitializeViews();
    }

    /// <summary>
    /// On each post back from the client, initialize the views in the page
    /// if it's their first time to be rendered.
    /// </summary>
    /// <param name="e"></param>
    protected override void OnLoad(EventArgs e)
    {
        base.OnLoad(e);
        // On post backs the views are not reinitialized, so state restored from the post back is
        // not overwritten.
        if (!this.IsPostBack)
        {
            foreach (IBaseView bv in this.Views)
            {
                bv.InitializeView();
            }
        }
    }
}
