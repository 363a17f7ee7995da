/*
 * The editor window: UIFactory builds the tab pages from ConfigTool.xml, and the window shows
 * them in a TabControl that fills it, under the title the file gives.
 */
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
        }
    }
}
