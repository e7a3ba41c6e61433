/*
 * Wraps one image string for a rotator; the constructor stores it through the Image property,
 * which can be reassigned later.
 */
namespace GarleRo
{
    public class RotatorModel
    {
        string _image;

        public RotatorModel(string imagestr)
        {
            Image = imagestr;
        }
        public string Image
        {
            get
            {
                return _image;
            }
            set
            {
                _image = value;
            }
        }
    }
}
