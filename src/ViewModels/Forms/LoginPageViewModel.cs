/*
 * Runs a login screen: it checks the entered email and password, posts them as a form to a login
 * endpoint, and on success copies the returned user's id, email and name into static App fields
 * before making a home page the new main page. Commands created in the constructor route taps to
 * the handler methods, and any problem is shown as an alert. When Remember is set, the credentials
 * and user details are written to files in local application data. A separate path fetches the
 * current user's members, maps them to Product objects and joins one code per product into
 * App._myCode, so it relies on App.CurrentUserId having been set by a login first.
 */
using GarleRo.Commands;
using GarleRo.DataService;
using GarleRo.Entities;
using GarleRo.ShoppingCart.Models;
using GarleRo.Views.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using PCLStorage;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using Xamarin.Forms;
namespace GarleRo.ViewModels.Forms
{
  /// <summary>
  /// The Preserve attribute on all members keeps the Xamarin linker from stripping members that are
  /// reached only through bindings or reflection.
  /// </summary>
  [Xamarin.Forms.Internals.Preserve(AllMembers = true)]
  public class LoginPageViewModel : LoginViewModel
  {
    private string password;
    private bool remember;
    private readonly IUserDataService userDataService;
    /// <summary>
    /// Instance client used only by GetMembersAsync; login requests go through the static client
    /// declared further down.
    /// </summary>
    private readonly HttpClient httpClient = new HttpClient();
    /// <summary>
    /// Cleared and refilled on each GetMembersAsync call, with one entry per mapped product in the
    /// same order.
    /// </summary>
    public List<string> qrCode = new List<string>();
    private ObservableCollection<Product> myMembers;

    /// <summary>
    /// Each command forwards its parameter to the matching private handler, so binding a button to
    /// a command is enough to trigger login, sign-up, password reset or social login.
    /// </summary>
    public LoginPageViewModel(IUserDataService userDataService)
    {
      this.userDataService = userDataService;
      this.LoginCommand = new DelegateCommand(this.LoginClicked);
      this.SignUpCommand = new DelegateCommand(this.SignUpClicked);
      this.ForgotPasswordCommand = new DelegateCommand(this.ForgotPasswordClicked);
      this.SocialMediaLoginCommand = new DelegateCommand(this.SocialLoggedIn);
    }

    public string Password
    {
      get => this.password;
      set
      {
        // Skipping equal values stops PropertyChanged from firing, so bound views refresh only on
        // real changes.
        if (this.password == value)
          return;
        this.password = value;
        this.OnPropertyChanged(nameof (Password));
      }
    }

    public bool Remember
    {
      get => this.remember;
      set
      {
        if (this.remember == value)
          return;
        this.remember = value;
        this.OnPropertyChanged(nameof (Remember));
      }
    }

    public DelegateCommand LoginCommand { get; set; }

    public DelegateCommand SignUpCommand { get; set; }

    public DelegateCommand ForgotPasswordCommand { get; set; }

    public DelegateCommand SocialMediaLoginCommand { get; set; }

    private async void LoginClicked(object obj)
    {
      try
      {
        // IsBusy stays true for the whole await chain, and the finally block clears it even when
        // login throws.
        this.IsBusy = true;
        if (!string.IsNullOrEmpty(this.Email) && !string.IsNullOrEmpty(this.Password) && !this.IsInvalidEmail)
          await this.DoLoginAsync(this.Email, this.Password);
        else if (string.IsNullOrEmpty(this.Email) && string.IsNullOrEmpty(this.password))
          await Application.Current.MainPage.DisplayAlert("Alert", "Please enter your email and password", "OK");
        else if (string.IsNullOrEmpty(this.Email))
          await Application.Current.MainPage.DisplayAlert("Alert", "Please enter your email address", "OK");
        else if (string.IsNullOrEmpty(this.password) && !this.IsInvalidEmail)
          await Application.Current.MainPage.DisplayAlert("Alert", "Please enter your password", "OK");
      }
      catch (Exception ex)
      {
        // Exceptions from the request or parsing, such as a network failure, surface as an alert
        // with their message instead of escaping the async void handler.
        await Application.Current.MainPage.DisplayAlert("Error", ex.Message, "OK");
      }
      finally
      {
        this.IsBusy = false;
      }
    }

    private async void SignUpClicked(object obj) => await Application.Current.MainPage.Navigation.PushAsync(new WebPage("https://member-signup.example/s/membership"));

    private async void ForgotPasswordClicked(object obj) => await Application.Current.MainPage.Navigation.PushAsync(new SimpleForgotPasswordPage());

    private void SocialLoggedIn(object obj)
    {
    }

    /// <summary>
    /// GetUserAsync returns Id -1 when the request or parsing fails, so any other id counts as a
    /// successful login.
    /// </summary>
    private async Task DoLoginAsync(string email, string password)
    {
      UserFF user = await LoginPageViewModel.GetUserAsync(App.BaseUri + "Zenrevan/Login", new FormUrlEncodedContent(new Dictionary<string, string> { ["username"] = email, ["password"] = password }));
      if (user.Id != -1)
      {
        NetworkAuthData networkAuthData = new NetworkAuthData();
        networkAuthData.Logo = null;
        networkAuthData.Picture = null;
        networkAuthData.Foreground = null;
        networkAuthData.Background = null;
        networkAuthData.Name = null;
        networkAuthData.Id = null;
        // The id goes into two App fields and the email and name into two more, which other pages
        // read after this one is replaced.
        App._userID = user.Id;
        App.CurrentUserId = user.Id;
        App.UserEmailId = user.Email;
        App.UserName = user.FullName;
        if (this.remember)
          this.saveRememberedLogin(email, password, user.Id.ToString(), user.FullName);
        // Assigning a new NavigationPage as MainPage discards the current stack, so going back
        // cannot return to the login page.
        Application.Current.MainPage = new NavigationPage(new Views.Home.MainHomePage());
      }
      else
        await Application.Current.MainPage.DisplayAlert("Alert", "Email address and/or password combination is incorrect.", "OK");
    }

    /// <summary>
    /// A null or empty result leaves MyMembers unchanged rather than clearing it.
    /// </summary>
    private async void GetMyMembers()
    {
      List<Product> members = await this.GetMembersAsync();
      if (members == null || members.Count <= 0)
        return;
      this.MyMembers = new ObservableCollection<Product>(members);
    }

    public ObservableCollection<Product> MyMembers
    {
      get => this.myMembers;
      set
      {
        if (this.myMembers == value)
          return;
        this.myMembers = value;
        this.OnPropertyChanged(nameof (MyMembers));
      }
    }

    /// <summary>
    /// Returns an empty list when the response or the deserialized list is null, and rethrows
    /// request and other errors to the caller. Each mapped product must have at least one preview
    /// image, because the first one is read for every item.
    /// </summary>
    public async Task<List<Product>> GetMembersAsync()
    {
      List<Product> Products = new List<Product>();
      this.qrCode.Clear();
      try
      {
        UriBuilder uriBuilder = new UriBuilder(App.BaseUri + "api/Member?user=" + App.CurrentUserId);
        HttpResponseMessage memberResult = await this.httpClient.GetAsync(uriBuilder.ToString());
        if (memberResult != null)
        {
          // Blocks on the read, since the result is taken synchronously inside the async method.
          string responseBody = memberResult.Content.ReadAsStringAsync().Result;
          if (responseBody != null)
          {
            List<ProductEntity> productEntityList = JsonConvert.DeserializeObject<List<ProductEntity>>(responseBody);
            if (productEntityList != null)
            {
              Products = AutoMapper.Mapper.Map<List<ProductEntity>, List<Product>>(productEntityList);
              Console.WriteLine("Member count is: " + Products.Count);
              if (Products.Count > 0 && Products[0].PreviewImages[0].Image != null)
                Console.WriteLine(Products[0].PreviewImages[0].Image);
              for (int index = 0; index < Products.Count; ++index)
              {
                if (Products[index].PreviewImages[0].Image != null)
                {
                  string image = Products[index].PreviewImages[0].Image;
                  // Drops the first 44 characters and keeps the rest; for example, a 50-character
                  // image path yields its last 6 characters.
                  string code = image.Substring(44, image.Length - 44);
                  this.qrCode.Add(code);
                }
                else
                  this.qrCode.Add("zenrevan-profile.png");
              }
            }
            // Joins the codes with commas, so ["ab", "cd"] becomes "ab,cd". If deserialization
            // produced null, the cleared list gives an empty string.
            App._myCode = string.Join(",", this.qrCode);
          }
        }
      }
      catch (HttpRequestException ex)
      {
        throw ex;
      }
      catch (Exception ex)
      {
        throw ex;
      }
      return Products;
    }

    /// <summary>
    /// Each call overwrites four files (email, password, id, full name) in local application data.
    /// It is async void, so DoLoginAsync does not wait for the writes to finish.
    /// </summary>
    private async void saveRememberedLogin(
      string email,
      string password,
      string id,
      string fullname)
    {
      string filename = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "splash_email.txt");
      if (!await LoginPageViewModel.IsFileExistAsync(filename))
        File.WriteAllText(filename, email);
      else
        File.WriteAllText(filename, email);
      filename = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "splash_pwd.txt");
      File.WriteAllText(filename, password);
      filename = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "splash_id.txt");
      File.WriteAllText(filename, id);
      filename = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "splash_fullname.txt");
      File.WriteAllText(filename, fullname);
    }

    /// <summary>
    /// Checks through PCLStorage, defaulting to the app's LocalStorage folder when no folder is
    /// given.
    /// </summary>
    public static async Task<bool> IsFileExistAsync(string fileName, IFolder rootFolder = null)
    {
      rootFolder = rootFolder ?? FileSystem.Current.LocalStorage;
      // Only a file counts; a folder with that name, or nothing at all, returns false.
      return await rootFolder.CheckExistsAsync(fileName) == ExistenceCheckResult.FileExists;
    }

    public static async Task<bool> IsFolderExistAsync(string folderName, IFolder rootFolder = null)
    {
      rootFolder = rootFolder ?? FileSystem.Current.LocalStorage;
      return await rootFolder.CheckExistsAsync(folderName) == ExistenceCheckResult.FolderExists;
    }

    /// <summary>
    /// Shared by every instance for login posts.
    /// </summary>
    private static HttpClient client = new HttpClient();

    private static async Task<UserFF> GetUserAsync(string path, HttpContent credentials)
    {
      // This default object, with Id -1 and empty strings, is what callers get back when the
      // status code is not a success or parsing fails early.
      UserFF user = new UserFF()
      {
        Id = -1,
        FullName = "",
        Email = "",
        Phone = "",
        Address1 = "",
        Address2 = "",
        City = "",
        State = "",
        Zipcode = "",
        Username = "",
        Password = ""
      };
      HttpResponseMessage response = await LoginPageViewModel.client.PostAsync(path, credentials);
      if (response.IsSuccessStatusCode)
      {
        try
        {
          // Expects a JSON object whose Records array holds the user as its first element.
          JObject json = JObject.Parse(await response.Content.ReadAsStringAsync());
          // If parsing throws after this line, the empty catch keeps the id and any fields already
          // set, so the result still looks like a successful login. A throw at or before this line
          // leaves Id at -1.
          user.Id = Convert.ToInt32(json["Records"][0]["id"]);
          user.FullName = Convert.ToString(json["Records"][0]["full_name"]);
          user.Email = Convert.ToString(json["Records"][0]["email"]);
          user.Phone = Convert.ToString(json["Records"][0]["phone"]);
          user.Address1 = Convert.ToString(json["Records"][0]["address_1"]);
          user.Address2 = Convert.ToString(json["Records"][0]["address_2"]);
          user.City = Convert.ToString(json["Records"][0]["city"]);
          user.State = Convert.ToString(json["Records"][0]["state"]);
          user.Zipcode = Convert.ToString(json["Records"][0]["zipcode"]);
          user.Username = Convert.ToString(json["Records"][0]["username"]);
          user.Password = Convert.ToString(json["Records"][0]["password"]);
        }
        catch (Exception)
        {
        }
      }
      return user;
    }
  }
}
