/*
 * A two-character text box whose text is read and written through GetData and SetData, and which
 * on click edits its value as a byte in a dialog.
 */
using System;
using System.Windows.Forms;

namespace TRConfigTool
{
	class MyMediaTypeTextBox : TextBox, IMyControl
	{
		public MyMediaTypeTextBox()
		{
			MaxLength = 2;
			Click += new EventHandler(MediaType_Click);
		}

		#region IMyControl メンバ

		public string GetData()
		{
			return Text;
		}

		public void SetData(string text)
		{
			Text = text;
		}

		#endregion

		private void MediaType_Click(object sender, EventArgs e)
		{
			MediaTypeDialog dlg = new MediaTypeDialog();
			// Text is read as hexadecimal, so "1f" opens the dialog at 31.
			dlg.MediaType = Convert.ToByte(Text, 16);
			if (dlg.ShowDialog() == DialogResult.OK)
			{
				// On OK, 31 is written back as "1f", two lowercase hex digits that fit MaxLength.
				Text = string.Format("{0:x2}", dlg.MediaType);
			}
			Parent.Focus();
		}
	}
}
