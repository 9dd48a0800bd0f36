/*
 * The common combo box of the forms: Enter moves focus to FoucEnterContrl. The arrow keys keep
 * their usual work of choosing an item, so it names no controls for them.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace CalmeVik.GBMMS.Ctrl
{
    public class Combox : ComboBox
    {
        public Combox(IContainer container)
        {
            if (container != null)
                container.Add(this);
        }

        public Control FoucEnterContrl { get; set; }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (FoucKeys.Move(e.KeyData, null, null, null, null, FoucEnterContrl, false, false))
                e.SuppressKeyPress = true;
            base.OnKeyDown(e);
        }
    }
}
