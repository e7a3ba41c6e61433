/*
 * Holds one FeedbackViewModel, created with a null argument on first access and reused after that.
 */
using GarleRo.DataService;
using GarleRo.ShoppingCart.BackupServices;
using Autofac;

namespace GarleRo;

public static class ViewModelLocator
{
	private static FeedbackViewModel feedbackVM;
	private static bool UseDesignTime { get {return false;} }

	public static FeedbackViewModel FeedbackViewModel => feedbackVM ?? (feedbackVM = new FeedbackViewModel(null));
}
