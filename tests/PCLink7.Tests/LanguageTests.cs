using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using System.Xml.Serialization;
using Xunit;

namespace PCLink7.Tests
{
    /// <summary>
    /// Settings > Language and Help > Version in the running program, through MainForm's own menu.
    /// </summary>
    [Collection("App")]
    public class LanguageTests
    {
        static T Field<T>(object o, string name)
        {
            // Public is included here because some menu items looked up may be public fields.
            return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
        }

        [Fact]
        public void LanguageMenuRewritesOpenWindowsAndIsSaved()
        {
            MainForm main = AppHost.Main;
            // ends on Japanese, the factory language, for the tests that follow
            var cases = new[] { Tuple.Create("toolStripMenuItemUs", 2, "us"), Tuple.Create("toolStripMenuItemChinese", 3, "ch"), Tuple.Create("toolStripMenuItemJpn", 1, "jp") };
            string[] seen = new string[cases.Length];
            for (int i = 0; i < cases.Length; i++)
            {
                var c = cases[i];
                var table = new ResourceManager("PCLink7.Resource." + c.Item3, typeof(MainForm).Assembly);
                string[] shown = AppHost.Ui(() =>
                {
                    Field<ToolStripMenuItem>(main, c.Item1).PerformClick();
                    return new[] {
                        Field<ToolStripMenuItem>(main, "toolStripMenuItemLang").Text,
                        FormsInfo.Instance.DataListForm.Text,
                        FormsInfo.Instance.InfoDispForm.Text,
                        Field<ToolStripButton>(FormsInfo.Instance.GraphForm, "toolStripButtonStart").Text };
                });
                // Open windows, not only the main menu, take the new language's texts.
                Assert.Equal(new[] { table.GetString("MenuLanguage"), table.GetString("DataListName"), table.GetString("InfoDispName"), table.GetString("Start") }, shown);
                Assert.True(AppHost.Ui(() => Field<ToolStripMenuItem>(main, c.Item1).Checked));
                Assert.Equal(c.Item2, SettingData.Instance.Language);
                using (var f = File.OpenRead((string)typeof(SettingData).GetMethod("GetSettingPath", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, null)))
                {
                    // Reads the setting file back, so the choice is checked as written to disk and
                    // not just held in memory.
                    Assert.Equal(c.Item2, ((SettingData)new XmlSerializer(typeof(SettingData)).Deserialize(f)).Language);
                }
                seen[i] = shown[0];
            }
            // Three different menu texts show the language really changed each time.
            Assert.Equal(3, seen.Distinct().Count());
        }

        [Fact]
        public void VersionMenuShowsNameAndVersion()
        {
            MainForm main = AppHost.Main;
            string[] texts = AppHost.Ui(() =>
            {
                Field<ToolStripMenuItem>(main, "toolStripMenuItemVersion").PerformClick();
                Form version = Application.OpenForms.OfType<VersionForm>().Single();
                string[] t = new[] { version.Text }.Concat(version.Controls.Cast<Control>().Select(x => x.Text)).ToArray();
                version.Close();
                return t;
            });
            Assert.Equal(ResourceMng.Instance.resMgr.GetString("Version"), texts[0]);
            Assert.Contains(APP.NAME, texts);
            Assert.Contains(texts, t => t.EndsWith(" 1.43"));
            // The version window must be closed here, or it would stay for the tests that follow.
            Assert.Empty(AppHost.Ui(() => Application.OpenForms.OfType<VersionForm>().ToList()));
        }
    }
}
