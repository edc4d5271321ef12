// Stand-in for Xamarin.Forms' Android platform (Forms.Init, FormsMaterial, FormsApplicationActivity).
// It renders nothing: it runs Xamarin.Forms on the main looper, follows the page the app shows and
// answers what a renderer would (scrolls done, appearing and disappearing pages, the back key).
using System;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms
{
    public static class Forms
    {
        public static void Init(Context activity, Bundle bundle)
        {
            Device.PlatformServices = new AndroidPlatformServices();
            Device.Info = new AndroidDeviceInfo();
            // The idiom is fixed to Phone here, whereas Xamarin.Forms on Android picks phone or
            // tablet from the device.
            Device.SetIdiom(TargetIdiom.Phone);
            DependencyService.Register<ISystemResourcesProvider, AndroidSystemResources>();
        }
    }

    public static class FormsMaterial
    {
        /// <summary>Material renderers need nothing set up on a screen that draws nothing.</summary>
        public static void Init(Context context, Bundle bundle)
        {
        }
    }

    class AndroidSystemResources : ISystemResourcesProvider
    {
        public IResourceDictionary GetSystemResources() => new ResourceDictionary();
    }

    /// <summary>A 1080 x 2340 pixel phone screen at density 2.75.</summary>
    class AndroidDeviceInfo : DeviceInfo
    {
        /// <summary>
        /// The screen size is fixed here rather than read from the device.
        /// </summary>
        public override Size PixelScreenSize => new Size(1080, 2340);
        public override Size ScaledScreenSize => new Size(1080 / ScalingFactor, 2340 / ScalingFactor);
        public override double ScalingFactor => 2.75;
    }

    class LooperTicker : Ticker
    {
        Timer timer;

        protected override void EnableTimer()
        {
            timer = new Timer(_ => Looper.MainLooper.Post(() => SendSignals()), null, 0, 16);
        }

        protected override void DisableTimer()
        {
            timer?.Dispose();
            timer = null;
        }
    }

    class AndroidPlatformServices : IPlatformServices
    {
        public bool IsInvokeRequired => !Looper.MainLooper.IsCurrentThread;

        /// <summary>
        /// Always Light in this stub, while Xamarin.Forms follows the system's dark or light
        /// setting.
        /// </summary>
        public OSAppTheme RequestedTheme => OSAppTheme.Light;

        public string RuntimePlatform => Device.Android;

        public void BeginInvokeOnMainThread(Action action) => Looper.MainLooper.Post(action);

        public Ticker CreateTicker() => new LooperTicker();

        public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();

        public string GetHash(string input) => GetMD5Hash(input);

        public string GetMD5Hash(string input)
        {
            using (var md5 = MD5.Create())
                return string.Concat(md5.ComputeHash(Encoding.UTF8.GetBytes(input)).Select(b => b.ToString("x2")));
        }

        /// <summary>Android's named sizes, in scaled pixels.</summary>
        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
        {
            switch (size)
            {
                case NamedSize.Micro: return 10;
                case NamedSize.Medium: return 17;
                case NamedSize.Large: return 22;
                case NamedSize.Body: return 16;
                case NamedSize.Header: return 96;
                case NamedSize.Title: return 24;
                case NamedSize.Subtitle: return 16;
                case NamedSize.Caption: return 12;
                default: return 14;
            }
        }

        /// <summary>
        /// Gives Color.Default for every name, unlike Xamarin.Forms, which looks up Android system
        /// colors.
        /// </summary>
        public Color GetNamedColor(string name) => Color.Default;

        public Task<System.IO.Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) =>
            new HttpClient().GetStreamAsync(uri);

        public IIsolatedStorageFile GetUserStoreForApplication() =>
            throw new NotSupportedException("The phone stand-in has no isolated storage.");

        /// <summary>
        /// Only prints the URI, whereas Xamarin.Forms starts an activity to open it.
        /// </summary>
        public void OpenUriAction(Uri uri) => Console.WriteLine("[open] " + uri);

        public void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            Timer timer = null;
            timer = new Timer(_ => Looper.MainLooper.Post(() =>
            {
                if (!callback())
                    timer.Dispose();
            }), null, interval, interval);
        }

        /// <summary>
        /// Only prints, while Xamarin.Forms finishes the activity.
        /// </summary>
        public void QuitApplication() => Console.WriteLine("[quit]");

        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) =>
            new SizeRequest(new Size(0, 0));
    }
}

namespace Xamarin.Forms.Platform.Android
{
    public class FormsApplicationActivity : Activity
    {
        Application application;

        /// <summary>The page the screen shows: the application's main page.</summary>
        public Page ShownPage { get; private set; }

        protected void LoadApplication(Application application)
        {
            this.application = application;
            application.PropertyChanged += (sender, e) =>
            {
                if (e.PropertyName == nameof(Application.MainPage))
                    Show(application.MainPage);
            };
            Show(application.MainPage);
        }

        void Show(Page page)
        {
            if (page == ShownPage)
                return;
            var old = ShownPage;
            ShownPage = page;
            ((IPageController)old)?.SendDisappearing();
            if (page == null)
                return;
            page.DescendantAdded += (sender, e) => Hook(e.Element);
            Follow(page);
            ((IPageController)page).SendAppearing();
        }

        /// <summary>Reports each scroll of a shown ScrollView done, as a renderer does once it has scrolled.</summary>
        static void Follow(Element element)
        {
            Hook(element);
            foreach (var child in ((IElementController)element).LogicalChildren)
                Follow(child);
        }

        static void Hook(Element element)
        {
            if (element is IScrollViewController scroll)
                scroll.ScrollToRequested += (sender, e) => Looper.MainLooper.Post(scroll.SendScrollFinished);
        }

        protected override void OnStart()
        {
            base.OnStart();
            application?.SendStart();
        }

        public override void OnBackPressed()
        {
            // When the shown page does not report the back key as handled, the activity finishes
            // at once.
            if (ShownPage?.SendBackButtonPressed() != true)
                Finish();
        }
    }
}
