/*
 * Base for view models that tell bound views when a property changes. SetProperty stores the new
 * value and raises PropertyChanged only when the value actually differs.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace GarleRo
{
    /// <summary>Base for models whose changes bound views follow.</summary>
    public class BaseVM : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected bool SetProperty<T>(ref T field, T value, [CallerMemberName] string propertyName = "")
        {
            // When the values are equal, the field stays as it is, no event is raised and the
            // method returns false. CallerMemberName fills in the calling property's name.
            if (EqualityComparer<T>.Default.Equals(field, value))
                return false;
            field = value;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            return true;
        }
    }
}

namespace GarleRo.Enum
{
    public enum ItemType { Swimwear, Toy, Accessory }
}
