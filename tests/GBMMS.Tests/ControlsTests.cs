/*
 * Tests EditNumBox, TextBoxComm, ComboxChsCode and PermissionCheckBox on the InterPlanEdit and
 * UserFrm forms that hold them. Each test resets the database, sets UserLogin's user and role IDs
 * to 0, shows the form and pumps messages. Controls are read from the form's private fields by
 * reflection. Keys arrive as raw Win32 messages passed to the protected WndProc: WM_CHAR (0x102)
 * for each typed character, and WM_KEYDOWN (0x100) then WM_KEYUP (0x101) for a press.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CalmeVik.GBMMS.Ctrl;
using CalmeVik.GBMMS.Facade;
using CalmeVik.GBMMS.Model;
using CalmeVik.GBMMS.Windows.InPlan;
using CalmeVik.GBMMS.Windows.Login;
using Xunit;

namespace GBMMS.Tests
{
    /// <summary>
    /// The custom controls, driven through the forms that use them. Keys go straight to the
    /// control's WndProc: Xvfb has no window manager to route them.
    /// </summary>
    public class ControlsTests
    {
        /// <summary>
        /// Reading c.Handle creates the window handle if there is none yet. lParam stays zero, so
        /// no repeat count or scan code reaches the control.
        /// </summary>
        private static void Send(Control c, int msg, int w)
        {
            object[] args = { Message.Create(c.Handle, msg, (IntPtr)w, IntPtr.Zero) };
            typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, args);
        }

        private static void Type(Control c, string text)
        {
            // Each WM_CHAR reaches the control as a KeyPress. Typed text sends no key-down or
            // key-up.
            foreach (char ch in text)
                Send(c, 0x102, ch);
        }

        private static void Press(Control c, Keys key)
        {
            Send(c, 0x100, (int)key);
            Send(c, 0x101, (int)key);
        }

        private static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        private static InterPlanEdit OpenPlanEdit()
        {
            // Show and DoEvents let the form load and create its handles, so its controls can take
            // focus before the test drives them.
            TestDb.Fresh();
            UserLogin.UserID = 0;
            UserLogin.RoleID = 0;
            InterPlanEdit form = new InterPlanEdit(new InterPlanView());
            form.Show();
            Application.DoEvents();
            return form;
        }

        [Fact]
        public void PriceBoxTakesNumbersOnlyAndKeepsItsTwoPlaces()
        {
            using (InterPlanEdit form = OpenPlanEdit())
            {
                EditNumBox price = Field<EditNumBox>(form, "nebPrice");
                price.Focus();
                price.SelectAll();
                // Worked case: a and x are dropped, and 1, 2, ., 3 and 4 give 12.34. The last 5
                // must then be refused as a third decimal place. SelectAll makes the typing
                // replace whatever the box held.
                Type(price, "1a2.3x45");
                Assert.Equal("12.34", price.Text);
                Assert.Equal(12.34m, price.Value);
            }
        }

        [Fact]
        public void EnterMovesFocusAlongTheFoucChain()
        {
            using (InterPlanEdit form = OpenPlanEdit())
            {
                TextBoxComm name = Field<TextBoxComm>(form, "txtName");
                name.Focus();
                Press(name, Keys.Enter);
                TextBoxComm chsCode = Field<TextBoxComm>(form, "txtChsCode");
                Assert.True(chsCode.Focused);
                Press(chsCode, Keys.Enter);
                Assert.True(Field<TextBoxComm>(form, "txtLicenseTitle").Focused);
            }
        }

        [Fact]
        public void SupplierBoxFindsABaseInfoEntryByItsPinyinCode()
        {
            using (InterPlanEdit form = OpenPlanEdit())
            {
                // The expected code is read through BaseInfoFCD rather than written out. Typing
                // the initials gyjt and then Enter must pick that entry, putting its code in Tag
                // and its name in Text.
                string code = new BaseInfoFCD().GetDictionaryCode('X', "GY", "国药集团");
                ComboxChsCode supplier = Field<ComboxChsCode>(form, "cboSupplyFactory");
                supplier.Focus();
                Type(supplier, "gyjt");
                Press(supplier, Keys.Enter);
                Assert.Equal(code, supplier.Tag);
                Assert.Equal("国药集团", supplier.Text);
            }
        }

        [Fact]
        public void TickingAPermissionRootTicksItsSubItemsButRootCheckDoesNot_TabsGetRoomAndScroll()
        {
            TestDb.Fresh();
            UserLogin.UserID = 0;
            UserLogin.RoleID = 0;
            using (UserFrm form = new UserFrm())
            {
                form.Show();
                Application.DoEvents();
                PermissionCheckBox pmc = (PermissionCheckBox)Field<Panel>(form, "pnlCommon").Controls["0100"];
                // Setting RootCheck alone must leave the sub items unchecked. Only ticking the
                // control's one inner CheckBox checks them all; Single throws if there are none or
                // several.
                pmc.RootCheck = true;
                Assert.Equal(0, pmc.SubCheckBox.CheckedItems.Count);
                pmc.RootCheck = false;
                pmc.Controls.OfType<CheckBox>().Single().Checked = true;
                Assert.True(pmc.SubCheckBox.Items.Count > 0);
                Assert.Equal(pmc.SubCheckBox.Items.Count, pmc.SubCheckBox.CheckedItems.Count);
                // The general groups leave the 药品 tab room for its groups.
                Control group = Field<TabPage>(form, "tbpMdc").Controls[0];
                TabControl tabs = Field<TabControl>(form, "tbcPermission");
                Assert.True(tabs.Height > group.Height);
                // Scrolled part way, switched away and back, the 药品 page still scrolls to its last and first groups.
                Field<TabControl>(form, "tbcUser").SelectedIndex = 1;
                TabPage page = Field<TabPage>(form, "tbpMdc");
                page.AutoScrollPosition = new System.Drawing.Point(0, 100);
                tabs.SelectedIndex = 1;
                tabs.SelectedIndex = 0;
                // 1000 lies past the last group, so that group's bottom must fit in the client
                // area. The Empty position must bring every group's top back to 0 or below.
                page.AutoScrollPosition = new System.Drawing.Point(0, 1000);
                Assert.True(page.Controls.Cast<Control>().Max(c => c.Bottom) <= page.ClientSize.Height);
                page.AutoScrollPosition = System.Drawing.Point.Empty;
                Assert.True(page.Controls.Cast<Control>().Min(c => c.Top) >= 0);
            }
        }
    }
}
