/*
 * Edit box for a whole number, whose value is its text as in MyTextBox. Negative, the limits and
 * the allowed values are set first, then SetNumericType applies them: only digits, Backspace and,
 * when Negative, a minus sign can be typed, MaxLength fits the longest of the limits and allowed
 * values, and text that breaks the rules is refused when the user leaves the box. Limits not
 * given are those of Int64.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace TRConfigTool
{
    class MyNumericTextBox : MyTextBox
    {
        private long minNumeric_ = Int64.MinValue;
        private long maxNumeric_ = Int64.MaxValue;
        // Values taken even outside the limits.
        private List<long> validValues_ = new List<long>();
        // 負数を許可するか
        public bool Negative { get; set; }
        public void SetMinNumeric(long value)
        {
            minNumeric_ = value;
        }
        public void SetMaxNumeric(long value)
        {
            maxNumeric_ = value;
        }
        public void SetValidValue(long value)
        {
            validValues_.Add(value);
        }
        // 設定を反映します
        public void SetNumericType()
        {
            int length = Math.Max(minNumeric_.ToString().Length, maxNumeric_.ToString().Length);
            foreach (long value in validValues_)
            {
                length = Math.Max(length, value.ToString().Length);
            }
            MaxLength = length;
            KeyPress += new KeyPressEventHandler(Numeric_KeyPress);
            Validating += new CancelEventHandler(Numeric_Validating);
        }
        // Whether text is a whole number that the sign, the limits or the allowed values take.
        public bool IsValidNumeric(string text)
        {
            long value;
            if (!Int64.TryParse(text, out value) || (value < 0 && !Negative))
            {
                return false;
            }
            return (minNumeric_ <= value && value <= maxNumeric_) || validValues_.Contains(value);
        }
        private void Numeric_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = !Char.IsDigit(e.KeyChar) && e.KeyChar != '\b' && !(Negative && e.KeyChar == '-');
        }
        private void Numeric_Validating(object sender, CancelEventArgs e)
        {
            if (!IsValidNumeric(Text))
            {
                MessageBox.Show(String.Format("Enter a whole number from {0} to {1}.", minNumeric_, maxNumeric_));
                e.Cancel = true;
            }
        }
    }
}
