/*
 * Plays the app's step audio from bundled Android assets as the IAudio implementation registered
 * with the Xamarin.Forms DependencyService. All methods share one MediaPlayer and its Prepared
 * handler. AudioHelper carries the current step (Paso, a 1-based position in ListaRosario) and the
 * sonando and pausado flags that the methods read and update. PlayAudioFile either resumes an
 * existing player or builds one for a step, and when a track completes it releases the player and
 * starts the next step itself. Next and previous release the player before asking PlayAudioFile
 * for the neighbouring step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Media;
using SOLDANEX.Helpers;
using SOLDANEX.Droid;
using Xamarin.Forms;
using Plugin.LocalNotifications;
using SOLDANEX.View;

[assembly: Dependency(typeof(AudioService))]
namespace SOLDANEX.Droid
{
    public class AudioService : SOLDANEX.Interfaces.IAudio
    {
        /// <summary>
        /// The one active player; null means no track is loaded, and each method checks it before
        /// acting.
        /// </summary>
        MediaPlayer player;
        /// <summary>
        /// Kept so the Prepared subscription can be removed before the player is released.
        /// </summary>
        EventHandler handler;

        public AudioService()
        {
        }

        /// <summary>
        /// Only acts when a player exists; with no player loaded nothing is played and Paso is
        /// unchanged.
        /// </summary>
        public void PreviousAudioFile(AudioHelper help)
        {
            if (help.pausado)
            {
                help.pausado = false;
            }
            if (help.Paso == 0)
            {
                return;
            }
            if (player != null)
            {
                player.Stop();
                player.Release();
                player.Prepared -= handler;
                player = null;

                // The step is requested before Paso is decremented, e.g. Paso 5 plays
                // ListaRosario[3] and then Paso becomes 4, which the completion handler later
                // reads.
                PlayAudioFile(help.Paso - 1, help);

                help.Paso--;
            }
        }

        /// <summary>
        /// Past the last step it returns; with no player it plays the current step without changing
        /// Paso.
        /// </summary>
        public void NextAudioFile(AudioHelper help)
        {
            if (help.pausado)
            {
                help.pausado = false;
            }
            if (help.Paso >= help.ListaRosario.Count)
            {
                return;
            }
            if (player != null)
            {
                player.Stop();
                player.Release();
                player.Prepared -= handler;
                player = null;

                // Paso Count-1 plays ListaRosario[Count-1], the last entry.
                PlayAudioFile(help.Paso + 1, help);

                help.Paso++;
            }
            else
            {
                PlayAudioFile(help.Paso, help);
            }
        }

        /// <summary>
        /// When a player already exists the Paso argument is ignored and the loaded track resumes;
        /// otherwise a new player is built for ListaRosario[Paso - 1].
        /// </summary>
        public void PlayAudioFile(int Paso, AudioHelper help)
        {
            try
            {
                if (player != null)
                {
                    if (help.pausado)
                    {
                        help.pausado = false;
                        player.Start();
                    }
                    else
                    {
                        if (!player.IsPlaying)
                        {
                            player.Start();
                        }
                    }
                    
                }
                else
                {
                    player = new MediaPlayer();
                    player.Reset();


                    // Paso is 1-based, so 0 has no entry to open.
                    if (Paso == 0)
                    {
                        return;
                    }
                    var assetFileDescriptor = Android.App.Application.Context.Assets.OpenFd(help.ListaRosario[Paso - 1]);
                    handler = (s, e) =>
                    {
                        player.Start();

                        //si termina audio
                        player.Completion += (sender, args) =>
                        {
                            
                            // Auto-advance happens while steps remain, but above step 68 the
                            // player is dropped and the helper is left marked paused instead.
                            if (help.Paso < help.ListaRosario.Count)
                            {
                                player.Prepared -= handler;
                                player.Release();
                                player = null;

                                if (help.Paso <= 68)
                                {
                                    PlayAudioFile(help.Paso + 1, help);
                                    help.Paso += 1;
                                    help.sonando = true;
                                }
                                else
                                {
                                    help.sonando = false;
                                    help.pausado = true;
                                }
                            }
                            else
                            {
                                // The last step has finished, so the pause is also stored in
                                // Settings. The player stays prepared, so play starts the step again.
                                help.sonando = false;
                                Settings.Pausado = true;
                                help.pausado = true;
                            }                       
                        };
                    };
                    // Subscribed before Prepare is called so playback starts once the track is
                    // ready.
                    player.Prepared += handler;
                    player.SetDataSource(assetFileDescriptor.FileDescriptor,
                        assetFileDescriptor.StartOffset,
                        assetFileDescriptor.Length);
                    // The descriptor is closed right after SetDataSource, before Prepare runs.
                    assetFileDescriptor.Close();

                    player.Prepare();
                }


               
            }
            catch (Exception ex)
            {
                // Errors are not rethrown; they are reported to App Center with the method name,
                // app version, local time and message.
                var properties = new Dictionary<string, string>
                {
                    {"Metodo: ", "PlayAudioFile() AudioService Android"},
                    { "Version: ", Xamarin.Essentials.AppInfo.VersionString },
                    { "FechaHora: ", DateTime.Now.ToString() },
                    { "Error: ", ex.Message }
                };
                Microsoft.AppCenter.Crashes.Crashes.TrackError(ex, properties);
            }
        }

        /// <summary>
        /// A paused player is not playing, so it is left loaded and sonando is unchanged.
        /// </summary>
        public void StopAudioFile(AudioHelper help)
        {
            
            if (player != null)
            {
                if (player.IsPlaying)
                {
                    player.Stop();
                    player.Reset();
                    player.Release();
                    player.Prepared -= handler;
                    player = null;
                    help.sonando = false;
                }
            }
        }

        /// <summary>
        /// Leaves the player loaded; PlayAudioFile then sees pausado and calls Start to resume.
        /// </summary>
        public void PauseAudioFile(AudioHelper help)
        {
            if (player != null)
            {
                if (player.IsPlaying)
                {
                    player.Pause();
                    help.sonando = false;
                    help.pausado = true;
                }
            }
        }
    }
}
