/*
 * Check box whose value is "1" when checked and "0" when not.
 */
using System.Windows.Forms;

namespace TRConfigTool
{
    class MyCheckBox : CheckBox, IMyControl
    {
        // 値の取得
        public string GetData()
        {
            return this.Checked ? "1" : "0";
        }
        // 値の設定
        public void SetData(string text)
        {
            this.Checked = text == "1";
        }
    }
}
