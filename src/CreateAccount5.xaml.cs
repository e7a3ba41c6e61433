/*
 * Runs one page of a sign-up flow: a music list that can switch into a multi-select mode. The
 * constructor binds the list and header to one SelectionViewModel and attaches tap gestures to the
 * edit and cancel images. Those taps, and a long press on an item, all lead to
 * UpdateSelectionTemplate, which switches the list between no selection and multiple selection and
 * updates the header text and which images are visible. In multiple mode, the selection-changed
 * handler keeps each item's IsSelected flag and the count header in step with the list.
 */
using Rg.Plugins.Popup.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using SelectionMode = Syncfusion.ListView.XForms.SelectionMode;

namespace GarleRo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CreateAccount5 : ContentPage
    {
        TapGestureRecognizer editImageTapped;
        TapGestureRecognizer cancelImageTapped;
        /// <summary>
        /// This view model is the binding source for both listView and headerGrid, so header and
        /// title values set on it show up in the header grid.
        /// </summary>
        public SelectionViewModel ViewModel { get; set; }
        public CreateAccount5()
        {
            InitializeComponent ();
            ViewModel = new SelectionViewModel();
            listView.BindingContext = ViewModel;
            // The list takes its items straight from the view model's MusicInfo collection.
            listView.ItemsSource = ViewModel.MusicInfo;
            headerGrid.BindingContext = ViewModel;
            editImageTapped = new TapGestureRecognizer();
            editImageTapped.Command = new Command(EditImageTapped);
            selectionEditImage.GestureRecognizers.Add(editImageTapped);
            cancelImageTapped = new TapGestureRecognizer();
            cancelImageTapped.Command = new Command(CancelImageTapped);
            selectionCancelImage.GestureRecognizers.Add(cancelImageTapped);
        }

        void EditImageTapped()
        {
            UpdateSelectionTemplate();
        }
        void CancelImageTapped()
        {
            // Each picked item's IsSelected flag is reset before the list is cleared, because
            // after Clear there would be nothing left to loop over.
            for (int i = 0; i < listView.SelectedItems.Count; i++)
            {
                ((MusicInfo)listView.SelectedItems[i]).IsSelected = false;
            }
            listView.SelectedItems.Clear();
            UpdateSelectionTemplate();
        }

        
        void UpdateSelectionTemplate()
        {
            // Takes the multi-select branch when items are already picked or the edit image is
            // showing, which is the state before multi-select starts. Otherwise it returns to no
            // selection. For example, tapping edit while it is visible takes the first branch and
            // hides it. Tapping cancel afterwards, with the edit image hidden and the selection
            // cleared, takes the else branch.
            if (listView.SelectedItems.Count>0||selectionEditImage.IsVisible)
            {
                listView.SelectionMode = SelectionMode.Multiple;
                listView.SelectionBackgroundColor = Color.Transparent;
                listView.SelectedItems.Clear();
                // The selection was cleared just above, so this sets the header to "0 Selected".
                ViewModel.HeaderInfo = listView.SelectedItems.Count.ToString()+" Selected";
                ViewModel.TitleInfo = "";
                ViewModel.IsVisible = true;
                selectionEditImage.IsVisible = false;
            }
            else
            {
                listView.SelectionMode = SelectionMode.None;
                // Outside multi-select, the selection highlight goes back to a fixed light grey,
                // RGB 228, 228, 228.
                listView.SelectionBackgroundColor = Color.FromRgb(228, 228, 228);
                ViewModel.HeaderInfo = "";
                ViewModel.TitleInfo = "Music Library";
                ViewModel.IsVisible = false;
                selectionEditImage.IsVisible = true;
            }
        }
        private void ListView_ItemHolding(object sender, Syncfusion.ListView.XForms.ItemHoldingEventArgs e)
        {
            // Only switch modes on a hold when not already in multi-select, because
            // UpdateSelectionTemplate would clear the current picks.
            if (listView.SelectionMode != SelectionMode.Multiple)
            {
                UpdateSelectionTemplate();
            }
        }
        void ListView_OnSelectionChanged(object sender, Syncfusion.ListView.XForms.ItemSelectionChangedEventArgs e)
        {
            // The count header and the IsSelected flags change only in multi-select mode.
            if (listView.SelectionMode == SelectionMode.Multiple)
            {
                ViewModel.HeaderInfo = listView.SelectedItems.Count.ToString()+" Selected";
                // Items added to the selection are marked selected, and removed items are
                // unmarked, so the flags match the list's selection.
                for (int i = 0; i < e.AddedItems.Count; i++)
                {
                    (e.AddedItems[i] as MusicInfo).IsSelected = true;
                }
                for (int i = 0; i < e.RemovedItems.Count; i++)
                {
                    (e.RemovedItems[i] as MusicInfo).IsSelected = false;
                }
            }
        }
        private async void Continue_Clicked(object sender, System.EventArgs e)
        {
            // Each of these buttons pushes a newly created page rather than popping back.
            await Navigation.PushAsync(new CreateAccount6());
        }

        private async void Back_Clicked(object sender, System.EventArgs e)
        {

            await Navigation.PushAsync(new CreateAccount4());
        }

        private async void Home_Clicked(object sender, System.EventArgs e)
        {
            // HomePage is given an auth data object whose fields are all set to null.
            NetworkAuthData authData = new NetworkAuthData()
            {
                Logo = null,
                Picture = null,
                Foreground = null,
                Background = null,
                Name = null,
                Id = null,
            };

            await Navigation.PushAsync(new HomePage(authData));
        }

        private async void Pref_Clicked(object sender, System.EventArgs e)
        {
            await Navigation.PushAsync(new CreateAccount());
        }
    }
}
