/*
 * Moves focus on the arrow keys and Enter to the controls that a box names in its Fouc*Contrl
 * properties. Left and Right move only with the caret at the start or end of the text, so they
 * still move the caret inside it.
 */
using System.Windows.Forms;

namespace CalmeVik.GBMMS.Ctrl
{
    internal static class FoucKeys
    {
        /// <summary>Focuses the control named for the key; true when focus moved.</summary>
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
