/*
 * Prepares the novena carousel each time it is shown. It starts listening to the shared audio step
 * and waits for vm2.Load. It then shows or hides the previous, play and next buttons on all seven
 * pages according to the Audio setting, and finally slides the first page's header buttons into
 * place. The subscription made here is removed in OnDisappearing, so the two must stay paired.
 * Because the method is async void, the page is already on screen while these awaits run, and
 * nothing waits for the animations to finish.
 */
using System;
using System.Threading.Tasks;
using SOLDANEX.Helpers;
using Microsoft.AppCenter.Analytics;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SOLDANEX.View
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Novena : CarouselPage
    {
        protected override async void OnAppearing()
        {
            base.OnAppearing();

            // Subscribing on every appearance is balanced only by the matching unsubscribe in
            // OnDisappearing; without that, each return to the page would add another handler and
            // every step would be processed more than once.
            App.help.PropertyChanged += PasoChangedEventHandler;

            await vm2.Load();

            // The setting is read on each appearance, so a change made elsewhere takes effect the
            // next time this page shows. The same three buttons exist once per page, with suffixes
            // 2 to 7.
            if (Settings.Audio)
            {
                this.btnprev.IsVisible = true;
                this.btnnext.IsVisible = true;
                this.btnplay.IsVisible = true;
                this.btnprev2.IsVisible = true;
                this.btnnext2.IsVisible = true;
                this.btnplay2.IsVisible = true;
                this.btnprev3.IsVisible = true;
                this.btnnext3.IsVisible = true;
                this.btnplay3.IsVisible = true;
                this.btnprev4.IsVisible = true;
                this.btnnext4.IsVisible = true;
                this.btnplay4.IsVisible = true;
                this.btnprev5.IsVisible = true;
                this.btnnext5.IsVisible = true;
                this.btnplay5.IsVisible = true;
                this.btnprev6.IsVisible = true;
                this.btnnext6.IsVisible = true;
                this.btnplay6.IsVisible = true;
                this.btnprev7.IsVisible = true;
                this.btnnext7.IsVisible = true;
                this.btnplay7.IsVisible = true;
            }
            else
            {
                this.btnprev.IsVisible = false;
                this.btnnext.IsVisible = false;
                this.btnplay.IsVisible = false;
                this.btnprev2.IsVisible = false;
                this.btnnext2.IsVisible = false;
                this.btnplay2.IsVisible = false;
                this.btnprev3.IsVisible = false;
                this.btnnext3.IsVisible = false;
                this.btnplay3.IsVisible = false;
                this.btnprev4.IsVisible = false;
                this.btnnext4.IsVisible = false;
                this.btnplay4.IsVisible = false;
                this.btnprev5.IsVisible = false;
                this.btnnext5.IsVisible = false;
                this.btnplay5.IsVisible = false;
                this.btnprev6.IsVisible = false;
                this.btnnext6.IsVisible = false;
                this.btnplay6.IsVisible = false;
                this.btnprev7.IsVisible = false;
                this.btnnext7.IsVisible = false;
                this.btnplay7.IsVisible = false;
            }

            //btnHome, btnprev, btnplay, btnnext, btnHelp
            this.btnHome.TranslationX = 150;
            // Only the first page's five header buttons are animated. Each one starts 150 units to
            // the right and fully transparent, and the staggered animations below move it from
            // there. A button hidden above stays hidden, because opacity does not change
            // IsVisible.
            this.btnHome.Opacity = 0;
            this.btnprev.TranslationX = 150;
            this.btnprev.Opacity = 0;
            this.btnplay.TranslationX = 150;
            this.btnplay.Opacity = 0;
            this.btnnext.TranslationX = 150;
            this.btnnext.Opacity = 0;
            this.btnHelp.TranslationX = 150;
            this.btnHelp.Opacity = 0;

            // Each button starts its 200 ms slide and fade 50 ms after the previous one, and the
            // animations are not awaited, so they overlap: btnHome starts at about 50 ms and
            // btnHelp at about 250 ms, ending near 450 ms.
            await Task.Delay(50);
            this.btnHome.TranslateTo(0, 0, 200, Easing.SinOut);
            this.btnHome.FadeTo(1, 200, Easing.SinOut);
            await Task.Delay(50);
            this.btnprev.TranslateTo(0, 0, 200, Easing.SinOut);
            this.btnprev.FadeTo(1, 200, Easing.SinOut);
            await Task.Delay(50);
            this.btnplay.TranslateTo(0, 0, 200, Easing.SinOut);
            this.btnplay.FadeTo(1, 200, Easing.SinOut);
            await Task.Delay(50);
            this.btnnext.TranslateTo(0, 0, 200, Easing.SinOut);
            this.btnnext.FadeTo(1, 200, Easing.SinOut);
            await Task.Delay(50);
            this.btnHelp.TranslateTo(0, 0, 200, Easing.SinOut);
            this.btnHelp.FadeTo(1, 200, Easing.SinOut);
        }
    }
}
