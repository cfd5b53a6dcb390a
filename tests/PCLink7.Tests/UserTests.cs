using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace PCLink7.Tests
{
    /// <summary>
    /// Drives the running program's menus and the modal forms they open: each step acts once on
    /// the next form of its type (never while a message box is up; AppHost answers those).
    /// </summary>
    static class MenuDriver
    {
        /// <summary>
        /// The main menu's item of that name, at any depth.
        /// </summary>
        public static ToolStripItem MenuItem(string name)
        {
            // The list grows while it is walked, so items are searched level by level and Count is
            // read on each pass.
            var items = new List<ToolStripItem>(AppHost.Main.Controls.OfType<MenuStrip>().First().Items.Cast<ToolStripItem>());
            for (int i = 0; i < items.Count; i++)
            {
                if (items[i].Name == name) return items[i];
                if (items[i] is ToolStripMenuItem) items.AddRange(((ToolStripMenuItem)items[i]).DropDownItems.Cast<ToolStripItem>());
            }
            // An unknown name throws instead of returning null.
            throw new ArgumentException(name);
        }

        public static void Click(Form f, string button)
        {
            AppHost.Find<Button>(f, button).PerformClick();
        }

        /// <summary>
        /// Clicks the main menu's item, handling the forms it opens with steps, and returns the
        /// message box texts shown meanwhile.
        /// </summary>
        public static List<string> Run(string menuItem, params Tuple<Type, Action<Form>>[] steps)
        {
            var queue = new Queue<Tuple<Type, Action<Form>>>(steps);
            // Messages is locked whenever it is cleared or read.
            lock (AppHost.Messages) AppHost.Messages.Clear();
            var answer = AppHost.Answer;
            // Message boxes are answered OK during the run, and the previous answer comes back in
            // finally.
            AppHost.Answer = DialogResult.OK;
            AppHost.OnDialog = f =>
            {
                // A message box returns false, so AppHost answers it itself.
                if (f.GetType().Name.Contains("MessageBox")) return false;
                // While a message box is up, other forms are left alone and no step is used up.
                if (Application.OpenForms.Cast<Form>().Any(x => x.GetType().Name.Contains("MessageBox"))) return true;
                // Only the head step may act, and only on a form of its exact type; any other form
                // is passed over.
                if (queue.Count > 0 && queue.Peek().Item1 == f.GetType())
                {
                    var step = queue.Dequeue();
                    // BeginInvoke makes the step run after this callback has returned, on the
                    // form's thread.
                    f.BeginInvoke((Action)(() => step.Item2(f)));
                }
                return true;
            };
            try
            {
                // The click runs the modal forms inside it, so this returns only once they have
                // all closed.
                AppHost.Ui(() => MenuItem(menuItem).PerformClick());
                // Every step must have found its form.
                Assert.Empty(queue);
                lock (AppHost.Messages) return AppHost.Messages.ToList();
            }
            finally
            {
                // The hook is removed even when an assert fails, so later tests see no leftover
                // steps.
                AppHost.OnDialog = null;
                AppHost.Answer = answer;
            }
        }

        public static Tuple<Type, Action<Form>> On<T>(Action<T> act) where T : Form
        {
            // The step is keyed by typeof(T), so only a form of exactly that type matches it.
            return Tuple.Create<Type, Action<Form>>(typeof(T), f => act((T)f));
        }

        public static Tuple<Type, Action<Form>> Password(string password)
        {
            return On<PasswordForm>(f => { AppHost.Find<TextBox>(f, "textBoxPassword").Text = password; Click(f, "buttonOk"); });
        }

        public static string Text(string key)
        {
            return ResourceMng.Instance.resMgr.GetString(key);
        }
    }

    /// <summary>
    /// Users, passwords and factory settings through the running program's Settings menu.
    /// </summary>
    [Collection("App")]
    public class UserTests
    {
        /// <summary>
        /// Control names are built from the numbers, for example user 2 and item 5 give
        /// "radioButtonUser2" and "checkBoxUser2Item5".
        /// </summary>
        static Tuple<Type, Action<Form>> Restrict(int user, params int[] items)
        {
            return MenuDriver.On<RestrictUserForm>(f =>
            {
                AppHost.Find<RadioButton>(f, "radioButtonUser" + user).Checked = true;
                foreach (int i in items) AppHost.Find<CheckBox>(f, "checkBoxUser" + user + "Item" + i).Checked = true;
                MenuDriver.Click(f, "buttonOk");
            });
        }

        static bool MenuEnabled(string name)
        {
            return AppHost.Ui(() => MenuDriver.MenuItem(name).Enabled);
        }

        [Fact]
        public void RestrictedUserSeesMenusAndTitleFollowThenAdministratorAgain()
        {
            var main = AppHost.Main;
            try
            {
                // The password form comes first, then the restriction form.
                MenuDriver.Run("toolStripMenuItemRestrictUser", MenuDriver.Password(PASSWORD.DEFAULT),
                    Restrict(1, USER.ITEM_START, USER.ITEM_DELETE, USER.ITEM_FILE, USER.ITEM_SETTING));
                Assert.Equal(1, SettingData.Instance.SelectUser);
                Assert.True(UserManage.Instance.BIsDisables[USER.ITEM_START]);
                Assert.True(UserManage.Instance.BIsDisables[(int)UserManage.CTRL.MEASURE_DELETE]);
                Assert.False(UserManage.Instance.BIsDisables[USER.ITEM_PAUSE]);
                Assert.False(MenuEnabled("fileToolStripMenuItem"));
                Assert.False(MenuEnabled("toolStripMenuItemDefault"));
                Assert.True(MenuEnabled("editToolStripMenuItem"));
                Assert.Contains(MenuDriver.Text("User") + "1" + MenuDriver.Text("DuringRestriction"), AppHost.Ui(() => main.Text));

                // User 0 with no items switches back to the administrator.
                MenuDriver.Run("toolStripMenuItemRestrictUser", MenuDriver.Password(PASSWORD.DEFAULT), Restrict(0));
                Assert.True(MenuEnabled("fileToolStripMenuItem"));
                Assert.True(MenuEnabled("toolStripMenuItemDefault"));
                Assert.DoesNotContain(MenuDriver.Text("DuringRestriction"), AppHost.Ui(() => main.Text));
                // User 1's choices are kept after switching back to the administrator.
                Assert.True(SettingData.Instance.BIsUser1Disable[USER.ITEM_START]);
            }
            finally
            {
                // The user and user 1's items are reset so that later tests start as the
                // administrator.
                AppHost.Ui(() => { SettingData.Instance.SelectUser = 0; SettingData.Instance.BIsUser1Disable = new bool[USER.ITEM_MAX]; main.updateUser(); });
            }
        }

        /// <summary>
        /// Plugs in a PC773 on CH1 and waits until the program has it.
        /// </summary>
        static void PlugMeter()
        {
            AppHost.Ui(() =>
            {
                SettingData.Instance.DeviceArray[0].serialNumber = 10001;
                SettingData.Instance.DeviceArray[0].chNumber = 0;
                SettingData.Instance.DeviceArray[0].dmmModel = MODEL.PC773;
                SettingData.Instance.DeviceArray[0].bIsValid = true;
                System.IO.File.WriteAllText(AppHost.MeterFile, "meter 0773 10001\nlive 00 31 32 33 34 35 3B 30 31 38 0D 0A\n");
            });
            // This waits until getHandle no longer gives -1.
            Assert.True(AppHost.WaitFor(() => DeviceInfoMng.Instance.getHandle(10001) != (IntPtr)(-1)));
        }

        [Fact]
        public void GraphStartFollowsTheRestrictedUser()
        {
            PlugMeter();
            // updateMeasGui is called first so the button shows the current user's rights.
            Func<bool> start = () => AppHost.Ui(() => { AppHost.Main.updateMeasGui(); return FormsInfo.Instance.GraphForm.toolStripButtonStart.Enabled; });
            Assert.True(start());
            MenuDriver.Run("toolStripMenuItemRestrictUser", MenuDriver.Password(PASSWORD.DEFAULT), Restrict(1, USER.ITEM_START));
            Assert.False(start());
            MenuDriver.Run("toolStripMenuItemRestrictUser", MenuDriver.Password(PASSWORD.DEFAULT), Restrict(0));
            Assert.True(start());
        }

        [Fact]
        public void DeleteEndAndPauseFollowAChangeOfUser()
        {
            PlugMeter();
            var graph = FormsInfo.Instance.GraphForm;
            Func<ToolStripButton, bool> on = b => AppHost.Ui(() => b.Enabled);
            AppHost.Ui(() => { AppHost.Main.updateMeasGui(); graph.toolStripButtonStart.PerformClick(); });
            // There must be data before the users change, so that ending leaves something to
            // delete.
            Assert.True(AppHost.WaitFor(() => graph.PointTotalNum > 0));

            var user2 = Restrict(2, USER.ITEM_DELETE, USER.ITEM_END, USER.ITEM_PAUSE);
            MenuDriver.Run("toolStripMenuItemRestrictUser", MenuDriver.Password(PASSWORD.DEFAULT), user2);
            // For user 2, End and Pause must both be off.
            Assert.False(on(graph.toolStripButtonEnd) || on(graph.toolStripButtonPause));
            MenuDriver.Run("toolStripMenuItemRestrictUser", MenuDriver.Password(PASSWORD.DEFAULT), Restrict(0));
            Assert.True(on(graph.toolStripButtonEnd) && on(graph.toolStripButtonPause));

            // Delete is checked only after the measurement has ended.
            AppHost.Ui(() => graph.toolStripButtonEnd.PerformClick());
            Assert.True(on(graph.toolStripButtonDel));
            MenuDriver.Run("toolStripMenuItemRestrictUser", MenuDriver.Password(PASSWORD.DEFAULT), user2);
            Assert.False(on(graph.toolStripButtonDel));
        }

        [Fact]
        public void WrongPasswordIsRefused()
        {
            // After the wrong password the form is shown again, and the second step cancels it.
            var messages = MenuDriver.Run("toolStripMenuItemRestrictUser", MenuDriver.Password("wrong"),
                MenuDriver.On<PasswordForm>(f => MenuDriver.Click(f, "buttonCancel")));
            Assert.Equal(new[] { MenuDriver.Text("PasswordIsWrong") }, messages);
        }

        [Fact]
        public void ChangedPasswordIsTheOneAskedFor()
        {
            Action<Form, string, string, string> enter = (f, now, nw, confirm) =>
            {
                AppHost.Find<TextBox>(f, "textBoxNow").Text = now;
                AppHost.Find<TextBox>(f, "textBoxNew").Text = nw;
                AppHost.Find<TextBox>(f, "textBoxConfirm").Text = confirm;
                MenuDriver.Click(f, "buttonOk");
            };
            try
            {
                // The attempts are a wrong current password, a mismatched confirmation, then a
                // valid change.
                var messages = MenuDriver.Run("toolStripMenuItemPassword",
                    MenuDriver.On<SettingPasswordForm>(f => enter(f, "wrong", "secret", "secret")),
                    MenuDriver.On<SettingPasswordForm>(f => enter(f, PASSWORD.DEFAULT, "secret", "other")),
                    MenuDriver.On<SettingPasswordForm>(f => enter(f, PASSWORD.DEFAULT, "secret", "secret")));
                // The valid change shows no message.
                Assert.Equal(new[] { MenuDriver.Text("PasswordIsWrong"), MenuDriver.Text("PasswordIsDifference") }, messages);
                Assert.Equal("secret", SettingData.Instance.Password);

                bool opened = false;
                // Only the new password opens the restriction form.
                MenuDriver.Run("toolStripMenuItemRestrictUser", MenuDriver.Password("secret"),
                    MenuDriver.On<RestrictUserForm>(f => { opened = true; MenuDriver.Click(f, "buttonCancel"); }));
                Assert.True(opened);
            }
            finally
            {
                SettingData.Instance.Password = PASSWORD.DEFAULT;
            }
        }

        [Fact]
        public void FactorySettingsBringBackTheDefaults()
        {
            var main = AppHost.Main;
            // Factory settings must keep the language, so it is remembered here.
            int language = SettingData.Instance.Language;
            AppHost.Ui(() =>
            {
                SettingData.Instance.Password = "secret";
                SettingData.Instance.SelectUser = 2;
                SettingData.Instance.BIsUser2Disable[USER.ITEM_FILE] = true;
                SettingData.Instance.MaxDataLinesNum = 100;
                // These are non-default paths, so the reset visibly replaces them.
                SettingData.Instance.AlarmSavePath = "/elsewhere\\AlarmInfo.csv";
                SettingData.Instance.ScheduleFilePath = "/elsewhere\\ScheduleInfo.csv";
                main.updateUser();
            });
            Assert.False(MenuEnabled("fileToolStripMenuItem"));

            // Only the password step is given, and the result shows up as a message box.
            var messages = MenuDriver.Run("toolStripMenuItemDefault", MenuDriver.Password("secret"));

            Assert.Contains(MenuDriver.Text("LoadSetupDefaults"), messages);
            Assert.Equal(PASSWORD.DEFAULT, SettingData.Instance.Password);
            Assert.Equal(0, SettingData.Instance.SelectUser);
            Assert.False(SettingData.Instance.BIsUser2Disable[USER.ITEM_FILE]);
            // 65000 is the default maximum number of data lines.
            Assert.Equal(65000L, SettingData.Instance.MaxDataLinesNum);
            Assert.Equal(language, SettingData.Instance.Language);
            Assert.Equal(SettingData.AlarmPath, SettingData.Instance.AlarmSavePath);
            Assert.Equal(SettingData.SchedulePath, SettingData.Instance.ScheduleFilePath);
            Assert.True(MenuEnabled("fileToolStripMenuItem"));
            Assert.DoesNotContain(MenuDriver.Text("DuringRestriction"), AppHost.Ui(() => main.Text));
        }
    }
}
