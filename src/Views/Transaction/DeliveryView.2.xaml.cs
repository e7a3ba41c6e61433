namespace GarleRo.Views.Transaction {
    using Xamarin.Forms;
    using Xamarin.Forms.Internals;
    using Xamarin.Forms.Xaml;
    using GarleRo.Services.Interfaces;
    using GarleRo.ViewModels.Transaction;
    using GarleRo.Utils;
    using GarleRo.Utils.Themes;
    using Syncfusion.SfPullToRefresh.XForms;
    using GarleRo.CustomControls;
    using GarleRo.Entities.Transaction;
    using GarleRo.ViewModels;
    using GarleRo.Controllers;
    using GarleRo.Entities;

    [XamlCompilation(XamlCompilationOptions.Compile)]
    [Preserve(AllMembers = true)]
    public partial class DeliveryView : ContentView {
        #region constructors and destructors
        /// <summary>
        /// XAML pages and the Xamarin linker need this public parameterless constructor to create
        /// the view; the Preserve attribute keeps it from being stripped.
        /// </summary>
        public DeliveryView() {
            // Builds the compiled XAML tree, so named elements stay null until this call returns.
            InitializeComponent();
        }
        #endregion

    }
}
