/*
 * A join request carrying a single channel title string, appended after the header and read back
 * from offset 8.
 */
using System.Text;

namespace ChatServerProtocol
{
    //입장 요청
    public class Join : Message
    {
        public string title;
        public override byte[] GetBytes()
        {
            p.Append(title);
            return p.GetBytes();
        }

        public override void SetBytes(byte[] data)
        {
            base.SetBytes(data);
            title = p.Read<string>();
        }
    }
}
