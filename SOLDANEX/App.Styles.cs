/*
 * Builds the app-wide ResourceDictionary of colors, per-platform sizes, font families and
 * Button/Label styles, and fills public static layout metrics for the running platform. The App
 * constructor calls InitializeComponent and then SetPlatformSizes. Inside InitializeComponent,
 * each style reads sizes and colors through Resources[key] when it is built, so every key has to
 * be added before any style that uses it. Most metrics are pixel sizes for a 1080-wide screen,
 * scaled by DeviceInfo.optimizeDimension to the actual display width.
 */
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using SOLDANEX;

[assembly: XamlCompilation(XamlCompilationOptions.Compile)]
namespace SOLDANEX {
public partial class App : Application {

    /// <summary>
    /// Null until SetPlatformSizes stores Device.RuntimePlatform in it.
    /// </summary>
    public static string platform;

    /// <summary>
    /// Kept in a field and added to Resources without a key, which makes it the implicit style for
    /// every Label that has no explicit Style.
    /// </summary>
    private Style textoNovena;

    /// <summary>
    /// Each branch compares the platform string exactly; on a platform that matches none of them,
    /// every metric keeps its default of 0. Scaled values depend on the display width at call time:
    /// on a 720-pixel-wide screen, OvalButtonHeight = 46 * 720 / 1080 = 30. Font sizes such as
    /// FontBigSize are set as fixed numbers.
    /// </summary>
    private void SetPlatformSizes() {

        platform = Device.RuntimePlatform;

        if (platform == Device.Android) {
            OvalButtonHeight = DeviceInfo.optimizeDimension(46);
            OvalButtonWidth = DeviceInfo.optimizeDimension(96);
            SizeFontTituloMedia = 21;
            SizeFontTituloMenu = 35;
            SizeFontTituloPopup = 13;
            SizeFontTituloMoviles = 13;
            SizeFontSubTitulos = 24;
            OvalButtonMargin = DeviceInfo.optimizeDimension(36);
            LabelLinesMargin = DeviceInfo.optimizeDimension(12);
            LabelSize = DeviceInfo.optimizeDimension(140);
            FontSize = DeviceInfo.optimizeDimension(20);
            MainMargin = DeviceInfo.optimizeDimension(120);
            MainMargin2 = DeviceInfo.optimizeDimension(40);
            MainMargin3 = DeviceInfo.optimizeDimension(200);
            bottomMarginCheckPersonalized = DeviceInfo.optimizeDimension(500);
            topCheckPersonalized = DeviceInfo.optimizeDimension(300);
            FontSuperSize = 32;
            FontBigSize = 17;
            FontMedSize = 14;
            FontSmaSize = 12;
            MenuSpaceMargin = DeviceInfo.optimizeDimension(80);
            MenuBottomSpaceMargin = DeviceInfo.optimizeDimension(120);
            HeightWebView = DeviceInfo.optimizeDimension(250);
            OvalButton1Top = DeviceInfo.optimizeDimension(80);
            OvalButton1Width = DeviceInfo.optimizeDimension(400);
            OvalButton1Height = DeviceInfo.optimizeDimension(50);
        }	
		// iOS repeats the Android values and also sets the radius-line and bead sizes below, which
		// stay 0 on Android and UWP.
		if (platform == Device.iOS) {
            OvalButtonHeight = DeviceInfo.optimizeDimension(46);
            OvalButtonWidth = DeviceInfo.optimizeDimension(96);
            SizeFontTituloMedia = 21;
            SizeFontTituloMenu = 35;
            SizeFontTituloPopup = 13;
            SizeFontTituloMoviles = 13;
            SizeFontSubTitulos = 24;
            OvalButtonMargin = DeviceInfo.optimizeDimension(36);
            LabelLinesMargin = DeviceInfo.optimizeDimension(12);
            LabelSize = DeviceInfo.optimizeDimension(140);
            FontSize = DeviceInfo.optimizeDimension(20);
            MainMargin = DeviceInfo.optimizeDimension(120);
            MainMargin2 = DeviceInfo.optimizeDimension(40);
            MainMargin3 = DeviceInfo.optimizeDimension(200);
            bottomMarginCheckPersonalized = DeviceInfo.optimizeDimension(500);
            topCheckPersonalized = DeviceInfo.optimizeDimension(300);
            FontSuperSize = 32;
            FontBigSize = 17;
            FontMedSize = 14;
            FontSmaSize = 12;
            MenuSpaceMargin = DeviceInfo.optimizeDimension(80);
            MenuBottomSpaceMargin = DeviceInfo.optimizeDimension(120);
            HeightWebView = DeviceInfo.optimizeDimension(250);
            OvalButton1Top = DeviceInfo.optimizeDimension(80);
            OvalButton1Width = DeviceInfo.optimizeDimension(400);
            OvalButton1Height = DeviceInfo.optimizeDimension(50);

            WidthRadiusLine = DeviceInfo.optimizeDimension(18);
            HeightRadiusLine = DeviceInfo.optimizeDimension(25);
            SizeMayorBeadsMenuPrimary = DeviceInfo.optimizeDimension(20);
            SizeMayorBeadsMenuSecondary = DeviceInfo.optimizeDimension(10);
            SizeMenorBeadsMenuPrimary = DeviceInfo.optimizeDimension(10);
            SizeMenorBeadsMenuSecondary = DeviceInfo.optimizeDimension(5);
            BeadPadding = 2;
        }
        // UWP uses larger buttons (54 by 108 before scaling) and larger fonts than the mobile
        // platforms, and leaves the bead sizes at 0.
        if (platform == Device.UWP) {
            OvalButtonHeight = DeviceInfo.optimizeDimension(54);
            OvalButtonWidth = DeviceInfo.optimizeDimension(108);
            SizeFontTituloMedia = 22;
            SizeFontTituloMenu = 40;
            SizeFontTituloPopup = 14;
            SizeFontTituloMoviles = 14;
            SizeFontSubTitulos = 26;
            OvalButtonMargin = DeviceInfo.optimizeDimension(36);
            LabelLinesMargin = DeviceInfo.optimizeDimension(12);
            LabelSize = DeviceInfo.optimizeDimension(140);
            FontSize = DeviceInfo.optimizeDimension(26);
            MainMargin = DeviceInfo.optimizeDimension(120);
            MainMargin2 = DeviceInfo.optimizeDimension(40);
            MainMargin3 = DeviceInfo.optimizeDimension(200);
            bottomMarginCheckPersonalized = DeviceInfo.optimizeDimension(500);
            topCheckPersonalized = DeviceInfo.optimizeDimension(300);
            FontSuperSize = 38;
            FontBigSize = 22;
            FontMedSize = 17;
            FontSmaSize = 12;
            MenuSpaceMargin = DeviceInfo.optimizeDimension(80);
            MenuBottomSpaceMargin = DeviceInfo.optimizeDimension(120);
            HeightWebView = DeviceInfo.optimizeDimension(250);
            OvalButton1Top = DeviceInfo.optimizeDimension(80);
            OvalButton1Width = DeviceInfo.optimizeDimension(400);
            OvalButton1Height = DeviceInfo.optimizeDimension(50);
        }
    }

    /// <summary>
    /// Replaces Resources with a fresh dictionary and fills it in order; adding a key twice, or
    /// reading a key before it is added, makes this fail. SizeFontTextoNovena takes the Label Large
    /// named size measured now and uses it for every platform. The OnPlatform entries resolve by
    /// runtime platform; for example, SizeFontT2 gives 40 on iOS, 50 on Android and 57 elsewhere.
    /// </summary>
    private void InitializeComponent() {
        Resources = new ResourceDictionary();

        Resources.Add("ColorFontSR", Color.FromHex("#000000"));
        Resources.Add("ColorFontNovena", Color.FromHex("#000000"));
        Resources.Add("ColorFontBeige", Color.FromHex("#FFE6BE"));
        Resources.Add("ColorFontBlanco", Color.FromHex("#FFFFFF"));
        Resources.Add("ColorBoton1", Color.FromHex("#4C145E"));
        Resources.Add("ColorBoton2", Color.FromHex("#91104B"));
        Resources.Add("ColorBoton3", Color.FromHex("#4C145E"));
        Resources.Add("ColorBoton4", Color.FromHex("#4C145E"));
        Resources.Add("ColorFontYellow", Color.FromHex("#6D9CFC"));

        Resources.Add("SizeFontT1", new OnPlatform<double> { iOS = 25d, Android = 28d, Default = 27d });
        Resources.Add("SizeFontT2", new OnPlatform<double> { iOS = 40d, Android = 50d, Default = 57d });
        Resources.Add("SizeFontT3", new OnPlatform<double> { iOS = 22d, Android = 24d, Default = 30d });
        Resources.Add("SizeFontT4", new OnPlatform<double> { iOS = 15d, Android = 20d, Default = 20d });
        Resources.Add("SizeFontT5", new OnPlatform<double> { iOS = 20d, Android = 26d, Default = 28d });
        Resources.Add("SizeFontPresentacion", new OnPlatform<double> { iOS = 13d, Android = 15d, Default = 14d });
        var large = Device.GetNamedSize(NamedSize.Large, typeof(Label));
        Resources.Add("SizeFontTextoNovena", new OnPlatform<double> { iOS = large, Android = large, Default = large });
        Resources.Add("SizeFontBotones", new OnPlatform<double> { iOS = 15d, Android = 20d, Default = 20d });
        Resources.Add("SizeFontTextoPequeno", new OnPlatform<double> { iOS = 12d, Android = 12d, Default = 14d });
        Resources.Add("SizeFontPiePagina", new OnPlatform<double> { iOS = 11d, Android = 12d, Default = 11d });
        Resources.Add("SizeFontAudio", new OnPlatform<double> { iOS = 9d, Android = 12d, Default = 10d });
        Resources.Add("SizedLabelSize", new OnPlatform<double> { iOS = 72d, Android = 92d, Default = 102d });

        Resources.Add("Boton", new Style(typeof(Button)) {
            Setters = {
                new Setter { Property = Button.TextColorProperty, Value = Resources["ColorFontBlanco"] },
                new Setter { Property = Button.FontSizeProperty, Value = Resources["SizeFontBotones"] },
                new Setter { Property = VisualElement.WidthRequestProperty, Value = 320d }
            }
        });

        Resources.Add("TitulosTextBlockStyle", new Style(typeof(Label)) {
            Setters = {
                new Setter { Property = Label.TextColorProperty, Value = Color.FromHex("#FF595905") }
            }
        });

        textoNovena = new Style(typeof(Label)) {
            Setters = {
                new Setter { Property = Label.TextColorProperty, Value = Color.FromHex("#000") },
                new Setter { Property = Label.FontSizeProperty, Value = Resources["SizeFontTextoNovena"] }
            }
        };
        Resources.Add(textoNovena);

        Resources.Add("Titulo1", new Style(typeof(Label)) {
            Setters = {
                new Setter { Property = Label.TextColorProperty, Value = Resources["ColorBoton1"] },
                new Setter { Property = Label.FontSizeProperty, Value = 28d }
            }
        });

        Resources.Add("Titulo2", new Style(typeof(Label)) {
            Setters = {
                new Setter { Property = Label.TextColorProperty, Value = Resources["ColorBoton1"] },
                new Setter { Property = Label.FontSizeProperty, Value = 48d },
                new Setter { Property = Xamarin.Forms.View.HorizontalOptionsProperty, Value = LayoutOptions.StartAndExpand },
                new Setter { Property = Xamarin.Forms.View.VerticalOptionsProperty, Value = LayoutOptions.CenterAndExpand },
                new Setter { Property = Label.LineBreakModeProperty, Value = LineBreakMode.TailTruncation }
            }
        });

        Resources.Add("Titulo3", new Style(typeof(Label)) {
            Setters = {
                new Setter { Property = Label.TextColorProperty, Value = Resources["ColorBoton1"] },
                new Setter { Property = Label.FontSizeProperty, Value = 23d }
            }
        });

        Resources.Add("Titulo4", new Style(typeof(Label)) {
            Setters = {
                new Setter { Property = Label.TextColorProperty, Value = Resources["ColorFontSR"] },
                new Setter { Property = Label.FontSizeProperty, Value = Resources["SizeFontT1"] },
                new Setter { Property = Xamarin.Forms.View.HorizontalOptionsProperty, Value = LayoutOptions.StartAndExpand },
                new Setter { Property = Xamarin.Forms.View.VerticalOptionsProperty, Value = LayoutOptions.CenterAndExpand },
                new Setter { Property = Label.LineBreakModeProperty, Value = LineBreakMode.TailTruncation }
            }
        });

        Resources.Add("TituloSoporte", new Style(typeof(Label)) {
            Setters = {
                new Setter { Property = Label.TextColorProperty, Value = Resources["ColorFontSR"] },
                new Setter { Property = Label.FontSizeProperty, Value = Resources["SizeFontT3"] },
                new Setter { Property = Xamarin.Forms.View.HorizontalOptionsProperty, Value = LayoutOptions.StartAndExpand },
                new Setter { Property = Xamarin.Forms.View.VerticalOptionsProperty, Value = LayoutOptions.CenterAndExpand }
            }
        });

        Resources.Add("TituloNovena1", new Style(typeof(Label)) {
            Setters = {
                new Setter { Property = Label.TextColorProperty, Value = Resources["ColorFontSR"] },
                new Setter { Property = Label.FontSizeProperty, Value = Resources["SizeFontT4"] },
                new Setter { Property = Xamarin.Forms.View.HorizontalOptionsProperty, Value = LayoutOptions.StartAndExpand },
                new Setter { Property = Xamarin.Forms.View.VerticalOptionsProperty, Value = LayoutOptions.CenterAndExpand },
                new Setter { Property = Label.LineBreakModeProperty, Value = LineBreakMode.TailTruncation }
            }
        });

        Resources.Add("TituloNovena2", new Style(typeof(Label)) {
            Setters = {
                new Setter { Property = Label.TextColorProperty, Value = Resources["ColorFontSR"] },
                new Setter { Property = Label.FontSizeProperty, Value = Resources["SizeFontT5"] },
                new Setter { Property = Xamarin.Forms.View.HorizontalOptionsProperty, Value = LayoutOptions.StartAndExpand },
                new Setter { Property = Xamarin.Forms.View.VerticalOptionsProperty, Value = LayoutOptions.CenterAndExpand },
                new Setter { Property = Label.LineBreakModeProperty, Value = LineBreakMode.TailTruncation }
            }
        });

        Resources.Add("Presentacion", new Style(typeof(Label)) {
            Setters = {
                new Setter { Property = Label.TextColorProperty, Value = Resources["ColorFontNovena"] },
                new Setter { Property = Label.FontSizeProperty, Value = Resources["SizeFontPresentacion"] }
            }
        });

        Resources.Add("PresentacionVerde", new Style(typeof(Label)) {
            Setters = {
                new Setter { Property = Label.TextColorProperty, Value = Resources["ColorFontSR"] },
                new Setter { Property = Label.FontSizeProperty, Value = Resources["SizeFontPresentacion"] }
            }
        });

        Resources.Add("textoMisterios", new Style(typeof(Label)) {
            Setters = {
                new Setter { Property = Label.TextColorProperty, Value = Resources["ColorFontNovena"] },
                new Setter { Property = Xamarin.Forms.View.HorizontalOptionsProperty, Value = LayoutOptions.CenterAndExpand },
                new Setter { Property = Label.HorizontalTextAlignmentProperty, Value = TextAlignment.Center },
                new Setter { Property = Xamarin.Forms.View.VerticalOptionsProperty, Value = LayoutOptions.CenterAndExpand }
            }
        });

        Resources.Add("textoEncabezadoMisterios", new Style(typeof(Label)) {
            Setters = {
                new Setter { Property = Label.TextColorProperty, Value = Resources["ColorFontNovena"] },
                new Setter { Property = Label.FontSizeProperty, Value = Resources["SizeFontBotones"] },
                new Setter { Property = Xamarin.Forms.View.HorizontalOptionsProperty, Value = LayoutOptions.CenterAndExpand },
                new Setter { Property = Xamarin.Forms.View.VerticalOptionsProperty, Value = LayoutOptions.CenterAndExpand }
            }
        });

        Resources.Add("textoEncabezadoPopup", new Style(typeof(Label)) {
            Setters = {
                new Setter { Property = Label.TextColorProperty, Value = Resources["ColorFontNovena"] },
                new Setter { Property = Label.FontSizeProperty, Value = Resources["SizeFontT3"] },
                new Setter { Property = Xamarin.Forms.View.HorizontalOptionsProperty, Value = LayoutOptions.CenterAndExpand },
                new Setter { Property = Xamarin.Forms.View.VerticalOptionsProperty, Value = LayoutOptions.CenterAndExpand }
            }
        });

        Resources.Add("textoVerde", new Style(typeof(Label)) {
            Setters = {
                new Setter { Property = Label.TextColorProperty, Value = Resources["ColorFontSR"] },
                new Setter { Property = Label.FontSizeProperty, Value = Resources["SizeFontTextoNovena"] },
                new Setter { Property = Xamarin.Forms.View.HorizontalOptionsProperty, Value = LayoutOptions.CenterAndExpand },
                new Setter { Property = Xamarin.Forms.View.VerticalOptionsProperty, Value = LayoutOptions.CenterAndExpand }
            }
        });

        Resources.Add("textoBiblico", new Style(typeof(Label)) {
            Setters = {
                new Setter { Property = Label.TextColorProperty, Value = Resources["ColorFontSR"] },
                new Setter { Property = Label.FontSizeProperty, Value = Resources["SizeFontTextoPequeno"] },
                new Setter { Property = Xamarin.Forms.View.HorizontalOptionsProperty, Value = LayoutOptions.CenterAndExpand },
                new Setter { Property = Xamarin.Forms.View.VerticalOptionsProperty, Value = LayoutOptions.CenterAndExpand }
            }
        });

        Resources.Add("textoFruto", new Style(typeof(Label)) {
            Setters = {
                new Setter { Property = Label.TextColorProperty, Value = Resources["ColorFontNovena"] },
                new Setter { Property = Label.FontSizeProperty, Value = Resources["SizeFontBotones"] },
                new Setter { Property = Xamarin.Forms.View.HorizontalOptionsProperty, Value = LayoutOptions.CenterAndExpand },
                new Setter { Property = Xamarin.Forms.View.VerticalOptionsProperty, Value = LayoutOptions.CenterAndExpand }
            }
        });

        Resources.Add("textoPiePagina", new Style(typeof(Label)) {
            Setters = {
                new Setter { Property = Label.TextColorProperty, Value = Resources["ColorBoton1"] },
                new Setter { Property = Label.FontSizeProperty, Value = Resources["SizeFontPiePagina"] },
                new Setter { Property = Xamarin.Forms.View.HorizontalOptionsProperty, Value = LayoutOptions.CenterAndExpand },
                new Setter { Property = Xamarin.Forms.View.VerticalOptionsProperty, Value = LayoutOptions.CenterAndExpand }
            }
        });

        Resources.Add("textoPiePaginaBlanco", new Style(typeof(Label)) {
            Setters = {
                new Setter { Property = Label.TextColorProperty, Value = Resources["ColorFontSR"] },
                new Setter { Property = Label.FontSizeProperty, Value = Resources["SizeFontPiePagina"] },
                new Setter { Property = Xamarin.Forms.View.HorizontalOptionsProperty, Value = LayoutOptions.CenterAndExpand },
                new Setter { Property = Xamarin.Forms.View.VerticalOptionsProperty, Value = LayoutOptions.CenterAndExpand }
            }
        });

        Resources.Add("textoAudio", new Style(typeof(Label)) {
            Setters = {
                new Setter { Property = Label.TextColorProperty, Value = Resources["ColorFontBlanco"] },
                new Setter { Property = Label.FontSizeProperty, Value = Resources["SizeFontAudio"] },
                new Setter { Property = Xamarin.Forms.View.HorizontalOptionsProperty, Value = LayoutOptions.StartAndExpand },
                new Setter { Property = Xamarin.Forms.View.VerticalOptionsProperty, Value = LayoutOptions.CenterAndExpand }
            }
        });

        Resources.Add("LightBackgroundColor", Color.FromHex("#2E87CA"));
        Resources.Add("LightBackgroundColorMenu", Color.FromHex("#60A5DB"));
        Resources.Add("LightBackgroundColorCard1", Color.FromHex("#FFFFFF"));
        Resources.Add("LightBackgroundColorCard2", Color.FromHex("#FFFFFF"));
        Resources.Add("LightTextColorTitle", Color.FromHex("#0B325B"));
        Resources.Add("LightTextColorText", Color.FromHex("#000000"));
        Resources.Add("LightTextColorTextDisabled", Color.FromHex("#444444"));
        Resources.Add("LightTextColorBar", Color.FromHex("#2A7AB8"));
        Resources.Add("LightTextColorBright", Color.FromHex("#C4C3CB"));
        Resources.Add("LightTextColorYellow", Color.FromHex("#CEA716"));
        Resources.Add("DarkBackgroundColor", Color.FromHex("#54535F"));
        Resources.Add("DarkBackgroundColorMenu", Color.FromHex("#45799F"));
        Resources.Add("DarkBackgroundColorCard1", Color.FromHex("#646473"));
        Resources.Add("DarkBackgroundColorCard2", Color.FromHex("#646473"));
        Resources.Add("DarkTextColorTitle", Color.FromHex("#FFFFFF"));
        Resources.Add("DarkTextColorText", Color.FromHex("#C4C3CB"));
        Resources.Add("DarkTextColorTextDisabled", Color.FromHex("#3978AB"));
        Resources.Add("DarkTextColorBar", Color.FromHex("#3B4368"));
        Resources.Add("DarkTextColorBright", Color.FromHex("#CEA716"));

        Resources.Add("FontAwesome5FreeSolid", new OnPlatform<string> {
            Platforms = {
                new On { Platform = new List<string> { "iOS" }, Value = "FontAwesome" },
                new On { Platform = new List<string> { "Android" }, Value = "FontAwesome.ttf#FontAwesome" },
                new On { Platform = new List<string> { "UWP" }, Value = "Assets/Fonts/FontAwesome.ttf#FontAwesome" }
            }
        });

        Resources.Add("FontAwesome5FreeBrands", new OnPlatform<string> {
            Platforms = {
                new On { Platform = new List<string> { "iOS" }, Value = "FontAwesomeBrands" },
                new On { Platform = new List<string> { "Android" }, Value = "FontAwesomeBrands.otf#FontAwesomeBrands" },
                new On { Platform = new List<string> { "UWP" }, Value = "Assets/Fonts/FontAwesomeBrands.otf#FontAwesomeBrands" }
            }
        });

        Resources.Add("FontCuprum", new OnPlatform<string> {
            Platforms = {
                new On { Platform = new List<string> { "iOS" }, Value = "Cuprum-Regular" },
                new On { Platform = new List<string> { "Android" }, Value = "Cuprum-Regular.ttf#Cuprum-Regular" },
                new On { Platform = new List<string> { "UWP" }, Value = "Assets/Fonts/Cuprum-Regular.ttf#Cuprum" }
            }
        });

        Resources.Add("FontLobster", new OnPlatform<string> {
            Platforms = {
                new On { Platform = new List<string> { "iOS" }, Value = "Lobster-Regular" },
                new On { Platform = new List<string> { "Android" }, Value = "Lobster-Regular.ttf#Lobster-Regular" },
                new On { Platform = new List<string> { "UWP" }, Value = "Assets/Fonts/Lobster-Regular.ttf#Lobster" }
            }
        });

        Resources.Add("ButtonHeight", new OnPlatform<double> {
            Platforms = {
                new On { Platform = new List<string> { "iOS" }, Value = "40" },
                new On { Platform = new List<string> { "Android" }, Value = "50" },
                new On { Platform = new List<string> { "UWP" }, Value = "60" }
            }
        });
    }

    public static int cambioPathico;

    public static int cambioXfruto;
    public static int cambioYfruto;

    /// <summary>
    /// Written by SetPlatformSizes. Margins, widths, heights and FontSize go through
    /// optimizeDimension, while the SizeFont* values and FontSuperSize to FontSmaSize are plain
    /// numbers.
    /// </summary>
    public static int OvalButtonWidth;
    public static int OvalButtonHeight;
    public static int OvalButtonMargin;
    public static int LabelMargin;
    public static int LabelLinesMargin;
    public static int LabelSize;
    public static int FontSize;
    public static int FontOvalButtonWidth;
    public static int MainMargin;
    public static int MainMargin2;
    public static int MainMargin3;
    public static int bottomMarginCheckPersonalized;
    public static int topCheckPersonalized;
    public static int SizeFontTituloMedia;
    public static int SizeFontTituloMenu;
    public static int SizeFontTituloPopup;
    public static int SizeFontTituloMoviles;
    public static int SizeFontSubTitulos;
    public static int FontSuperSize;
    public static int FontBigSize;
    public static int FontMedSize;
    public static int FontSmaSize;
    public static int MenuSpaceMargin;
    public static int MenuBottomSpaceMargin;
    public static int HeightWebView;
    public static int OvalButton1Top;
    public static int OvalButton1Width;
    public static int OvalButton1Height;
    public static int MarginMiniButton;
    public static int LeftAMenu;
    public static int TopAMenu;
    public static int WidthAMenu;
    public static int HeightAMenu;

    /// <summary>
    /// Assigned only in the iOS branch; 0 on every other platform.
    /// </summary>
    public static int WidthRadiusLine;
    public static int HeightRadiusLine;
    public static int SizeMayorBeadsMenuPrimary;
    public static int SizeMayorBeadsMenuSecondary;
    public static int SizeMenorBeadsMenuPrimary;
    public static int SizeMenorBeadsMenuSecondary;
    public static int BeadPadding;

    // Scales a size meant for a 1080-pixel-wide reference screen to the current display.
    private static class DeviceInfo {
        /// <summary>
        /// Multiplies by the display width in pixels, divides by 1080 and truncates toward zero. On
        /// a 1440-wide display, 46 becomes 46 * 1440 / 1080 = 61.33, returned as 61; a 1080-wide
        /// display returns the size unchanged.
        /// </summary>
        public static int optimizeDimension(int size) {
            return (int)(size * Xamarin.Essentials.DeviceDisplay.MainDisplayInfo.Width / 1080);
        }
    }
}
}
