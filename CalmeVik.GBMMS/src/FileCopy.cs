/*
 * Copies a file in 64 KB blocks and raises the static ProgressCompleted event with a percentage
 * after each block is written. Once both streams are closed it reports 101, so a subscriber can
 * tell progress from completion. Application.DoEvents after each block lets the owning window
 * repaint while the copy runs.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace CalmeVik.GBMMS
{
    /// <summary>
    /// 复制文件并报告进度(还原数据库)
    /// </summary>
    public class FileCopy
    {
        public delegate void ProgressCompletedEventHandler(int percent);
        /// <summary>
        /// 进度(0-100),复制完成时报告大于100的值
        /// </summary>
        public static event ProgressCompletedEventHandler ProgressCompleted;

        private const int BUFFER_SIZE = 64 * 1024;

        public static void CopyFile(string source, string target, Form owner)
        {
            using (FileStream input = new FileStream(source, FileMode.Open, FileAccess.Read))
            using (FileStream output = new FileStream(target, FileMode.Create, FileAccess.Write))
            {
                byte[] buffer = new byte[BUFFER_SIZE];
                // Max(1, ...) keeps the division below from dividing by zero. For an empty source
                // the loop never runs, so only the final 101 is reported.
                long total = Math.Max(1, input.Length);
                int read;
                while ((read = input.Read(buffer, 0, buffer.Length)) > 0)
                {
                    output.Write(buffer, 0, read);
                    // The percentage comes from bytes written so far. For a 200 KB file, the first
                    // block gives 65536*100/204800 = 32, and the last block gives 100.
                    OnProgress((int)(output.Length * 100 / total));
                    Application.DoEvents();
                }
            }
            // Raised after the using blocks, so the target file is already closed when a
            // subscriber sees the completion value.
            OnProgress(101);
        }

        private static void OnProgress(int percent)
        {
            if (ProgressCompleted != null)
                ProgressCompleted(percent);
        }
    }
}
