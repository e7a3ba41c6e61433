// The phone stand-in: plays the Xamarin.Forms platform (main thread, timers, alerts, appearing pages),
// prints the current page as numbered text and carries out the user's commands on it.
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using GarleRo;
using GarleRo.DependencyServices;
using GarleRo.Views.Home;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Host
{
    public class Phone : SynchronizationContext, IPlatformServices, ISystemResourcesProvider, ICloseApplication, IPhotoPickerService, GarleRo.DataService.IMediaService, IObserver<DiagnosticListener>, IObserver<KeyValuePair<string, object>>
    {
        readonly BlockingCollection<(SendOrPostCallback, object)> queue = new BlockingCollection<(SendOrPostCallback, object)>();
        readonly StringBuilder log = new StringBuilder();
        readonly int mainThread = Environment.CurrentManagedThreadId;
        List<Page> shown = new List<Page>();
        List<(string Text, Action<string, string> Act)> items = new List<(string, Action<string, string>)>();
        TaskCompletionSource<bool> pendingAlert;
        (string Accept, string Cancel) pendingButtons;
        int requestsInFlight;
        readonly List<string> photos = new List<string>();
        bool inItem;
        View scanner;
        static Phone current;

        public bool Closed { get; private set; }

        public Phone(string backend, bool live = false)
        {
            App.MockDataService = !live;
            Xamarin.Essentials.Connectivity.Restart();
            App.BaseUri = backend.EndsWith("/") ? backend : backend + "/";
            SetSynchronizationContext(this);
            Device.PlatformServices = this;
            Device.SetIdiom(TargetIdiom.Phone);
            Plugin.Media.CrossMedia.NextPhoto = null;
            DependencyService.RegisterSingleton<ISystemResourcesProvider>(this);
            DependencyService.RegisterSingleton<ICloseApplication>(this);
            DependencyService.RegisterSingleton<IPhotoPickerService>(this);
            DependencyService.RegisterSingleton<GarleRo.DataService.IMediaService>(this);
            DiagnosticListener.AllListeners.Subscribe(this);
            // One phone at a time answers the app's alerts.
            if (current != null)
                MessagingCenter.Unsubscribe<Page, AlertArguments>(current, Page.AlertSignalName);
            current = this;
            MessagingCenter.Subscribe<Page, AlertArguments>(this, Page.AlertSignalName, (page, alert) => OnAlert(alert));
            Plugin.SimpleAudioPlayer.CrossSimpleAudioPlayer.Played += (sender, e) => { if (current == this) log.AppendLine("SOUND (beep)"); };
        }

        /// <summary>Creates and starts the app; returns what the screen shows.</summary>
        public string Start()
        {
            var app = new App();
            app.SendStart();
            return Settle();
        }

        /// <summary>Carries out one command line; returns what happened and the screen after it.</summary>
        public string Do(string line)
        {
            string[] parts = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length == 0)
                return Settle();
            try
            {
                if (pendingAlert != null)
                {
                    string answer = line.Trim();
                    bool yes = answer.Equals("yes", StringComparison.OrdinalIgnoreCase) || answer == pendingButtons.Accept;
                    if (!yes && !answer.Equals("no", StringComparison.OrdinalIgnoreCase) && answer != pendingButtons.Cancel)
                        return "answer the alert first: " + pendingButtons.Accept + " / " + pendingButtons.Cancel + "\n";
                    var alert = pendingAlert;
                    pendingAlert = null;
                    alert.SetResult(yes);
                    return Settle();
                }
                int n = parts.Length > 1 && int.TryParse(parts[1], out int k) ? k : 0;
                string rest = parts.Length > 2 ? parts[2] : "";
                switch (parts[0])
                {
                    case "tap":
                    case "type":
                    case "check":
                    case "pick":
                        if (n < 1 || n > items.Count)
                            log.AppendLine("no element " + parts[1]);
                        else if (parts[0] == "type" && !items[n - 1].Text.StartsWith("Entry") || parts[0] == "pick" && !items[n - 1].Text.StartsWith("Pick"))
                            log.AppendLine("element " + n + " takes no " + parts[0]);
                        else
                            items[n - 1].Act(parts[0], parts[0] == "type" || parts[0] == "pick" ? rest : "");
                        break;
                    case "back":
                        var nav = Application.Current.MainPage.Navigation;
                        if (nav.ModalStack.Count > 0)
                            nav.PopModalAsync();
                        else if (!Application.Current.MainPage.SendBackButtonPressed())
                            CloseApp();
                        break;
                    case "menu":
                        var flyout = Chain().OfType<MasterDetailPage>().LastOrDefault();
                        if (flyout == null)
                            log.AppendLine("no menu here");
                        else
                            flyout.IsPresented = true;
                        break;
                    case "tab":
                        var tabs = Chain().OfType<TabbedPage>().LastOrDefault();
                        if (tabs == null || n < 1 || n > tabs.Children.Count)
                            log.AppendLine("no tab " + (parts.Length > 1 ? parts[1] : ""));
                        else
                            tabs.CurrentPage = tabs.Children[n - 1];
                        break;
                    case "scan":
                        if (scanner == null)
                            log.AppendLine("no scanner here");
                        else
                            scanner.GetType().GetMethod("RaiseScanResult").Invoke(scanner, new object[] { line.Trim().Substring(5) });
                        break;
                    case "photo":
                        Plugin.Media.CrossMedia.NextPhoto = Path.GetFullPath(parts[1]);
                        photos.Add(Plugin.Media.CrossMedia.NextPhoto);
                        Xam.Plugins.OnDeviceCustomVision.CrossImageClassifier.NextTag = parts.Length > 2 ? parts[2] : null;
                        break;
                    case "offline":
                    case "online":
                        Xamarin.Essentials.Connectivity.SetNetworkAccess(parts[0] == "online" ? Xamarin.Essentials.NetworkAccess.Internet : Xamarin.Essentials.NetworkAccess.None);
                        break;
                    case "wait":
                        Pump(n);
                        break;
                    default:
                        log.AppendLine("unknown command: " + parts[0]);
                        break;
                }
            }
            catch (Exception e)
            {
                log.AppendLine("UNHANDLED " + e.GetBaseException().GetType().Name + ": " + e.GetBaseException().Message);
            }
            return Settle();
        }

        // ---- the main thread ----

        public override void Post(SendOrPostCallback d, object state) => queue.Add((d, state));

        public override void Send(SendOrPostCallback d, object state)
        {
            if (Environment.CurrentManagedThreadId == mainThread)
            {
                d(state);
                return;
            }
            using var done = new ManualResetEventSlim();
            Post(s => { try { d(s); } finally { done.Set(); } }, state);
            done.Wait();
        }

        /// <summary>Runs posted work until the app has been idle (no work, no request in flight) for a quarter second and ms have passed.</summary>
        void Pump(int ms = 0)
        {
            var clock = Stopwatch.StartNew();
            var idle = Stopwatch.StartNew();
            while (clock.ElapsedMilliseconds < 20000)
            {
                if (Volatile.Read(ref requestsInFlight) > 0)
                    idle.Restart();
                if (queue.TryTake(out var work, 25))
                {
                    idle.Restart();
                    try
                    {
                        work.Item1(work.Item2);
                    }
                    catch (Exception e)
                    {
                        log.AppendLine("UNHANDLED " + e.GetBaseException().GetType().Name + ": " + e.GetBaseException().Message);
                    }
                }
                else if (idle.ElapsedMilliseconds >= 250 && clock.ElapsedMilliseconds >= ms)
                    break;
            }
        }

        string Settle()
        {
            for (int round = 0; round < 10; round++)
            {
                Pump();
                if (Closed || !ShowPages())
                    break;
            }
            string output = log.ToString() + (Closed ? "(the app has closed)\n" : Render());
            log.Clear();
            return output;
        }

        // ---- pages ----

        /// <summary>The pages on screen, outermost first: the top modal page, else the main page, and the pages each one shows.</summary>
        List<Page> Chain()
        {
            var chain = new List<Page>();
            var modal = Application.Current.MainPage.Navigation.ModalStack;
            Page page = modal.Count > 0 ? modal[modal.Count - 1] : Application.Current.MainPage;
            while (page != null)
            {
                chain.Add(page);
                if (page is NavigationPage navigationPage)
                    page = navigationPage.CurrentPage;
                else if (page is MasterDetailPage flyout)
                {
                    if (flyout.IsPresented)
                        chain.Add(flyout.Master);
                    page = flyout.Detail;
                }
                else if (page is TabbedPage tabbed)
                    page = tabbed.CurrentPage;
                else
                    page = null;
            }
            return chain;
        }

        /// <summary>Makes the pages on screen appear and those gone disappear; true when anything changed.</summary>
        bool ShowPages()
        {
            var chain = Chain();
            foreach (var page in chain.Concat(chain.OfType<NavigationPage>().SelectMany(p => p.Navigation.NavigationStack)))
                page.IsPlatformEnabled = true;
            bool changed = false;
            foreach (var page in shown.Except(chain).Reverse())
            {
                page.SendDisappearing();
                changed = true;
            }
            foreach (var page in chain.Except(shown))
            {
                page.SendAppearing();
                changed = true;
            }
            shown = chain;
            return changed;
        }

        /// <summary>
        /// Alerts without both buttons are answered at once with false, whereas a device waits for
        /// the user to dismiss them.
        /// </summary>
        void OnAlert(AlertArguments alert)
        {
            log.AppendLine("ALERT " + alert.Title + ": " + alert.Message + " [" + string.Join("/", new[] { alert.Accept, alert.Cancel }.Where(b => b != null)) + "]");
            if (alert.Accept != null && alert.Cancel != null)
            {
                pendingAlert = alert.Result;
                pendingButtons = (alert.Accept, alert.Cancel);
            }
            else
                alert.SetResult(false);
        }

        // ---- the screen ----

        string Render()
        {
            items = new List<(string, Action<string, string>)>();
            scanner = null;
            var chain = Chain();
            var page = chain.FirstOrDefault(p => p is MasterDetailPage f && f.IsPresented) is MasterDetailPage open ? open.Master : chain[chain.Count - 1];
            var screen = new StringBuilder("== " + page.GetType().Name + (string.IsNullOrEmpty(page.Title) ? "" : " \"" + page.Title + "\"") + "\n");
            if (chain.OfType<TabbedPage>().LastOrDefault() is TabbedPage tabs && tabs.Children.Count > 0 && !(page is HomePageMaster))
                screen.AppendLine("   tabs: " + string.Join(" | ", tabs.Children.Select((t, i) => (i + 1) + " " + t.Title + (t == tabs.CurrentPage ? "*" : ""))));
            if (page is ContentPage)
                foreach (var child in ((IElementController)page).LogicalChildren.ToList())
                    Walk(child, screen, "");
            if (pendingAlert != null)
                screen.AppendLine("(answer the alert: " + pendingButtons.Accept + " / " + pendingButtons.Cancel + ")");
            return screen.ToString();
        }

        void Add(StringBuilder screen, string indent, string text, Action<string, string> act)
        {
            text = text?.Replace("\n", " / ");
            items.Add((text, act));
            screen.AppendLine(indent + items.Count + ". " + text);
        }

        void Walk(Element element, StringBuilder screen, string indent)
        {
            if (element is VisualElement visual && !visual.IsVisible)
                return;
            var view = element as View;
            var tappable = view?.GestureRecognizers.OfType<TapGestureRecognizer>().FirstOrDefault();
            Action<string, string> tap = tappable == null ? null : (_, _) => Tap(tappable, view);
            switch (element)
            {
                case Label label:
                    string text = label.FormattedText != null ? string.Concat(label.FormattedText.Spans.Select(s => s.Text)) : label.Text;
                    var spanTap = label.FormattedText?.Spans.SelectMany(span => span.GestureRecognizers.OfType<TapGestureRecognizer>()).FirstOrDefault();
                    if (tap == null && spanTap != null)
                        tap = (_, _) => Tap(spanTap, label);
                    if (!string.IsNullOrEmpty(text))
                        Add(screen, indent, text, tap ?? ((_, _) => { }));
                    return;
                case Button button:
                    string caption = button.Text ?? (element.GetType().GetProperty("Content")?.GetValue(element) as Label)?.Text;
                    Add(screen, indent, "[" + caption + "]", (_, _) => ((IButtonController)button).SendClicked());
                    return;
                case Picker picker:
                    var choices = picker.ItemsSource?.Cast<object>().ToList() ?? new List<object>();
                    Add(screen, indent, "Pick \"" + picker.Title + "\": " + picker.SelectedItem + " (" + string.Join(" / ", choices) + ")",
                        (_, value) => picker.SelectedItem = choices.FirstOrDefault(c => c?.ToString() == value));
                    return;
                case InputView input:
                    string placeholder = (input as Entry)?.Placeholder ?? (input as Editor)?.Placeholder ?? "";
                    Add(screen, indent, "Entry \"" + placeholder + "\": " + input.Text, (command, value) => { if (command == "type") input.Text = value; });
                    return;
                case Image image when inItem:
                    string picture = (image.Source as UriImageSource)?.Uri?.ToString() ?? (image.Source as FileImageSource)?.File;
                    if (picture != null)
                        Add(screen, indent, "image " + picture, tap ?? ((_, _) => { }));
                    return;
                case WebView web:
                    Add(screen, indent, "Web page: " + (web.Source as UrlWebViewSource)?.Url, (_, _) => { });
                    return;
                case CheckBox box:
                    Add(screen, indent, (box.IsChecked ? "[x] " : "[ ] ") + element.GetType().GetProperty("Text")?.GetValue(element), (_, _) => box.IsChecked = !box.IsChecked);
                    return;
                case Xamarin.Forms.Shapes.Shape shape when inItem && shape.Stroke != null:
                    Add(screen, indent, "(outlined)", (_, _) => { });
                    return;
                case RadioButton radio:
                    Add(screen, indent, (radio.IsChecked ? "(x) " : "( ) ") + radio.Content, (_, _) => radio.IsChecked = true);
                    return;
            }
            var type = element.GetType();
            if (type.Name == "ZXingScannerView")
            {
                scanner = (View)element;
                screen.AppendLine(indent + "(camera scanner" + ((bool)type.GetProperty("IsScanning").GetValue(element) ? ", scanning)" : ", off)"));
                return;
            }
            if (type.Name == "SfCalendar")
            {
                foreach (var calendarEvent in (type.GetProperty("DataSource").GetValue(element) as IEnumerable)?.Cast<object>() ?? Enumerable.Empty<object>())
                    Add(screen, indent, "- " + calendarEvent, (_, _) => { });
                return;
            }
            if (type.GetProperty("PrimaryFormattedText")?.GetValue(element) is FormattedString step)
            {
                Add(screen, indent, "step " + string.Concat(step.Spans.Select(span => span.Text)) + " (" + type.GetProperty("Status").GetValue(element) + ")", (_, _) => { });
                return;
            }
            if (type.Name == "SfPullToRefresh")
                Add(screen, indent, "(pull to refresh)", (_, _) => type.GetMethod("RaiseRefreshing").Invoke(element, null));
            if (type.Name == "SfComboBox")
            {
                var choices = (type.GetProperty("DataSource").GetValue(element) as IEnumerable)?.Cast<object>().ToList() ?? new List<object>();
                var selected = type.GetProperty("SelectedItem");
                Add(screen, indent, "Pick: " + selected.GetValue(element) + " (" + string.Join(" / ", choices) + ")",
                    (_, value) => selected.SetValue(element, choices.FirstOrDefault(c => c?.ToString() == value)));
                return;
            }
            if (type.GetProperty("BadgeText")?.GetValue(element) is string badge && badge != "")
                screen.AppendLine(indent + "(badge " + badge + ")");
            if (type.Name == "SfBarcode")
            {
                Add(screen, indent, "QR code: " + type.GetProperty("Text").GetValue(element), tap ?? ((_, _) => { }));
                return;
            }
            if (type.GetProperty("ItemsSource")?.GetValue(element) is IEnumerable source && type.GetProperty("ItemTemplate") != null)
            {
                WalkList(element, source, screen, indent);
                return;
            }
            if (tap != null)
                Add(screen, indent, "(tap) " + element.GetType().Name + " " + Describe(element), tap);
            foreach (var child in ((IElementController)element).LogicalChildren.ToList())
                Walk(child, screen, indent);
        }

        /// <summary>What a tappable element shows: its first text or picture.</summary>
        static string Describe(Element element) => element switch
        {
            Label label => label.Text,
            Image image => (image.Source as FileImageSource)?.File ?? (image.Source as UriImageSource)?.Uri?.ToString(),
            _ => ((IElementController)element).LogicalChildren.Select(Describe).FirstOrDefault(text => !string.IsNullOrEmpty(text)),
        };

        void WalkList(Element list, IEnumerable source, StringBuilder screen, string indent)
        {
            var template = list.GetType().GetProperty("ItemTemplate").GetValue(list) as DataTemplate;
            var dataSource = list.GetType().GetProperty("DataSource")?.GetValue(list);
            var descriptor = (dataSource?.GetType().GetProperty("GroupDescriptors")?.GetValue(dataSource) as IEnumerable)?.Cast<object>().FirstOrDefault();
            var groupBy = descriptor?.GetType().GetProperty("PropertyName").GetValue(descriptor) as string;
            var all = source.Cast<object>().ToList();
            if (groupBy != null)
                all = all.OrderBy(item => all.FindIndex(other => Equals(Key(other, groupBy), Key(item, groupBy)))).ToList();
            object group = null;
            int index = 0;
            foreach (var item in all)
            {
                if (groupBy != null && !Equals(Key(item, groupBy), group))
                {
                    group = Key(item, groupBy);
                    screen.AppendLine(indent + "# " + group);
                }
                int position = index++;
                var chosen = template is DataTemplateSelector selector ? selector.SelectTemplate(item, list) : template;
                object content = chosen?.CreateContent();
                var view = content is ViewCell cell ? cell.View : content as View;
                string text = item?.ToString();
                try
                {
                    if (view != null)
                    {
                        view.Parent = list;
                        view.BindingContext = item;
                    }
                }
                catch (ArgumentException)
                {
                    // A value the template cannot take here (a device path as an image URI, which the
                    // device's runtime reads as a file URI and .NET does not): the item shows as itself.
                    view = null;
                }
                var inner = new List<(string Text, Action<string, string> Act)>();
                if (view != null)
                {
                    var outer = items;
                    items = new List<(string, Action<string, string>)>();
                    inItem = true;
                    Walk(view, new StringBuilder(), "");
                    inItem = false;
                    inner = items;
                    items = outer;
                    text = string.Join(" | ", inner.Select(i => i.Text));
                }
                Add(screen, indent, "- " + text, (_, _) => TapItem(list, item, position));
                // The item's own buttons and fields can be used one by one.
                foreach (var action in inner.Where(i => i.Text.StartsWith("[") || i.Text.StartsWith("(tap)") || i.Text.StartsWith("Entry") || i.Text.StartsWith("Pick")))
                    Add(screen, indent + "    ", action.Text, action.Act);
            }
        }

        static object Key(object item, string property) => item?.GetType().GetProperty(property)?.GetValue(item);

        static void TapItem(Element list, object item, int position)
        {
            if (list is Xamarin.Forms.ListView listView)
            {
                listView.SelectedItem = item;
                listView.NotifyRowTapped(position, null);
            }
            else if (list is SelectableItemsView collection)
                collection.SelectedItem = item;
            else
                list.GetType().GetMethod("RaiseItemTapped")?.Invoke(list, new[] { item });
        }

        static void Tap(TapGestureRecognizer recognizer, View view)
        {
            typeof(TapGestureRecognizer).GetMethod("SendTapped", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(recognizer, new object[] { view });
        }

        // ---- platform services ----

        public bool IsInvokeRequired => Environment.CurrentManagedThreadId != mainThread;

        /// <summary>
        /// Always Light in this stub, whereas on a device Xamarin.Forms reports the system's light
        /// or dark setting.
        /// </summary>
        public OSAppTheme RequestedTheme => OSAppTheme.Light;

        public string RuntimePlatform => Device.Android;

        public void BeginInvokeOnMainThread(Action action) => Post(_ => action(), null);

        public Ticker CreateTicker() => new PhoneTicker();

        public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();

        public string GetHash(string input) => Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(input)));

        public string GetMD5Hash(string input) => GetHash(input);

        /// <summary>
        /// Named sizes are fixed numbers here (Large 18, anything unlisted 14), unlike a device,
        /// where they come from the platform's own values.
        /// </summary>
        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes) => size switch
        {
            NamedSize.Micro => 10,
            NamedSize.Small or NamedSize.Caption => 12,
            NamedSize.Large => 18,
            NamedSize.Title => 24,
            _ => 14,
        };

        /// <summary>
        /// Every name gives Color.Default here, unlike a device, where platform color names resolve
        /// to real colors.
        /// </summary>
        public Color GetNamedColor(string name) => Color.Default;

        public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => new HttpClient().GetStreamAsync(uri, cancellationToken);

        public IIsolatedStorageFile GetUserStoreForApplication() => new AppStore();

        /// <summary>
        /// Only writes an OPEN line to the log, so nothing is opened, unlike a device, where the
        /// system opens the address.
        /// </summary>
        public void OpenUriAction(Uri uri) => log.AppendLine("OPEN " + uri);

        /// <summary>
        /// The callback is posted to the queue, so it runs only while Pump drains it, and stops
        /// once it returns false.
        /// </summary>
        public void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            Timer timer = null;
            timer = new Timer(_ => Post(__ => { if (!callback()) timer.Dispose(); }, null), null, interval, interval);
        }

        public void QuitApplication() => CloseApp();

        /// <summary>
        /// Every native view measures 100 by 20 whatever the constraints, unlike a device, where
        /// the native control is measured.
        /// </summary>
        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => new SizeRequest(new Size(100, 20));

        /// <summary>
        /// The dictionary is empty here, so system style keys such as TitleStyle find nothing; a
        /// device supplies those styles.
        /// </summary>
        public IResourceDictionary GetSystemResources() => new ResourceDictionary();

        public void CloseApp() => Closed = true;

        public event EventHandler<MediaEventArgs> OnMediaAssetLoaded;

        /// <summary>The photo library holds the photos given so far, each reported in turn.</summary>
        public Task RetrieveMediaAssetsAsync(CancellationToken cancellationToken)
        {
            foreach (var photo in photos)
            {
                cancellationToken.ThrowIfCancellationRequested();
                OnMediaAssetLoaded?.Invoke(this, new MediaEventArgs(new MediaAssest { PreviewPath = photo, IsSelectable = true }));
            }
            return Task.CompletedTask;
        }

        /// <summary>The photo library gives the photo of the last `photo` command, once.</summary>
        public Task<Stream> GetImageStreamAsync()
        {
            string path = Plugin.Media.CrossMedia.NextPhoto;
            Plugin.Media.CrossMedia.NextPhoto = null;
            return Task.FromResult<Stream>(path == null ? null : File.OpenRead(path));
        }

        // ---- requests in flight, so that a command's screen waits for the answers ----

        public void OnNext(DiagnosticListener listener)
        {
            if (listener.Name == "HttpHandlerDiagnosticListener")
                listener.Subscribe(this, name => name.StartsWith("System.Net.Http.HttpRequestOut"));
        }

        public void OnNext(KeyValuePair<string, object> value)
        {
            if (value.Key.EndsWith(".Start"))
                Interlocked.Increment(ref requestsInFlight);
            else if (value.Key.EndsWith(".Stop"))
                Interlocked.Decrement(ref requestsInFlight);
        }

        public void OnCompleted()
        {
        }

        public void OnError(Exception error)
        {
        }

        /// <summary>The app's own storage (Xamarin.Forms keeps its image cache there), in the local data folder.</summary>
        class AppStore : IIsolatedStorageFile
        {
            static string Full(string path) => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "app-store", path);

            public Task CreateDirectoryAsync(string path) => Task.FromResult(Directory.CreateDirectory(Full(path)));

            public Task<bool> GetDirectoryExistsAsync(string path) => Task.FromResult(Directory.Exists(Full(path)));

            public Task<bool> GetFileExistsAsync(string path) => Task.FromResult(File.Exists(Full(path)));

            public Task<DateTimeOffset> GetLastWriteTimeAsync(string path) => Task.FromResult(new DateTimeOffset(File.GetLastWriteTimeUtc(Full(path))));

            public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access) => OpenFileAsync(path, mode, access, FileShare.Read);

            public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access, FileShare share) => Task.FromResult<Stream>(new FileStream(Full(path), mode, access, share));
        }

        /// <summary>
        /// Enabling and disabling do nothing, so this ticker sends no frames, unlike a device,
        /// whose ticker drives animations every frame.
        /// </summary>
        class PhoneTicker : Ticker
        {
            protected override void EnableTimer()
            {
            }

            protected override void DisableTimer()
            {
            }
        }
    }
}
