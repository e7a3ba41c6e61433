/*
 * Base view model implementing INotifyPropertyChanged through one helper: OnPropertyChanged fills
 * in the caller's member name, so IsBusy's setter raises a change event naming IsBusy on every
 * assignment, including unchanged values.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace GarleRo.ViewModels
{
    public class ShopBaseViewModel : INotifyPropertyChanged
    {
        bool isBusy = false;
        public bool IsBusy
        {
            get { return isBusy; }
            set
            {
                isBusy = value;
                OnPropertyChanged();
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged([CallerMemberName] string propertyName = "") =>
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
}
