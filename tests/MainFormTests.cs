using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using Xunit;

// UIFactory reads ConfigTool.xml from the current directory, which each test sets.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TRConfigTool.Tests
{
    public class MainFormTests : IDisposable
    {
        private static readonly string shippedXml_ =
            File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ConfigTool.xml"));
        private readonly string oldDirectory_ = Environment.CurrentDirectory;
        private readonly string folder_ = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        public MainFormTests()
        {
            Directory.CreateDirectory(folder_);
            Environment.CurrentDirectory = folder_;
        }

        public void Dispose()
        {
            Environment.CurrentDirectory = oldDirectory_;
            Directory.Delete(folder_, true);
        }

        private static T Find<T>(Form form, string id) where T : Control
        {
            return (T)form.Controls.Find(id, true).Single();
        }

        private static string[] TabTexts(Form form)
        {
            return form.Controls.OfType<TabControl>().Single().TabPages.Cast<TabPage>().Select(p => p.Text).ToArray();
        }

        private static void Raise(Control control, string method, EventArgs e)
        {
            typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { e });
        }

        // Clicks the box; once its dialog is up, ticks the boxes captioned with the given bits and presses OK.
        private static void ClickAndAccept(Control box, params string[] bits)
        {
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += (sender, e) =>
                {
                    Form dialog = Application.OpenForms.OfType<BitDialog>().FirstOrDefault();
                    if (dialog == null)
                    {
                        return;
                    }
                    timer.Stop();
                    foreach (string bit in bits)
                    {
                        dialog.Controls.OfType<CheckBox>().Single(c => c.Text == bit).Checked = true;
                    }
                    dialog.AcceptButton.PerformClick();
                };
                timer.Start();
                Raise(box, "OnClick", EventArgs.Empty);
            }
        }

        [Fact]
        public void PlainFileBuildsTitleTabsAndEachControl()
        {
            File.WriteAllText("ConfigTool.xml", shippedXml_);
            using (var form = new MainForm())
            {
                Assert.Equal("TRConfigTool", form.Text);
                Assert.Equal(new[] { "General", "Options" }, TabTexts(form));
                Assert.Equal("Unit 1", Find<MyTextBox>(form, "name").GetData());
                Assert.IsType<MyActionTypeTextBox>(Find<Control>(form, "actionType"));
                Assert.IsType<MyMediaTypeTextBox>(Find<Control>(form, "mediaType"));
                Assert.IsType<MyWeekdayTextBox>(Find<Control>(form, "weekDay"));
                Assert.IsType<MyJointIOStatusTextBox>(Find<Control>(form, "jointIOStatus"));
                Assert.IsType<MyDigitalOutputStatus>(Find<Control>(form, "digitalOutput"));
                Assert.Equal("60", Find<MyNumericTextBox>(form, "interval").GetData());
                Assert.Equal("1", Find<MyCheckBox>(form, "enabled").GetData());
                Assert.IsType<GroupBox>(Find<MyTextBox>(form, "name").Parent);
            }
        }

        [Fact]
        public void InvertedFileBuildsTabsWithoutTitle()
        {
            var doc = new XmlDocument();
            doc.LoadXml(shippedXml_);
            byte[] table = Encoding.UTF8.GetBytes(doc.DocumentElement["Table"].OuterXml);
            File.WriteAllBytes("ConfigTool.xml", table.Select(b => (byte)(b ^ 0xFF)).ToArray());
            using (var form = new MainForm())
            {
                Assert.Equal("", form.Text);
                Assert.Equal(new[] { "General", "Options" }, TabTexts(form));
            }
        }

        [Fact]
        public void NoFileGivesEmptyWindow()
        {
            using (var form = new MainForm())
            {
                Assert.Empty(TabTexts(form));
            }
        }

        [Fact]
        public void ComboBoxShowsTextsAndStoresValues()
        {
            File.WriteAllText("ConfigTool.xml", shippedXml_.Replace("Auto</Item>", "Auto</Item><Item value=\"3\">Au</Item><Item value=\"4\">auto</Item>"));
            using (var form = new MainForm())
            {
                var comboBox = Find<MyComboBox>(form, "mode");
                Assert.Equal(new[] { "Off", "On", "Auto", "Au", "auto" }, comboBox.Items.Cast<string>());
                Assert.Equal("1", comboBox.GetData());
                comboBox.SetData("2");
                Assert.Equal("Auto", comboBox.SelectedItem);
                Assert.Equal("2", comboBox.GetData());
                // A text that starts another, or differs from it only in case, is still selected itself.
                comboBox.SetData("3");
                Assert.Equal("3", comboBox.GetData());
                comboBox.SetData("4");
                Assert.Equal("4", comboBox.GetData());
            }
        }

        [Fact]
        public void NumericBoxTakesOnlyAllowedNumbers()
        {
            File.WriteAllText("ConfigTool.xml", shippedXml_);
            using (var form = new MainForm())
            {
                var box = Find<MyNumericTextBox>(form, "interval");
                Assert.Equal(4, box.MaxLength);
                Assert.True(box.IsValidNumeric("3600"));
                Assert.True(box.IsValidNumeric("0"));
                Assert.False(box.IsValidNumeric("3601"));
                Assert.False(box.IsValidNumeric("-1"));
                Assert.False(box.IsValidNumeric(""));
                var minus = new KeyPressEventArgs('-');
                Raise(box, "OnKeyPress", minus);
                Assert.True(minus.Handled);
            }
            var negativeBox = new MyNumericTextBox { Negative = true };
            negativeBox.SetMinNumeric(-5);
            negativeBox.SetNumericType();
            Assert.Equal(19, negativeBox.MaxLength);
            Assert.True(negativeBox.IsValidNumeric("-5"));
            Assert.False(negativeBox.IsValidNumeric("-6"));
            var key = new KeyPressEventArgs('-');
            Raise(negativeBox, "OnKeyPress", key);
            Assert.False(key.Handled);
        }

        [Fact]
        public void ClickOpensBitDialogOnValueAndOkWritesItBack()
        {
            File.WriteAllText("ConfigTool.xml", shippedXml_);
            using (var form = new MainForm())
            {
                var mediaType = Find<MyMediaTypeTextBox>(form, "mediaType");
                mediaType.SetData("81");
                ClickAndAccept(mediaType, "1");
                Assert.Equal("83", mediaType.GetData());
                var jointIOStatus = Find<MyJointIOStatusTextBox>(form, "jointIOStatus");
                jointIOStatus.SetData("00ff");
                ClickAndAccept(jointIOStatus, "15");
                Assert.Equal("80ff", jointIOStatus.GetData());
            }
        }

        [Fact]
        public void SavedValuesComeBackOnOpen()
        {
            File.WriteAllText("ConfigTool.xml", shippedXml_);
            using (var form = new MainForm())
            {
                IMyControl[] inputs = new[] { "name", "interval", "enabled", "mode" }
                    .Select(id => (IMyControl)Find<Control>(form, id)).ToArray();
                string[] saved = { "Unit 2", "120", "0", "2" };
                for (int i = 0; i < inputs.Length; ++i)
                {
                    inputs[i].SetData(saved[i]);
                }
                form.SaveData("values.txt");
                foreach (IMyControl input in inputs)
                {
                    input.SetData("1");
                }
                form.OpenData("values.txt");
                Assert.Equal(saved, inputs.Select(input => input.GetData()));
            }
        }
    }
}
