/*
 * Plain edit box whose value is its text.
 */
using System.Windows.Forms;

namespace TRConfigTool
{
    class MyTextBox : TextBox, IMyControl
    {
        // 値の取得
        public string GetData()
        {
            return this.Text;
        }
        // 値の設定
        public void SetData(string text)
        {
            this.Text = text;
        }
    }
}
