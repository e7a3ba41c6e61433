using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Backend;
using Host;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.Hosting;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GarleRo.Tests
{
    /// <summary>The app in the phone stand-in, against the backend stand-in on a free loopback port, with its own local folder.</summary>
    public sealed class AppRun : IDisposable
    {
        readonly WebApplication backend;
        public string Folder { get; } = Path.Combine(Path.GetTempPath(), "garlero-" + Guid.NewGuid().ToString("N"));
        public string BaseUri { get; }
        public Phone Phone { get; private set; }

        public AppRun()
        {
            // The test thread blocks while it plays the phone's main thread, and the backend shares the
            // pool: enough threads keep the app's requests from waiting on the pool's slow growth.
            ThreadPool.SetMinThreads(32, 32);
            Directory.CreateDirectory(Folder);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Folder);
            backend = BackendApp.Create(new[] { "--urls", "http://127.0.0.1:0" });
            backend.Start();
            BaseUri = backend.Urls.First() + "/";
        }

        /// <summary>A started app in which Jane has logged in.</summary>
        public static AppRun SignedIn()
        {
            var run = new AppRun();
            run.Start();
            run.Do("type 1 jane@example.com", "type 2 splash123", "tap 4");
            return run;
        }

        public string Read(string file) => File.ReadAllText(Path.Combine(Folder, file));

        /// <summary>Starts the app; returns the first screen.</summary>
        public string Start(bool live = false)
        {
            Phone = new Phone(BaseUri, live);
            return screen = Phone.Start();
        }

        string screen = "";

        /// <summary>Types the lines one by one; returns the output of the last.</summary>
        public string Do(params string[] lines) => screen = lines.Select(Phone.Do).ToList().Last();

        /// <summary>Taps (or types into, with a value) the first element of the last screen whose line holds the text.</summary>
        public string On(string text, string value = null)
        {
            var lines = screen.Split('\n').Where(l => System.Text.RegularExpressions.Regex.IsMatch(l, @"^\s*\d+\. ")).ToList();
            var line = lines.FirstOrDefault(l => l.Substring(l.IndexOf(". ") + 2).StartsWith(text)) ?? lines.First(l => l.Contains(text));
            string number = line.Trim().Split('.')[0];
            return Do(value == null ? "tap " + number : (line.Contains("Pick") ? "pick " : "type ") + number + " " + value);
        }

        /// <summary>Pushes a page as the app's own callers do (for pages whose callers are not taken in yet).</summary>
        public string Open(Xamarin.Forms.Page page)
        {
            Xamarin.Forms.Application.Current.MainPage.Navigation.PushAsync(page);
            return Do("wait 0");
        }

        public string Get(string path) => Task.Run(() => new System.Net.Http.HttpClient().GetStringAsync(BaseUri + path)).Result;

        /// <summary>The backend's answer to the older login, for a user's email and password.</summary>
        public string Login(string email, string password) => Task.Run(async () => await (await new System.Net.Http.HttpClient().PostAsync(BaseUri + "api/SQL/Login",
            new System.Net.Http.FormUrlEncodedContent(new System.Collections.Generic.Dictionary<string, string> { ["email"] = email, ["password"] = password }))).Content.ReadAsStringAsync()).Result;

        /// <summary>Points the app's backend URLs at a loopback port where nothing listens.</summary>
        public static void Unreachable()
        {
            var listener = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            listener.Start();
            App.BaseUri = "http://127.0.0.1:" + ((System.Net.IPEndPoint)listener.LocalEndpoint).Port + "/";
            listener.Stop();
        }

        public void Dispose()
        {
            Task.Run(() => backend.StopAsync()).Wait();
            Directory.Delete(Folder, true);
        }
    }
}
