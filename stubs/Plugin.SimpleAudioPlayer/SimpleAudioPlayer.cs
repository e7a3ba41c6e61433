// Stand-in for the Plugin.SimpleAudioPlayer assembly (not served by any registry): the device's speaker.
// A played sound is reported to the device (the phone stand-in prints it).
using System;
using System.IO;

namespace Plugin.SimpleAudioPlayer
{
    public interface ISimpleAudioPlayer
    {
        bool Load(Stream audioStream);

        void Play();
    }

    public static class CrossSimpleAudioPlayer
    {
        /// <summary>Raised by the device each time a loaded sound plays.</summary>
        public static event EventHandler Played;

        public static ISimpleAudioPlayer CreateSimpleAudioPlayer() => new Player();

        class Player : ISimpleAudioPlayer
        {
            bool loaded;

            public bool Load(Stream audioStream) => loaded = audioStream != null;

            public void Play()
            {
                if (loaded)
                    Played?.Invoke(this, EventArgs.Empty);
            }
        }
    }
}
