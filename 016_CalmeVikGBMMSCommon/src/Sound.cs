using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace CalmeVik.GBMMS.Common
{
    public class Sound
    {
        [DllImport("winmm.dll", EntryPoint = "PlaySound")]
        private static extern bool PlaySound(string szSound, IntPtr hMod, PlaySoundFlags flags);
        public static void Play(string strFileName, PlaySoundFlags soundFlags)
        {
            PlaySound(strFileName, IntPtr.Zero, soundFlags);  
        }

        public Sound()
        {
        }
    }
}
