/*
 * Picks the 16 bits of a joint I/O status, one check box a bit.
 */
namespace TRConfigTool
{
    class JointIOStatusDialog : BitDialog
    {
        public JointIOStatusDialog() : base(16)
        {
            Text = "Joint I/O Status";
        }
        public uint JointIOStatus
        {
            get { return Bits; }
            set { Bits = value; }
        }
    }
}
