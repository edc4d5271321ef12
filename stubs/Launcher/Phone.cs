// Stand-in for the phone's launcher and screen: starts the activity marked MainLauncher as Android
// would (create, start, resume) on the main looper, shows the page on screen as text and takes
// the user's taps, toggles, slides, swipes, the back key and shortcuts.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using Android.App;
using Android.Content;
using Android.OS;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace SOLDANEX.Launcher
{
    public sealed class Phone
    {
        static readonly TimeSpan Quiet = TimeSpan.FromMilliseconds(300);

        Phone(FormsApplicationActivity activity) => Activity = activity;

        public FormsApplicationActivity Activity { get; }

        public bool Ended => Activity.IsFinishing;

        public static Phone Start()
        {
            var type = Assembly.Load("SOLDANEX.Droid").GetTypes()
                .Single(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
            var activity = Looper.MainLooper.Invoke(() =>
            {
                var created = (FormsApplicationActivity)Activator.CreateInstance(type);
                created.PerformCreate(null);
                created.PerformStart();
                created.PerformResume();
                return created;
            });
            var phone = new Phone(activity);
            phone.WaitSettled();
            return phone;
        }

        /// <summary>Waits until the looper has run nothing for a short while, so animations are done.</summary>
        public void WaitSettled()
        {
            while (!Looper.MainLooper.IsSettled(Quiet))
                Thread.Sleep(20);
        }

        /// <summary>The shown page as text.</summary>
        public string Screen() => Looper.MainLooper.Invoke(() => new ScreenText(Activity.ShownPage).ToString());

        /// <summary>A named element of the shown page (x:Name, or a field of a page built in code).</summary>
        public T Find<T>(string name) where T : Element =>
            Looper.MainLooper.Invoke(() => Names(Activity.ShownPage).FirstOrDefault(n => n.Value == name && n.Key is T).Key as T);

        /// <summary>Runs one command on the looper; returns what went wrong, or null.</summary>
        public string Run(string line)
        {
            var words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0 || words[0] == "show")
                return null;
            return Looper.MainLooper.Invoke(() => Execute(words));
        }

        string Execute(string[] words)
        {
            string arg = words.Length > 1 ? words[1] : null;
            switch (words[0])
            {
                case "tap":
                    var target = Visible(arg);
                    // Only Clicked is raised; a real touch on a Xamarin.Forms button also raises
                    // Pressed and Released.
                    if (target is Button button && button.IsEnabled)
                    {
                        ((IButtonController)button).SendClicked();
                        return null;
                    }
                    if (target is Xamarin.Forms.View view && view.GestureRecognizers.OfType<TapGestureRecognizer>().Any())
                    {
                        // Every tap recognizer fires once, whatever its NumberOfTapsRequired,
                        // where on the device a double-tap recognizer needs two taps.
                        foreach (var tap in view.GestureRecognizers.OfType<TapGestureRecognizer>().ToList())
                            tap.SendTapped(view);
                        return null;
                    }
                    return "nothing to tap named " + arg;
                case "toggle":
                    if (!(Visible(arg) is Switch toggle))
                        return "no switch named " + arg;
                    toggle.IsToggled = !toggle.IsToggled;
                    return null;
                case "slide":
                    if (!(Visible(arg) is Slider slider) || words.Length < 3)
                        return "usage: slide NAME VALUE";
                    // Sets Value at once, with none of the DragStarted or DragCompleted events
                    // that a finger on the slider would raise.
                    slider.Value = double.Parse(words[2], CultureInfo.InvariantCulture);
                    return null;
                case "swipe":
                    if (!int.TryParse(arg, out var index))
                        return "usage: swipe N";
                    var page = Current(Activity.ShownPage);
                    if (page is CarouselPage carousel && index >= 0 && index < carousel.Children.Count)
                        carousel.CurrentPage = carousel.Children[index];
                    else if (Names(page).Keys.OfType<CarouselView>().FirstOrDefault() is CarouselView view2 && index >= 0 && index < Items(view2).Count)
                        view2.Position = index;
                    else
                        return "nothing to swipe to " + arg;
                    return null;
                case "back":
                    Activity.OnBackPressed();
                    return null;
                case "shortcut":
                    Activity.PerformNewIntent(new Intent("ACTION_XE_APP_ACTION").PutExtra(Xamarin.Essentials.Platform.AppActionIdExtra, arg));
                    return null;
                default:
                    return "commands: tap NAME, toggle NAME, slide NAME VALUE, swipe N, back, shortcut ID, show";
            }
        }

        /// <summary>
        /// Finds the element by name, not by position: it takes the first element with that name
        /// whose parents are all visible. An element hidden behind another or scrolled off screen
        /// can still be used, unlike with a real touch.
        /// </summary>
        Element Visible(string name) =>
            Names(Activity.ShownPage).Where(n => n.Value == name).Select(n => n.Key).FirstOrDefault(IsShown);

        static bool IsShown(Element element)
        {
            for (var e = element; e != null; e = e.Parent)
                if (e is VisualElement visual && !visual.IsVisible)
                    return false;
            return true;
        }

        static Page Current(Page page)
        {
            while (page is NavigationPage navigation)
                page = navigation.CurrentPage;
            return page;
        }

        internal static IList Items(ItemsView view) => (view.ItemsSource ?? new object[0]).Cast<object>().ToList();

        /// <summary>Every named element under <paramref name="root"/>, with its name.</summary>
        internal static Dictionary<Element, string> Names(Element root)
        {
            var names = new Dictionary<Element, string>();
            void Visit(Element element)
            {
                for (var type = element.GetType(); type != null && type.Assembly != typeof(Element).Assembly; type = type.BaseType)
                    foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (field.GetValue(element) is Element named && !names.ContainsKey(named))
                            names[named] = field.Name;
                foreach (var child in ((IElementController)element).LogicalChildren)
                    Visit(child);
            }
            if (root != null)
                Visit(root);
            return names;
        }
    }

    /// <summary>A page as the screen shows it: labels' texts, buttons, switches, sliders, images, carousels.</summary>
    sealed class ScreenText
    {
        readonly StringBuilder text = new StringBuilder();
        readonly Dictionary<Element, string> names;

        public ScreenText(Page page)
        {
            names = Phone.Names(page);
            Write(page);
        }

        public override string ToString() => text.ToString();

        string Name(Element element) => names.TryGetValue(element, out var name) ? name : "";

        static string Glyphs(string value) =>
            string.Concat((value ?? "").Select(c => c >= '\ue000' && c <= '\uf8ff' ? "\\u" + ((int)c).ToString("x4") : c.ToString()));

        void Write(Element element)
        {
            if (element is VisualElement visual && !visual.IsVisible)
                return;
            switch (element)
            {
                case NavigationPage navigation:
                    Write(navigation.CurrentPage);
                    return;
                case CarouselPage carousel:
                    text.AppendLine(carousel.GetType().FullName + ": " + Name(carousel.CurrentPage) + " (" +
                        (carousel.Children.IndexOf(carousel.CurrentPage) + 1) + " of " + carousel.Children.Count + ")");
                    Write(carousel.CurrentPage);
                    return;
                case Page page when page.Parent is CarouselPage:
                    break;
                case Page page:
                    text.AppendLine(page.GetType().FullName);
                    break;
                case Label label:
                    if (!string.IsNullOrWhiteSpace(label.Text))
                        text.AppendLine(label.Text.Trim());
                    return;
                case Button button:
                    text.AppendLine("[" + Name(button) + "] " + Glyphs(button.Text) + Image(button.ImageSource));
                    return;
                case Switch toggle:
                    text.AppendLine(Name(toggle) + ": " + (toggle.IsToggled ? "on" : "off"));
                    return;
                case Slider slider:
                    text.AppendLine(Name(slider) + " = " + slider.Value.ToString(CultureInfo.InvariantCulture));
                    return;
                case Image image:
                    if (Name(image) != "" || Image(image.Source) != "")
                        text.AppendLine("<" + (Name(image) == "" ? "image" : Name(image)) + ">" + Image(image.Source));
                    return;
                case CarouselView view:
                    var items = Phone.Items(view);
                    text.AppendLine(Name(view) + ": " + (view.Position + 1) + " of " + items.Count);
                    if (items.Count > 0 && view.ItemTemplate?.CreateContent() is Xamarin.Forms.View item)
                    {
                        item.BindingContext = items[view.Position];
                        Write(item);
                    }
                    return;
            }
            foreach (var child in ((IElementController)element).LogicalChildren)
                Write(child);
        }

        static string Image(ImageSource source) =>
            source is FileImageSource file && !string.IsNullOrEmpty(file.File) ? " (" + file.File + ")" : "";
    }
}
