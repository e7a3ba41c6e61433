/*
 * Base view model that keeps a reference to its page for derived classes.
 */
using MvvmHelpers;
using Xamarin.Forms;

namespace GarleRo;

public class ViewModelBase : BaseViewModel
{
    protected Page page;
    public ViewModelBase(Page page)
    {
        this.page = page;
    }
}
