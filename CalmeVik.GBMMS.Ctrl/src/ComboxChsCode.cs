/*
 * A combo box that finds base-information entries (BaseInfo: suppliers "GY", makers "SC", origins
 * "CD" ...) of its MdcType ('X' Western, 'Z' Chinese) and NodeType as the user types. The typed
 * text, a pinyin code or a name (a name is turned into its pinyin code by Tool.ToChsCode), is
 * looked up through BaseInfoBLL by the entries' ChsCode, and the matches are listed as Bind
 * items (Name, Code) below the box, which grows to show them. Typing clears Tag; SelectTagCode,
 * which the forms call on SelectedIndexChanged, puts the picked entry's Code in Tag. Enter picks
 * the first match when none is picked, closes the list and moves focus to FoucEnterContrl; Up
 * and Down move through an open list, and to FoucUpContrl/FoucDownContrl otherwise.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CalmeVik.GBMMS.BLL;
using CalmeVik.GBMMS.Common;
using CalmeVik.GBMMS.Facade;

namespace CalmeVik.GBMMS.Ctrl
{
    public class ComboxChsCode : ComboBox
    {
        private BaseInfoBLL baseInfoBll;
        /// <summary>The height with the list closed; 0 while the list is closed.</summary>
        private int closedHeight;

        public char MdcType { get; set; }
        public string NodeType { get; set; }

        public Control FoucUpContrl { get; set; }
        public Control FoucDownContrl { get; set; }
        public Control FoucLeftContrl { get; set; }
        public Control FoucRightContrl { get; set; }
        public Control FoucEnterContrl { get; set; }

        /// <summary>Puts the Code of the picked entry in Tag, or null when none is picked.</summary>
        public void SelectTagCode()
        {
            Bind bind = this.SelectedItem as Bind;
            this.Tag = bind == null ? null : bind.Code;
        }

        protected override void OnTextUpdate(EventArgs e)
        {
            base.OnTextUpdate(e);
            string text = this.Text;
            int caret = this.SelectionStart;
            this.Tag = null;

            this.BeginUpdate();
            this.Items.Clear();
            string chsCode = Tool.ToChsCode(text);
            if (chsCode.Length > 0)
            {
                if (this.baseInfoBll == null)
                    this.baseInfoBll = new BaseInfoBLL();
                foreach (DataRow dr in this.baseInfoBll.GetBaseInfos(this.MdcType, this.NodeType, chsCode).Rows)
                    this.Items.Add(new Bind(dr["Name"].ToString(), dr["Code"].ToString()));
            }
            this.EndUpdate();
            this.Text = text;
            this.SelectionStart = caret;

            if (this.Items.Count > 0)
            {
                if (this.closedHeight == 0)
                    this.closedHeight = this.Height;
                this.Height = this.closedHeight + this.ItemHeight * Math.Min(this.Items.Count, this.MaxDropDownItems) + 4;
                this.BringToFront();
            }
            else
                this.CloseList();
        }

        private void CloseList()
        {
            if (this.closedHeight == 0)
                return;
            this.Height = this.closedHeight;
            this.closedHeight = 0;
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            bool listOpen = this.closedHeight != 0;
            if (e.KeyData == Keys.Return)
            {
                if (this.SelectedIndex < 0 && this.Items.Count > 0)
                    this.SelectedIndex = 0;
                this.CloseList();
            }
            if (FoucKeys.Move(e.KeyData, listOpen ? null : FoucUpContrl, listOpen ? null : FoucDownContrl,
                FoucLeftContrl, FoucRightContrl, FoucEnterContrl,
                this.SelectionStart == 0 && this.SelectionLength == 0, this.SelectionStart >= this.Text.Length))
                e.SuppressKeyPress = true;
            base.OnKeyDown(e);
        }

        protected override void OnLeave(EventArgs e)
        {
            this.CloseList();
            base.OnLeave(e);
        }
    }
}
