/*
 * Builds the list of six image entries a rotator shows, chosen once in the constructor from the
 * static string ShopRegister.viewProduct. "Handbag", "Watch", "Sunglasses" and "Shoes" each map to
 * their own block of six file names, and null or any other value falls back to the Handbag block.
 * Later changes to viewProduct do not affect an instance that already exists.
 */
using System.Collections.Generic;

namespace GarleRo
{
    public class RotatorViewModel
    {
        /// <summary>
        /// Initialised inline so the list already exists when the constructor adds to it through
        /// the ImageCollection property.
        /// </summary>
        List<RotatorModel> imageCollection = new List<RotatorModel>();

        public RotatorViewModel()
        {
            // Matching is exact and case-sensitive, so "watch" falls to default. Each product gets
            // six consecutively numbered names: block n yields Image(6n+1) to Image(6n+6), so
            // "Watch" (n=1) gives Image7 to Image12.
            switch (ShopRegister.viewProduct)
            {
                case "Handbag":
                    ImageCollection.Add(new RotatorModel("Image1.png"));
                    ImageCollection.Add(new RotatorModel("Image2.png"));
                    ImageCollection.Add(new RotatorModel("Image3.png"));
                    ImageCollection.Add(new RotatorModel("Image4.png"));
                    ImageCollection.Add(new RotatorModel("Image5.png"));
                    ImageCollection.Add(new RotatorModel("Image6.png"));
                    break;

                case "Watch":
                    ImageCollection.Add(new RotatorModel("Image7.png"));
                    ImageCollection.Add(new RotatorModel("Image8.png"));
                    ImageCollection.Add(new RotatorModel("Image9.png"));
                    ImageCollection.Add(new RotatorModel("Image10.png"));
                    ImageCollection.Add(new RotatorModel("Image11.png"));
                    ImageCollection.Add(new RotatorModel("Image12.png"));
                    break;

                case "Sunglasses":
                    ImageCollection.Add(new RotatorModel("Image13.png"));
                    ImageCollection.Add(new RotatorModel("Image14.png"));
                    ImageCollection.Add(new RotatorModel("Image15.png"));
                    ImageCollection.Add(new RotatorModel("Image16.png"));
                    ImageCollection.Add(new RotatorModel("Image17.png"));
                    ImageCollection.Add(new RotatorModel("Image18.png"));
                    break;

                case "Shoes":
                    ImageCollection.Add(new RotatorModel("Image19.png"));
                    ImageCollection.Add(new RotatorModel("Image20.png"));
                    ImageCollection.Add(new RotatorModel("Image21.png"));
                    ImageCollection.Add(new RotatorModel("Image22.png"));
                    ImageCollection.Add(new RotatorModel("Image23.png"));
                    ImageCollection.Add(new RotatorModel("Image24.png"));
                    break;

                // A null product yields the same six entries as the default branch, so the list is
                // never left empty.
                case null:
                    ImageCollection.Add(new RotatorModel("Image1.png"));
                    ImageCollection.Add(new RotatorModel("Image2.png"));
                    ImageCollection.Add(new RotatorModel("Image3.png"));
                    ImageCollection.Add(new RotatorModel("Image4.png"));
                    ImageCollection.Add(new RotatorModel("Image5.png"));
                    ImageCollection.Add(new RotatorModel("Image6.png"));
                    break;

                default:
                    ImageCollection.Add(new RotatorModel("Image1.png"));
                    ImageCollection.Add(new RotatorModel("Image2.png"));
                    ImageCollection.Add(new RotatorModel("Image3.png"));
                    ImageCollection.Add(new RotatorModel("Image4.png"));
                    ImageCollection.Add(new RotatorModel("Image5.png"));
                    ImageCollection.Add(new RotatorModel("Image6.png"));
                    break;
            }
        }

        /// <summary>
        /// The setter swaps the whole list rather than copying it. Assigning null makes later reads
        /// return null.
        /// </summary>
        public List<RotatorModel> ImageCollection
        {
            get => imageCollection; 
            set { imageCollection = value; }
        }
    }
}
