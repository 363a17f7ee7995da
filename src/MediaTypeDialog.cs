/*
 * Picks the 8 bits of a media type, one check box a bit.
 */
namespace TRConfigTool
{
    class MediaTypeDialog : BitDialog
    {
        public MediaTypeDialog() : base(8)
        {
            Text = "Media Type";
        }
        public byte MediaType
        {
            get { return (byte)Bits; }
            set { Bits = value; }
        }
    }
}
