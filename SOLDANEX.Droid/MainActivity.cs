/*
 * Hosts the Xamarin.Forms app as the Android launcher activity, locked to portrait and kept in
 * immersive full screen. OnCreate initialises Xamarin.Essentials, Forms, FFImageLoading and Forms
 * Material before loading App. The lifecycle overrides pass permission results, resume and new
 * intents to Essentials while reapplying full screen.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Plugin.LocalNotifications;
using Android.Content.PM;

using Xamarin.Forms.Platform.Android;
using Xamarin.Forms;
using FFImageLoading.Forms.Platform;

namespace SOLDANEX.Droid
{
    /// <summary>
    /// Screen size, orientation and locale changes are listed so the activity handles them itself
    /// instead of being recreated.
    /// </summary>
    [Activity(Label = "@string/ApplicationName", Theme = "@style/MyTheme", ConfigurationChanges = Android.Content.PM.ConfigChanges.ScreenSize | Android.Content.PM.ConfigChanges.Orientation | Android.Content.PM.ConfigChanges.Locale, ScreenOrientation = ScreenOrientation.Portrait, Exported = true, MainLauncher = true)]
    [IntentFilter(new string[] { "ACTION_XE_APP_ACTION" }, Categories = new string[] { "android.intent.category.DEFAULT" })]
    public class MainActivity : FormsApplicationActivity
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            // Display cutout mode needs Android P (API 28) or later; ShortEdges lets content
            // extend into the cutout area.
            if (Build.VERSION.SdkInt >= BuildVersionCodes.P)
            {
                Window.Attributes.LayoutInDisplayCutoutMode = LayoutInDisplayCutoutMode.ShortEdges;
                Window.SetStatusBarColor(Android.Graphics.Color.Argb(255, 0, 0, 0));
            }
            SetFullScreen();

            Xamarin.Essentials.Platform.Init(this, bundle);
            // Forms must be initialised before LoadApplication, and the image and Material
            // renderers after it.
            Forms.Init(this, bundle);

            CachedImageRenderer.Init(true);
            CachedImageRenderer.InitImageViewHandler();

            global::Xamarin.Forms.FormsMaterial.Init(this, bundle);

            // Set before the app loads so local notifications shown later use this icon.
            LocalNotificationsImplementation.NotificationIconId = 2131165523;

            LoadApplication(new App());
        }

        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Android.Content.PM.Permission[] grantResults)
        {
            // Forwarded so permission requests made through Xamarin.Essentials can complete.
            Xamarin.Essentials.Platform.OnRequestPermissionsResult(requestCode, permissions, grantResults);

            base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
        }

        protected override void OnRestart()
        {
            base.OnRestart();
            // Full screen is applied again whenever the activity returns to the foreground.
            SetFullScreen();
        }

        protected override void OnResume()
        {
            base.OnResume();
            SetFullScreen();
            Xamarin.Essentials.Platform.OnResume(this);
        }

        protected override void OnNewIntent(Intent intent)
        {
            base.OnNewIntent(intent);
            Xamarin.Essentials.Platform.OnNewIntent(intent);
        }

        // Hides the status and navigation bars and lays content out behind them; ImmersiveSticky
        // lets a swipe show the bars briefly without leaving full screen, and KeepScreenOn stops
        // the display from sleeping while the activity is shown.
        void SetFullScreen()
        {
            Android.Views.View decorView = Window.DecorView;
            var uiOption = (int)SystemUiFlags.LayoutStable;
            uiOption |= (int)SystemUiFlags.LayoutHideNavigation;
            uiOption |= (int)SystemUiFlags.LayoutFullscreen;
            uiOption |= (int)SystemUiFlags.HideNavigation;
            uiOption |= (int)SystemUiFlags.Fullscreen;
            uiOption |= (int)SystemUiFlags.Immersive;
            uiOption |= (int)SystemUiFlags.ImmersiveSticky;
            decorView.SystemUiVisibility = (StatusBarVisibility)uiOption;
            Window.SetFlags(Android.Views.WindowManagerFlags.Fullscreen, Android.Views.WindowManagerFlags.Fullscreen);
            Window.SetFlags(Android.Views.WindowManagerFlags.KeepScreenOn, Android.Views.WindowManagerFlags.KeepScreenOn);
        }
    }
}
