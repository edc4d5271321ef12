// Stand-in for the parts of Mono.Android (Android.App, Android.Content, Android.Runtime) that the
// Android head calls. The launcher plays the system's part: it calls the Perform* methods in the
// order Android would.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;
using Android.Views;

namespace Android.Content
{
    public class Context
    {
        public AssetManager Assets { get; } = new AssetManager();
    }

    public class Intent
    {
        readonly Dictionary<string, string> extras = new Dictionary<string, string>();

        public Intent(string action) => Action = action;

        public string Action { get; }

        public Intent PutExtra(string name, string value)
        {
            extras[name] = value;
            return this;
        }

        public string GetStringExtra(string name) => extras.TryGetValue(name, out var value) ? value : null;
    }
}

namespace Android.Content.PM
{
    [Flags]
    public enum ConfigChanges
    {
        Locale = 4,
        Orientation = 128,
        ScreenSize = 1024,
    }

    public enum ScreenOrientation
    {
        Portrait = 1,
    }

    public enum Permission
    {
        Denied = -1,
        Granted = 0,
    }
}

namespace Android.Runtime
{
    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
    public sealed class GeneratedEnumAttribute : Attribute
    {
    }

    public static class ResourceIdManager
    {
        /// <summary>On a phone this copies library resource ids into the app's; the designer's ids are already final here.</summary>
        public static void UpdateIdValues()
        {
        }
    }
}

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public string Theme { get; set; }
        public ConfigChanges ConfigurationChanges { get; set; }
        public ScreenOrientation ScreenOrientation { get; set; }
        public bool Exported { get; set; }
        public bool MainLauncher { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class IntentFilterAttribute : Attribute
    {
        public IntentFilterAttribute(string[] actions) => Actions = actions;

        public string[] Actions { get; }
        public string[] Categories { get; set; }
    }

    public static class Application
    {
        public static Context Context { get; } = new Context();
    }

    public class Activity : Context
    {
        public Window Window { get; } = new Window();

        public bool IsFinishing { get; private set; }

        /// <summary>Raised when the activity finishes, so the launcher can end.</summary>
        public event EventHandler Finished;

        /// <summary>
        /// In this stub OnCreate and the other lifecycle bases do nothing, so a subclass's base
        /// calls have no effect. On Android, Activity.OnCreate does work and must be called.
        /// </summary>
        protected virtual void OnCreate(Bundle savedInstanceState) { }
        protected virtual void OnStart() { }
        protected virtual void OnRestart() { }
        protected virtual void OnResume() { }
        protected virtual void OnNewIntent(Intent intent) { }

        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults) { }

        public virtual void OnBackPressed() => Finish();

        /// <summary>
        /// This stub only sets IsFinishing and raises Finished at once. Android instead schedules
        /// the activity's pause, stop and destroy.
        /// </summary>
        public void Finish()
        {
            IsFinishing = true;
            Finished?.Invoke(this, EventArgs.Empty);
        }

        public void PerformCreate(Bundle savedInstanceState) => OnCreate(savedInstanceState);
        public void PerformStart() => OnStart();
        public void PerformRestart() => OnRestart();
        public void PerformResume() => OnResume();
        public void PerformNewIntent(Intent intent) => OnNewIntent(intent);
    }
}
