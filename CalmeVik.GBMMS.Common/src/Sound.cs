/*
 * Plays sounds through the Windows winmm PlaySound function. Callers combine PlaySoundFlags values
 * to choose whether the string is a file path and whether the call returns at once.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace CalmeVik.GBMMS.Common
{
    [Flags]
    public enum PlaySoundFlags
    {
        /// <summary>
        /// SND_SYNC is zero, so playback is synchronous whenever SND_ASYNC is not set; Async and
        /// FileName are aliases with the same values.
        /// </summary>
        SND_SYNC = 0x0000,
        SND_ASYNC = 0x0001,
        SND_FILENAME = 0x00020000,
        Async = SND_ASYNC,
        FileName = SND_FILENAME
    }

    public class Sound
    {
        [DllImport("winmm.dll", EntryPoint = "PlaySound")]
        private static extern bool PlaySound(string szSound, IntPtr hMod, PlaySoundFlags flags);
        public static void Play(string strFileName, PlaySoundFlags soundFlags)
        {
            try
            {
                // The result of PlaySound is ignored, so a sound that fails to play goes
                // unreported.
                PlaySound(strFileName, IntPtr.Zero, soundFlags);  
            }
            catch (DllNotFoundException)
            {
                // No winmm (Windows' sound library) on this host: the program plays no sound.
            }
        }

        public Sound()
        {
        }
    }
}
