using Obremex.CommonLib.App;
using Un4seen.Bass;

namespace Obremex.CommonLib.MultiMedia
{
    /// <summary>
    /// Plays one music file at a time through BASS. Volume is the program-wide stream volume,
    /// 0 to 10000.
    /// </summary>
    public class MediaPlayer
    {
        private static readonly MediaPlayer _instance = new MediaPlayer();
        public static MediaPlayer Instance
        {
            get { return _instance; }
        }

        private readonly object _lock = new object();
        private int _stream;

        /// <summary>
        /// Stops what is playing and plays filename, over and over when loop is set.
        /// </summary>
        public void OpenAndPlay(string filename, bool loop)
        {
            lock (_lock)
            {
                Stop();
                _stream = Bass.BASS_StreamCreateFile(filename, 0L, 0L, loop ? BASSFlag.BASS_SAMPLE_LOOP : BASSFlag.BASS_DEFAULT);
                if (_stream == 0)
                {
                    Log.OutputInfo("无法播放: " + filename);
                    return;
                }
                Bass.BASS_ChannelPlay(_stream, false);
            }
        }

        public void Stop()
        {
            lock (_lock)
            {
                if (_stream != 0)
                {
                    Bass.BASS_ChannelStop(_stream);
                    Bass.BASS_StreamFree(_stream);
                    _stream = 0;
                }
            }
        }

        public void Pause()
        {
            lock (_lock)
            {
                if (_stream != 0)
                {
                    Bass.BASS_ChannelPause(_stream);
                }
            }
        }

        /// <summary>
        /// Goes on from where Pause left off.
        /// </summary>
        public void Resume()
        {
            lock (_lock)
            {
                if (_stream != 0)
                {
                    Bass.BASS_ChannelPlay(_stream, false);
                }
            }
        }

        public void SetAppVolume(int volume)
        {
            Bass.BASS_SetConfig(BASSConfig.BASS_CONFIG_GVOL_STREAM, volume);
        }

        public int GetAppVolume()
        {
            return Bass.BASS_GetConfig(BASSConfig.BASS_CONFIG_GVOL_STREAM);
        }
    }
}
