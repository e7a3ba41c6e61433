/*
 * Turns app data into observable collections for gallery list views, and each GetGalleryInfo call
 * builds a new collection. ListViewGalleryInfoRepository walks the global product list and filters
 * it by the global view mode. It also prefixes a GPS marker to the titles of products whose GPS
 * value is positive. GPSListViewGalleryInfoRepository ignores the product data and builds four
 * fixed "Buy Now" entries from embedded images. It groups them under two category labels through
 * CreatedDate.
 */
using System;
using System.Collections.ObjectModel;
using Syncfusion.XForms;
using Xamarin.Forms;

namespace GarleRo
{
    public class ListViewGalleryInfoRepository
    {
        private String[] CreatedDates = new String[] { "My Handbags", "My Watches", "My Sunglasses", "My Shoes", "Other" };

        public ListViewGalleryInfoRepository()
        {

        }

        internal ObservableCollection<ListViewGalleryInfo> GetGalleryInfo()
        {
            ObservableCollection<ListViewGalleryInfo> galleryCollection = new ObservableCollection<ListViewGalleryInfo>();

            galleryCollection.Clear();

            // Products are read from the shared App._myProducts in list order, so the result
            // mirrors that order; the collection is filled only at call time and is not updated
            // afterwards.
            foreach (ProductFF product in App._myProducts)
            {

                // A product without an absolute image URL is listed with no picture.
                Uri.TryCreate(product.Image, UriKind.Absolute, out Uri url);

                string title;
                // In "FindFashion" mode only products with GPS greater than zero are listed; a
                // product with GPS 0 is skipped entirely, while in any other mode every product is
                // listed.
                if (App._viewMode == "FindFashion")
                {
                    if (product.GPS > 0)
                    {
                        // For Brand "Acme" and Description "Tote" the title becomes "Acme *GPS*"
                        // on one line and "Tote" on the next.
                        title = product.Brand + " *GPS*\n" + product.Description;

                        ListViewGalleryInfo galleryInfo = new ListViewGalleryInfo
                        {
                            Image = url == null ? null : ImageSource.FromUri(url),
                            ImageTitle = title,
                        };

                        galleryCollection.Add(galleryInfo);
                    }
                }
                else
                {
                    if (product.GPS > 0)
                    {
                        title = product.Brand + " *GPS*\n" + product.Description;

                    }
                    else
                    {
                        // Without GPS the title is just the brand, a newline and the description,
                        // e.g. "Acme" then "Tote".
                        title = product.Brand + "\n" + product.Description;

                    }

                    ListViewGalleryInfo galleryInfo = new ListViewGalleryInfo
                    {
                        Image = url == null ? null : ImageSource.FromUri(url),
                        ImageTitle = title,
                    };

                    galleryCollection.Add(galleryInfo);

                }

            }

            return galleryCollection;
        }

        private string GetCreatedDate(int pos)
        {
            if (pos <= 6)
            {
                return CreatedDates[0];
            }

            if (pos <= 12)
            {
                return CreatedDates[1];
            }

            if (pos <= 18)
            {
                return CreatedDates[2];
            }

            if (pos <= 24)
            {
                return CreatedDates[3];
            }

            return CreatedDates[4];
        }
    }

    public class GPSListViewGalleryInfoRepository
    {
        private String[] CreatedDates = new String[] { "Embeddable GPS", "Standalone GPS" };

        public GPSListViewGalleryInfoRepository()
        {

        }

        internal ObservableCollection<GPSListViewGalleryInfo> GetGalleryInfo()
        {
            ObservableCollection<GPSListViewGalleryInfo> galleryCollection = new ObservableCollection<GPSListViewGalleryInfo>();

            // i runs from 1 to 4, loading embedded resources GarleRo.Images.gps1.png through
            // gps4.png; the resource names must exist in the assembly under exactly that namespace
            // path.
            for (int i = 1; i <= 4; i++)
            {
                GPSListViewGalleryInfo galleryInfo = new GPSListViewGalleryInfo()
                {
                    Image = ImageSource.FromResource("GarleRo.Images.gps" + i.ToString() + ".png"),
                    ImageTitle = "Buy Now",
                    CreatedDate = GetCreatedDate(i),
                };

                galleryCollection.Add(galleryInfo);
            }

            return galleryCollection;
        }

        private string GetCreatedDate(int pos)
        {
            // Positions 1 and 2 map to "Embeddable GPS"; every other position, here 3 and 4, maps
            // to "Standalone GPS".
            if (pos <= 2)
            {
                return CreatedDates[0];
            }

            return CreatedDates[1];
        }
    }
}
