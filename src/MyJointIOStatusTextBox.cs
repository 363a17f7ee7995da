/*
 * Text box for a hex I/O status. Clicking it opens JointIOStatusDialog with the current value. OK
 * writes the dialog's value back as hex text, which GetData and SetData pass through unchanged.
 */
using System;
using System.Windows.Forms;
namespace TRConfigTool
{
    class MyJointIOStatusTextBox : TextBox, IMyControl
    {
        // コンストラクタ
        public MyJointIOStatusTextBox()
        {
            MaxLength = 4;
            this.Click += new EventHandler(this.JointIOStatus_Click);
        }
        // 値の取得
        public string GetData()
        {
            return this.Text;
        }
        public void SetData(string text)
        {
            this.Text = text;
        }
        // テキストボックスをクリックしたときのイベントハンドラーです
        private void JointIOStatus_Click(object sender, EventArgs e)
        {
            var jointIOStatusDialog = new JointIOStatusDialog();
            // Text is parsed in base 16, so it must hold hex digits before the dialog opens.
            jointIOStatusDialog.JointIOStatus = Convert.ToUInt32(Text, 16);
            if (jointIOStatusDialog.ShowDialog() == DialogResult.OK)
            {
                // For example, a status of 255 is shown as "00ff".
                Text = string.Format("{0:x4}", jointIOStatusDialog.JointIOStatus);
            }
            Parent.Focus(); // フォーカスを設定するとイベントが発生しますので
        }
    }
}
