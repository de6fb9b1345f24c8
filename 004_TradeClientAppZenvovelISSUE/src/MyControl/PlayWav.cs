/*
 * Plays a sound file from the application's base directory without blocking, and returns false
 * instead of throwing when the file is missing or playback fails.
 */
using System;
using System.IO;
using System.Media;

namespace TradeClientApp.MyControl
{
    /// <summary>
    /// 播放程序目录下的声音文件
    /// </summary>
    public static class PlayWav
    {
        /// <summary>
        /// 正在播放的声音，保留引用以免播放中被回收
        /// </summary>
        private static SoundPlayer player = null;

        /// <summary>
        /// 异步播放程序目录下的声音文件；文件不存在或没有声音设备时不播放，也不报错
        /// </summary>
        /// <param name="name">声音文件名，如 ring.wav</param>
        /// <param name="flags">PlaySound 的附加标志；这里总是异步播放一次，不另作处理</param>
        /// <returns>是否开始播放</returns>
        public static bool PlayWavResource(string name, int flags)
        {
            try
            {
                // Path.Combine returns a rooted name unchanged, so such a name bypasses the base
                // directory.
                string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, name);
                if (!File.Exists(path))
                {
                    return false;
                }
                SoundPlayer soundPlayer = new SoundPlayer(path);
                soundPlayer.Play();
                player = soundPlayer;
                return true;
            }
            catch (Exception)
            {
                // Errors from loading or playing, such as an invalid wave file, end here as false.
                return false;
            }
        }
    }
}
