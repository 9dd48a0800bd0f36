// Stand-in for part of CalmeVik.CSharp.Ctrl (the maker's library, which can't be had): moving focus
// on the arrow keys and Enter, for DateEdit.
using System.Windows.Forms;

namespace CalmeVik.CSharp.Ctrl
{
    internal static class FocusKeys
    {
        /// <summary>
        /// Focuses the control named for the key (Left only with the caret at the start, Right only
        /// at the end); true when focus moved.
        /// </summary>
        public static bool Move(Keys key, Control up, Control down, Control left, Control right, Control enter,
            bool caretAtStart, bool caretAtEnd)
        {
            Control target = null;
            switch (key)
            {
                case Keys.Up: target = up; break;
                case Keys.Down: target = down; break;
                case Keys.Left: if (caretAtStart) target = left; break;
                case Keys.Right: if (caretAtEnd) target = right; break;
                case Keys.Return: target = enter; break;
            }
            return target != null && target.CanFocus && target.Focus();
        }
    }
}
