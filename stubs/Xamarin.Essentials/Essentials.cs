// Stand-in for Xamarin.Essentials' Android build: assembly Xamarin.Essentials 1.0.0.0, answering
// at run time in place of the served package, whose members it keeps with their exact
// signatures. The device is a stand-in phone; what the phone would do for the user (vibrate, open
// a page, a store or a browser) is written on the screen (standard output).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;

namespace Xamarin.Essentials
{
    public static class Platform
    {
        /// <summary>The extra of an app-action intent that names the shortcut.</summary>
        public const string AppActionIdExtra = "app_action_id";

        internal static Activity CurrentActivity { get; private set; }

        public static void Init(Activity activity, Bundle bundle) => CurrentActivity = activity;

        public static void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults)
        {
            // No permission request is ever pending on the stand-in phone.
        }

        public static void OnResume(Activity activity) => CurrentActivity = activity;

        public static void OnNewIntent(Intent intent)
        {
            if (intent?.Action != "ACTION_XE_APP_ACTION")
                return;
            var id = intent.GetStringExtra(AppActionIdExtra);
            var action = AppActions.Actions.FirstOrDefault(a => a.Id == id);
            if (action != null)
                AppActions.Raise(action);
        }
    }

    /// <summary>
    /// VersionString is the assembly version of the current activity's type, in three parts, and
    /// null before Init or OnResume has set an activity; the real AppInfo reads the package's
    /// versionName.
    /// </summary>
    public static class AppInfo
    {
        /// <summary>The version of the app that started the activity.</summary>
        public static string VersionString => Platform.CurrentActivity?.GetType().Assembly.GetName().Version.ToString(3);
    }

    public class FeatureNotSupportedException : NotSupportedException
    {
        public FeatureNotSupportedException() { }
        public FeatureNotSupportedException(string message) : base(message) { }
        public FeatureNotSupportedException(string message, Exception innerException) : base(message, innerException) { }
    }

    public class AppAction
    {
        public AppAction(string id, string title, string subtitle = null, string icon = null)
        {
            Id = id;
            Title = title;
            Subtitle = subtitle;
            Icon = icon;
        }

        public string Title { get; set; }
        public string Subtitle { get; set; }
        public string Id { get; set; }
        public string Icon { get; set; }
    }

    public class AppActionEventArgs : EventArgs
    {
        public AppActionEventArgs(AppAction appAction) => AppAction = appAction;

        public AppAction AppAction { get; }
    }

    public static class AppActions
    {
        internal static IReadOnlyList<AppAction> Actions { get; private set; } = new AppAction[0];

        public static event EventHandler<AppActionEventArgs> OnAppAction;

        public static Task SetAsync(params AppAction[] actions)
        {
            Actions = actions.ToList();
            return Task.CompletedTask;
        }

        internal static void Raise(AppAction action) => OnAppAction?.Invoke(null, new AppActionEventArgs(action));
    }

    public enum DisplayOrientation { Unknown, Portrait, Landscape }

    public enum DisplayRotation { Unknown, Rotation0, Rotation90, Rotation180, Rotation270 }

    public readonly struct DisplayInfo
    {
        public DisplayInfo(double width, double height, double density, DisplayOrientation orientation, DisplayRotation rotation)
        {
            Width = width;
            Height = height;
            Density = density;
            Orientation = orientation;
            Rotation = rotation;
        }

        public double Width { get; }
        public double Height { get; }
        public double Density { get; }
        public DisplayOrientation Orientation { get; }
        public DisplayRotation Rotation { get; }
    }

    public static class DeviceDisplay
    {
        /// <summary>
        /// Fixed numbers: a 1080 by 2340 portrait screen at density 2.75 that never rotates, where
        /// the real DeviceDisplay reads the device's current display.
        /// </summary>
        public static DisplayInfo MainDisplayInfo =>
            new DisplayInfo(1080, 2340, 2.75, DisplayOrientation.Portrait, DisplayRotation.Rotation0);
    }

    public readonly struct DeviceIdiom
    {
        readonly string idiom;

        DeviceIdiom(string idiom) => this.idiom = idiom;

        public static DeviceIdiom Phone { get; } = new DeviceIdiom("Phone");

        public override string ToString() => idiom;
    }

    public readonly struct DevicePlatform
    {
        readonly string platform;

        DevicePlatform(string platform) => this.platform = platform;

        public static DevicePlatform Android { get; } = new DevicePlatform("Android");

        public override string ToString() => platform;
    }

    public static class DeviceInfo
    {
        /// <summary>
        /// Fixed answers, where the real DeviceInfo reads these from the device's build properties.
        /// </summary>
        public static string Model => "Stand-in Phone";
        public static string Manufacturer => "SOLDANEX";
        public static string Name => "Phone";
        public static string VersionString => "13";
        public static DevicePlatform Platform => DevicePlatform.Android;
        public static DeviceIdiom Idiom => DeviceIdiom.Phone;
    }

    public static class Vibration
    {
        public static void Vibrate() => Vibrate(500);

        public static void Vibrate(double duration) => Console.WriteLine("[vibrate " + duration + " ms]");
    }

    public static class Launcher
    {
        public static Task OpenAsync(Uri uri)
        {
            Console.WriteLine("[open] " + uri);
            return Task.CompletedTask;
        }
    }

    public enum BrowserLaunchMode { SystemPreferred, External }

    public enum BrowserTitleMode { Default, Show, Hide }

    public class BrowserLaunchOptions
    {
        public System.Drawing.Color? PreferredToolbarColor { get; set; }
        public System.Drawing.Color? PreferredControlColor { get; set; }
        public BrowserLaunchMode LaunchMode { get; set; }
        public BrowserTitleMode TitleMode { get; set; }
    }

    public static class Browser
    {
        public static Task OpenAsync(string uri, BrowserLaunchOptions options)
        {
            Console.WriteLine("[browser] " + uri + " (" + options.LaunchMode + ", title " + options.TitleMode +
                ", toolbar " + options.PreferredToolbarColor?.Name + ", controls " + options.PreferredControlColor?.Name + ")");
            return Task.CompletedTask;
        }
    }
}
