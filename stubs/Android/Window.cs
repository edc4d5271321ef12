// Stand-in for Android.Views and Android.Graphics as MainActivity uses them: a window without
// pixels, so its flags and colours change nothing that can be shown.
using System;

namespace Android.Graphics
{
    public struct Color
    {
        /// <summary>
        /// Ignores its arguments and returns the default Color, where Android's Color.Argb packs
        /// them into one colour.
        /// </summary>
        public static Color Argb(int alpha, int red, int green, int blue) => new Color();
    }
}

namespace Android.Views
{
    public enum LayoutInDisplayCutoutMode
    {
        Default = 0,
        ShortEdges = 1,
        Never = 2,
    }

    [Flags]
    public enum SystemUiFlags
    {
        HideNavigation = 2,
        Fullscreen = 4,
        LayoutStable = 256,
        LayoutHideNavigation = 512,
        LayoutFullscreen = 1024,
        Immersive = 2048,
        ImmersiveSticky = 4096,
    }

    [Flags]
    public enum StatusBarVisibility
    {
        Visible = 0,
        Hidden = 1,
    }

    [Flags]
    public enum WindowManagerFlags
    {
        KeepScreenOn = 128,
        Fullscreen = 1024,
    }

    public class View
    {
        public StatusBarVisibility SystemUiVisibility { get; set; }
    }

    public class WindowManagerLayoutParams
    {
        public LayoutInDisplayCutoutMode LayoutInDisplayCutoutMode { get; set; }
    }

    public class Window
    {
        public WindowManagerLayoutParams Attributes { get; } = new WindowManagerLayoutParams();

        public View DecorView { get; } = new View();

        public void SetStatusBarColor(Graphics.Color color) { }

        public void SetFlags(WindowManagerFlags flags, WindowManagerFlags mask) { }
    }
}
