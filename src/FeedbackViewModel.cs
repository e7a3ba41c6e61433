/*
 * The review models and the view model for the feedback list. The view model reads every review
 * from an embedded JSON resource once, shows a page of them, and appends the next page each time
 * more are requested. Selecting a review shows its name and comment in an alert on the main page.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows.Input;
using Newtonsoft.Json;
using Xamarin.Forms;

namespace GarleRo
{
    /// <summary>A customer's review of a product.</summary>
    public class Review
    {
        public string ProfileImage { get; set; }
        public string CustomerName { get; set; }
        public DateTime ReviewedDate { get; set; }
        public double Rating { get; set; }
        public List<ReviewImage> Images { get; set; }
        public string Comment { get; set; }
    }

    public class ReviewImage
    {
        public string Image { get; set; }
    }

    /// <summary>The product whose reviews show.</summary>
    public class ProductReviews
    {
        public ObservableCollection<Review> Reviews { get; set; }
    }

    /// <summary>The reviews of the feedback view: the first few, more on request; a tapped review shows in full.</summary>
    public class FeedbackViewModel : ViewModelBase
    {
        /// <summary>
        /// Number of reviews shown at first and added by each load-more request.
        /// </summary>
        const int PageSize = 10;
        readonly List<Review> allReviews;

        public FeedbackViewModel(Page page) : base(page)
        {
            // The resource name must match an embedded resource in the App assembly.
            using var reader = new StreamReader(typeof(App).Assembly.GetManifestResourceStream("GarleRo.MockData.reviews.json"));
            allReviews = JsonConvert.DeserializeObject<List<Review>>(reader.ReadToEnd());
            // Only the first page goes into the observable collection, and the rest stay in
            // allReviews.
            ProductDetail = new ProductReviews { Reviews = new ObservableCollection<Review>(allReviews.Take(PageSize)) };
            ItemSelectedCommand = new Command<Review>(async review =>
                await Application.Current.MainPage.DisplayAlert(review.CustomerName, review.Comment, "OK"));
            LoadMoreCommand = new Command(() =>
            {
                // Skips the reviews already shown. Example: with 25 reviews, the first request
                // adds 10 (making 20), the next adds 5, and later requests add nothing.
                foreach (var review in allReviews.Skip(ProductDetail.Reviews.Count).Take(PageSize))
                    ProductDetail.Reviews.Add(review);
            });
        }

        public ProductReviews ProductDetail { get; }

        public ICommand ItemSelectedCommand { get; }

        public ICommand LoadMoreCommand { get; }
    }
}
