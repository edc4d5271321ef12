/*
 * Builds the settings page in code. It has a header with two round buttons bound to HomeCommand
 * and HelpCommand, then a scrolling body. The body holds a font size slider with sample text,
 * audio and vibration switches, and one switch per language. Helper methods build each kind of
 * element so that labels sit in column 0 and switches in column 1 of the same grid row. Colors,
 * fonts and a style are read from application resources through GetResource.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using SOLDANEX;

namespace SOLDANEX.View
{
    public partial class SettingSOLDANEX : ContentPage
    {
        /// <summary>
        /// These controls are kept as fields so code outside InitializeComponent can reach them
        /// after they are built.
        /// </summary>
        private Grid grid;
        private Button btnHome, btnHelp;
        private Label Ajustes, TituloTexto, DescripcionTexto, textoejemplo, activarAudio, activarVibracion, Idiomas;
        private Label txtES, txtEN, txtPT, txtIT, txtFR, txtDE;
        private Slider slider;
        private Switch Audio, Vibracion, ES, EN, PT, IT, FR, DE;

        /// <summary>
        /// Builds the layout in code, so it must run before any of the fields above are used. The
        /// slider is limited to 15–35 and bound to FontSizeValue. The sample label's font size is
        /// bound to the slider itself, so it previews the chosen size at once. In the options grid,
        /// row 0 has zero height, options use rows 1, 2 and 4–9, and row 3 holds the Idiomas title.
        /// </summary>
        private void InitializeComponent()
        {
            BackgroundColor = Color.FromHex("#F5F5DC");

            grid = new Grid();
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });

            var header = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                Padding = GetHeaderPadding()
            };
            Grid.SetRow(header, 0);

            var headerButtons = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.CenterAndExpand
            };
            btnHome = CreateHeaderButton("HomeCommand", "\uF015");
            headerButtons.Children.Add(btnHome);
            btnHelp = CreateHeaderButton("HelpCommand", "\uF128");
            headerButtons.Children.Add(btnHelp);
            header.Children.Add(headerButtons);
            grid.Children.Add(header);

            var scroll = new ScrollView
            {
                HorizontalScrollBarVisibility = ScrollBarVisibility.Always,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            Grid.SetRow(scroll, 1);

            var content = new StackLayout();

            Ajustes = CreateSectionTitle("Ajustes");
            content.Children.Add(Ajustes);

            var fontSizeGrid = new Grid
            {
                Padding = new Thickness(20, 0),
                Margin = new Thickness(0, 0, 0, 10)
            };
            fontSizeGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            fontSizeGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            fontSizeGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            fontSizeGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(30) });

            var fontSizeHeader = new StackLayout
            {
                Spacing = 0,
                VerticalOptions = LayoutOptions.Center
            };
            Grid.SetRow(fontSizeHeader, 0);

            TituloTexto = new Label
            {
                Text = "Tamaño de las letras",
                FontSize = Device.GetNamedSize(NamedSize.Title, typeof(Label)),
                TextColor = Color.Black,
                FontFamily = GetResource<string>("FontCuprum")
            };
            fontSizeHeader.Children.Add(TituloTexto);

            DescripcionTexto = new Label
            {
                Text = "Define el tamaño de las letras en los textos",
                FontSize = Device.GetNamedSize(NamedSize.Subtitle, typeof(Label)),
                TextColor = Color.Gray,
                FontFamily = GetResource<string>("FontCuprum")
            };
            fontSizeHeader.Children.Add(DescripcionTexto);
            fontSizeGrid.Children.Add(fontSizeHeader);

            slider = new Slider
            {
                Maximum = 35,
                Minimum = 15,
                Scale = 1
            };
            slider.SetBinding(Slider.ValueProperty, "FontSizeValue");
            slider.MinimumTrackColor = Color.Violet;
            slider.ValueChanged += OnSliderValueChanged;
            slider.MaximumTrackColor = Color.DarkViolet;
            Grid.SetRow(slider, 1);
            slider.HorizontalOptions = LayoutOptions.FillAndExpand;
            fontSizeGrid.Children.Add(slider);

            textoejemplo = new Label
            {
                Text = "Texto de ejemplo",
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                FontFamily = GetResource<string>("FontCuprum")
            };
            Grid.SetRow(textoejemplo, 2);
            textoejemplo.SetBinding(Label.FontSizeProperty, new Binding("Value", source: slider));
            fontSizeGrid.Children.Add(textoejemplo);
            content.Children.Add(fontSizeGrid);

            var divider = new BoxView
            {
                BackgroundColor = GetResource<Color>("ColorFontBeige"),
                HeightRequest = 1,
                Margin = new Thickness(20, 0)
            };
            content.Children.Add(divider);

            var optionsGrid = new Grid { Padding = new Thickness(20, 0) };
            Grid.SetRow(optionsGrid, 1);
            optionsGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(0) });
            optionsGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
            optionsGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
            optionsGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(30) });
            for (int i = 0; i < 6; i++)
                optionsGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
            optionsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            optionsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

            foreach (var row in new[] { 1, 2, 4, 5, 6, 7, 8, 9 })
                optionsGrid.Children.Add(CreateRowSeparator(row));

            activarAudio = CreateOptionLabel("Activar/Desactivar Audio", 1, 65);
            optionsGrid.Children.Add(activarAudio);
            Audio = CreateSwitch(1, SwitchAudio);
            Audio.VerticalOptions = LayoutOptions.Center;
            optionsGrid.Children.Add(Audio);

            activarVibracion = CreateOptionLabel("Activar/Desactivar Vibración", 2, 60);
            optionsGrid.Children.Add(activarVibracion);
            Vibracion = CreateSwitch(2, SwitchVibracion);
            Vibracion.VerticalOptions = LayoutOptions.Center;
            optionsGrid.Children.Add(Vibracion);

            Idiomas = CreateSectionTitle("Idiomas");
            Grid.SetRow(Idiomas, 3);
            Grid.SetColumn(Idiomas, 0);
            Grid.SetColumnSpan(Idiomas, 2);
            optionsGrid.Children.Add(Idiomas);

            txtES = CreateLanguageLabel("Español Latino", 4);
            optionsGrid.Children.Add(txtES);
            ES = CreateSwitch(4, ESSwitch);
            optionsGrid.Children.Add(ES);

            txtEN = CreateLanguageLabel("Inglés", 5);
            optionsGrid.Children.Add(txtEN);
            EN = CreateSwitch(5, ENSwitch);
            optionsGrid.Children.Add(EN);

            txtPT = CreateLanguageLabel("Portugués", 6);
            optionsGrid.Children.Add(txtPT);
            PT = CreateSwitch(6, PTSwitch);
            optionsGrid.Children.Add(PT);

            txtIT = CreateLanguageLabel("Italiano", 7);
            optionsGrid.Children.Add(txtIT);
            IT = CreateSwitch(7, ITSwitch);
            optionsGrid.Children.Add(IT);

            txtFR = CreateLanguageLabel("Frances", 8);
            optionsGrid.Children.Add(txtFR);
            FR = CreateSwitch(8, FRSwitch);
            optionsGrid.Children.Add(FR);

            txtDE = CreateLanguageLabel("Alemán", 9);
            optionsGrid.Children.Add(txtDE);
            DE = CreateSwitch(9, DESwitch);
            optionsGrid.Children.Add(DE);

            content.Children.Add(optionsGrid);
            scroll.Content = content;
            grid.Children.Add(scroll);

            Content = grid;
        }

        /// <summary>
        /// The top padding depends on the platform: iOS gets 20, Android 15, and UWP 10 above and
        /// below. Any other platform gets a zero Thickness.
        /// </summary>
        private static Thickness GetHeaderPadding()
        {
            switch (Device.RuntimePlatform)
            {
                case Device.iOS:
                    return new Thickness(0, 20, 0, 0);
                case Device.Android:
                    return new Thickness(0, 15, 0, 0);
                case Device.UWP:
                    return new Thickness(0, 10, 0, 10);
                default:
                    return default(Thickness);
            }
        }

        private static Button CreateHeaderButton(string commandPath, string icon)
        {
            // A CornerRadius of 25 on a 50 by 50 button makes it round. The icon character is
            // drawn with the FontAwesome5FreeSolid resource font. The command comes from the
            // binding path, so the button acts only if the BindingContext supplies that property.
            var button = new Button { CornerRadius = 25 };
            button.SetBinding(Button.CommandProperty, commandPath);
            button.Text = icon;
            button.FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Button));
            button.Visual = VisualMarker.Material;
            button.FontFamily = GetResource<string>("FontAwesome5FreeSolid");
            button.TextColor = Color.White;
            button.BackgroundColor = GetResource<Color>("ColorBoton2");
            button.HeightRequest = 50;
            button.WidthRequest = 50;
            return button;
        }

        private static Label CreateSectionTitle(string text)
        {
            return new Label
            {
                Text = text,
                FontSize = 25,
                HorizontalOptions = LayoutOptions.Center,
                FontFamily = GetResource<string>("FontLobster"),
                TextColor = Color.FromHex("#4C145E")
            };
        }

        private static BoxView CreateRowSeparator(int row)
        {
            // A one-unit line spanning both columns and held at the bottom of its row, so it draws
            // the divider under that row.
            var separator = new BoxView();
            Grid.SetRow(separator, row);
            Grid.SetColumn(separator, 0);
            Grid.SetColumnSpan(separator, 2);
            separator.BackgroundColor = GetResource<Color>("ColorFontBeige");
            separator.HeightRequest = 1;
            separator.VerticalOptions = LayoutOptions.End;
            separator.HorizontalOptions = LayoutOptions.FillAndExpand;
            return separator;
        }

        private static Label CreateOptionLabel(string text, int row, double height)
        {
            // The height argument fixes the label height (65 and 60 are used), unlike language
            // labels, which size to their text.
            var label = new Label();
            Grid.SetRow(label, row);
            Grid.SetColumn(label, 0);
            label.Text = text;
            label.HeightRequest = height;
            label.VerticalTextAlignment = TextAlignment.Center;
            label.VerticalOptions = LayoutOptions.Center;
            label.TextColor = GetResource<Color>("ColorBoton2");
            label.FontFamily = GetResource<string>("FontCuprum");
            label.FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label));
            return label;
        }

        private static Label CreateLanguageLabel(string text, int row)
        {
            var label = new Label();
            Grid.SetRow(label, row);
            Grid.SetColumn(label, 0);
            label.Text = text;
            label.VerticalOptions = LayoutOptions.CenterAndExpand;
            label.FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label));
            label.FontFamily = GetResource<string>("FontCuprum");
            label.Style = GetResource<Style>("Presentacion");
            return label;
        }

        private static Switch CreateSwitch(int row, EventHandler<ToggledEventArgs> toggled)
        {
            // Places the switch in column 1, beside the label in column 0 of the same row. The
            // handler is attached here, so every change of IsToggled runs it, including changes
            // made from code.
            var toggle = new Switch();
            Grid.SetRow(toggle, row);
            Grid.SetColumn(toggle, 1);
            toggle.Toggled += toggled;
            return toggle;
        }

        private static T GetResource<T>(string key)
        {
            // An OnPlatform<T> resource is turned into the value for the running platform by its
            // implicit conversion. Any other value is cast directly, so a resource of another type
            // throws InvalidCastException.
            var value = Application.Current.Resources[key];
            return value is OnPlatform<T> onPlatform ? onPlatform : (T)value;
        }
    }
}
