// STAND-IN for the BASS audio library (BASS.NET, namespace Un4seen.Bass). BASS drives the sound
// device, which these machines lack. This stand-in declares only the members the program calls,
// with BASS.NET's names and signatures, keeps the state of each channel (initialised, one stream
// handle per opened file, playing/paused/stopped, loop flag, stream volume) and makes no sound.
using System;
using System.Collections.Generic;

namespace Un4seen.Bass
{
    [Flags]
    public enum BASSInit
    {
        BASS_DEFAULT = 0
    }

    [Flags]
    public enum BASSFlag
    {
        BASS_DEFAULT = 0,
        BASS_SAMPLE_LOOP = 4
    }

    public enum BASSConfig
    {
        BASS_CONFIG_GVOL_STREAM = 5
    }

    public static class Bass
    {
        private enum BASSActive
        {
            BASS_ACTIVE_STOPPED,
            BASS_ACTIVE_PLAYING,
            BASS_ACTIVE_PAUSED
        }

        private class Channel
        {
            public string File;
            public bool Loop;
            public BASSActive State;
        }

        private static readonly object _lock = new object();
        private static readonly Dictionary<int, Channel> _channels = new Dictionary<int, Channel>();
        private static bool _initialised;
        private static int _nextHandle = 1;
        private static int _streamVolume = 10000;

        /// <summary>
        /// Initialises the output device; false when it is already initialised.
        /// </summary>
        public static bool BASS_Init(int device, int freq, BASSInit flags, IntPtr win)
        {
            lock (_lock)
            {
                if (_initialised)
                {
                    return false;
                }
                _initialised = true;
                return true;
            }
        }

        /// <summary>
        /// A stopped stream for the file; 0 when BASS is not initialised or the file is missing.
        /// </summary>
        public static int BASS_StreamCreateFile(string file, long offset, long length, BASSFlag flags)
        {
            lock (_lock)
            {
                if (!_initialised || !System.IO.File.Exists(file))
                {
                    return 0;
                }
                int handle = _nextHandle++;
                _channels[handle] = new Channel() { File = file, Loop = (flags & BASSFlag.BASS_SAMPLE_LOOP) != 0, State = BASSActive.BASS_ACTIVE_STOPPED };
                return handle;
            }
        }

        /// <summary>
        /// Plays the channel, resuming it if paused.
        /// </summary>
        public static bool BASS_ChannelPlay(int handle, bool restart)
        {
            return setState(handle, BASSActive.BASS_ACTIVE_PLAYING);
        }

        public static bool BASS_ChannelPause(int handle)
        {
            lock (_lock)
            {
                Channel channel;
                if (!_channels.TryGetValue(handle, out channel) || channel.State != BASSActive.BASS_ACTIVE_PLAYING)
                {
                    return false;
                }
                channel.State = BASSActive.BASS_ACTIVE_PAUSED;
                return true;
            }
        }

        public static bool BASS_ChannelStop(int handle)
        {
            return setState(handle, BASSActive.BASS_ACTIVE_STOPPED);
        }

        public static bool BASS_StreamFree(int handle)
        {
            lock (_lock)
            {
                return _channels.Remove(handle);
            }
        }

        public static bool BASS_SetConfig(BASSConfig option, int newValue)
        {
            lock (_lock)
            {
                _streamVolume = Math.Max(0, Math.Min(10000, newValue));
                return true;
            }
        }

        public static int BASS_GetConfig(BASSConfig option)
        {
            lock (_lock)
            {
                return _streamVolume;
            }
        }

        private static bool setState(int handle, BASSActive state)
        {
            lock (_lock)
            {
                Channel channel;
                if (!_channels.TryGetValue(handle, out channel))
                {
                    return false;
                }
                channel.State = state;
                return true;
            }
        }
    }
}
