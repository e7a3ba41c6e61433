/*
 * Holds a named category whose Select flag is stored through BaseVM's SetProperty, while Name
 * stays a plain property.
 */
namespace GarleRo
{
    public class CategoryModel : BaseVM
    {
        bool select;
        public string Name { get; set; }
        public bool Select
        {
            get
            {
                return select;
            }
            set
            {
                SetProperty(ref select, value);
            }
        }
    }
}
