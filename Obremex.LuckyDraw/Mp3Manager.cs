/*
 * Plays background music through the shared MediaPlayer. AsynPlay only records a pending request,
 * and a later CheckAsynPlay call first lets the current schema play its music and then carries out
 * that request. A config value of MusicPause = "1" drops requests and pauses playback. Volume runs
 * from 0 to 10 here and is scaled by 1000 for the player.
 */
using BaseLib;
using Obremex.CommonLib.App;
using Obremex.CommonLib.IO;
using Obremex.CommonLib.Model;
using Obremex.CommonLib.MultiMedia;

namespace Obremex.LuckyDraw
{
    /// <summary>
    /// 消息队列中的信息
    /// </summary>
    public class PlayEntity
    {
        /// <summary>
        /// 播放文件
        /// </summary>
        public string filepath { get; set; }

        /// <summary>
        /// 是否循环播放
        /// </summary>
        public bool loop { get; set; }

    }

    /// <summary>
    /// 音乐播放管理类
    /// </summary>
    public class Mp3Manager
    {
        protected static Mp3Manager _Instance;
        public static Mp3Manager Instance
        {
            get
            {
                if (_Instance == null)
                {
                    _Instance = new Mp3Manager();
                }
                return _Instance;
            }
        }

        protected SmartList<PlayEntity> PlayList = new SmartList<PlayEntity>();

        public Mp3Manager()
        {
        }

        public void AsynPlay(string filepath, bool isLoop)
        {
            if (CommonLib.App.Global.config.getValue("MusicPause") == "1")
                return;
            //如果已经正在播放则不要再放
            if (filepath == CurrentPlayFile)
            {
                // A request for the same file with the same loop flag is ignored, so repeated
                // calls do not restart playback.
                if (isLoop == AsynPlayLoop)
                {
                    return;
                }
            }

            IsAsynPlay = true;
            AsynPlayFile = filepath;
            AsynPlayLoop = isLoop;

        }

        /// <summary>
        /// 当前有没有设置为第要要播放的音乐
        /// </summary>
        public bool IsAsynPlay { get; set; }

        /// <summary>
        /// 当前异步播放的音乐
        /// </summary>
        public string AsynPlayFile { get; set; }

        /// <summary>
        /// 异步播放的音乐是否循环播放
        /// </summary>
        public bool AsynPlayLoop { get; set; }

        /// <summary>
        /// 当前正在播放的文件
        /// </summary>
        public string CurrentPlayFile { get; set; }

        public void CheckAsynPlay()
        {
            if (Global.CurSchema == null)
                return;

            if (CommonLib.App.Global.config.getValue("MusicPause") == "1")
                Pause();

            Global.CurSchema.PlayMusic();

            //是否有异步播放信息
            if (IsAsynPlay)
            {
                // Play acts only while IsAsynPlay is true, so the flag must be cleared after this
                // call and not before it.
                Play(AsynPlayFile, AsynPlayLoop);
                IsAsynPlay = false;
            }
        }

        private void Play(string filename, bool loop = true)
        {
            if (CommonLib.App.Global.config.getValue("MusicPause") == "1")
                return;

            // An empty file-name part stops playback. The value is recorded as current, so an
            // identical later request is ignored by AsynPlay.
            if (string.IsNullOrEmpty(Path.getFileName(filename)))
            {
                CurrentPlayFile = filename;
                MediaPlayer.Instance.Stop();
                return;
            }

            // A missing file is skipped without changing CurrentPlayFile.
            if (!System.IO.File.Exists(filename))
            {
                return;
            }

            string volume = CommonLib.App.Global.config.getValue("Volume");
            if (string.IsNullOrEmpty(volume))
            {
                // With no configured volume, the maximum of 10 is used. int.Parse below throws if
                // the configured value is not an integer.
                volume = "10";
            }

            //开始播放
            if (CurrentPlayFile != filename)
            {
                if (IsAsynPlay)
                {
                    MediaPlayer.Instance.Stop();

                    CurrentPlayFile = filename;
                    MediaPlayer.Instance.OpenAndPlay(filename, loop);

                    Mp3Manager.Instance.SetVolume(int.Parse(volume));
                    IsAsynPlay = false;
                }
            }
        }

        public void Pause()
        {
            MediaPlayer.Instance.Pause();
        }

        public void Resume()
        {
            MediaPlayer.Instance.Resume();
        }

        public void Stop()
        {
            MediaPlayer.Instance.Stop();

        }

        public void SetVolume(int vol)
        {
            // Out-of-range values are clamped, then scaled: 7 becomes 7000, and 15 becomes 10000.
            if (vol > 10)
                vol = 10;
            if (vol < 0)
                vol = 0;

            MediaPlayer.Instance.SetAppVolume(vol * 1000);
        }

        public int GetVolume()
        {
            // Integer division truncates, so a player volume of 6500 reads back as 6.
            int vol = MediaPlayer.Instance.GetAppVolume() / 1000;
            if (vol < 0)
                vol = 0;
            if (vol > 10)
                vol = 10;
            return vol;
        }
    }
}
