using GarleRo.Entities.Domain;
using GarleRo.Models;
using System.Collections.ObjectModel;
using Xamarin.Forms;

namespace GarleRo.Views.Messages
{
    public partial class MessagesHomePage : ContentPage
    {
        /// <summary>
        /// This overload leaves selectedDomainItems and owners unassigned.
        /// </summary>
        public MessagesHomePage()
        {
            InitializeComponent();
        }

        public MessagesHomePage(ObservableCollection<object> selectedModels, 
                                ObservableCollection<Owner> _owners)
        {
            InitializeComponent();

            // The caller's collections are stored by reference, so either side sees later
            // additions or removals.
            selectedDomainItems = selectedModels;

            owners = _owners;
        }
    }
}
