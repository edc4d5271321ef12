/*
 * Declares audio playback operations that each act through a passed AudioHelper; PlayAudioFile
 * also takes an int Paso.
 */
using SOLDANEX.Helpers;

namespace SOLDANEX.Interfaces
{
    public interface IAudio
    {
        void PlayAudioFile(int Paso, AudioHelper help);

        void StopAudioFile(AudioHelper help);

        void PreviousAudioFile(AudioHelper help);

        void NextAudioFile(AudioHelper help);

        void PauseAudioFile(AudioHelper help);
    }
}
