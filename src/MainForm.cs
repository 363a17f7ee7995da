/*
 * The editor window: UIFactory builds the tab pages from ConfigTool.xml, and the window shows
 * them in a TabControl that fills it, under the title the file gives. File > Save... writes the
 * value of each input, one line each in UIFactory's order, and File > Open... hands line N of
 * such a file to input N.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace TRConfigTool
{
    class MainForm : Form
    {
        private UIFactory factory_ = new UIFactory();
        // コンストラクタ
        public MainForm()
        {
            factory_.Create();
            Text = factory_.GetFormTitle();
            var tabControl = new TabControl();
            tabControl.Dock = DockStyle.Fill;
            tabControl.TabPages.AddRange(factory_.GetTabPages().ToArray());
            Controls.Add(tabControl);
            var fileMenu = new ToolStripMenuItem("&File");
            fileMenu.DropDownItems.Add("&Open...", null, new EventHandler(Open_Click));
            fileMenu.DropDownItems.Add("&Save...", null, new EventHandler(Save_Click));
            var menuStrip = new MenuStrip();
            menuStrip.Items.Add(fileMenu);
            Controls.Add(menuStrip);
            MainMenuStrip = menuStrip;
        }
        // 値をファイルから読み込みます
        // A shorter file leaves the later inputs as they are.
        public void OpenData(string path)
        {
            string[] lines = File.ReadAllLines(path);
            List<Control> controls = factory_.GetControls();
            for (int i = 0; i < lines.Length && i < controls.Count; ++i)
            {
                ((IMyControl)controls[i]).SetData(lines[i]);
            }
        }
        // 値をファイルに書き込みます
        public void SaveData(string path)
        {
            var lines = new List<string>();
            foreach (Control control in factory_.GetControls())
            {
                lines.Add(((IMyControl)control).GetData());
            }
            File.WriteAllLines(path, lines);
        }
        private void Open_Click(object sender, EventArgs e)
        {
            var dialog = new OpenFileDialog();
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                OpenData(dialog.FileName);
            }
        }
        private void Save_Click(object sender, EventArgs e)
        {
            var dialog = new SaveFileDialog();
            dialog.FileName = factory_.GetProductName();
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                SaveData(dialog.FileName);
            }
        }
    }
}
