/*
 * Keeps the email text and a flag for whether that email is invalid, and raises a property-changed
 * notification only when either value actually changes, so bound views refresh without redundant
 * updates.
 */
namespace GarleRo.ViewModels.Forms
{
    [Xamarin.Forms.Internals.PreserveAttribute(AllMembers = true)]
    public class LoginViewModel : ShopBaseViewModel
    {
        private string email;
        private bool isInvalidEmail;        

        public string Email
        {
            get
            {
                return email;
            }

            set
            {
                if (email == value)
                {
                    return;
                }

                email = value;
                OnPropertyChanged("Email");
            }
        }

        /// <summary>
        /// Nothing in this class sets the flag, so something else must set it;
        /// SettingsPageViewModel reads it and skips the password update while it is true.
        /// </summary>
        public bool IsInvalidEmail
        {
            get
            {
                return isInvalidEmail;
            }

            set
            {
                if (isInvalidEmail == value)
                {
                    return;
                }

                isInvalidEmail = value;
                OnPropertyChanged("IsInvalidEmail");
            }
        }

        public LoginViewModel()
        {

        }       
    }
}
