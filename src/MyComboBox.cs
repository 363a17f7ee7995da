/*
 * Drop-down list that shows display texts but reads and writes stored values. items_ maps each
 * shown text to its value. GetData looks up the selected text, and SetData selects the text whose
 * value matches.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace TRConfigTool
{
    class MyComboBox : ComboBox, IMyControl
    {
        private Dictionary<string, string> items_ = new Dictionary<string, string>();
        // コンストラクタ
        public MyComboBox()
        {
        }
        // 値の取得
        public string GetData()
        {
            return items_[this.SelectedItem.ToString()];
        }
        // 値の設定
        public void SetData(string text)
        {
            foreach (KeyValuePair<string, string> item in items_)
            {
                if(item.Value == text)
                {
                    SelectedIndex = Items.IndexOf(item.Key);
                }
            }
        }
        public void AddItem(string key, string value)
        {
            items_.Add(key, value);
        }
    }

}
