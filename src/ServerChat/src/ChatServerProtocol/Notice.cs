/*
 * A notice message with a 4-byte int type and a text string, written and read in that order.
 * NoticeType numbers its kinds Normal 0, Repair 1 and Emergency 2.
 */
using System.Text;

namespace ChatServerProtocol
{
    public enum NoticeType
    {
        Normal = 0,
        Repair,
        Emergency
    }
    //공지사항
    public class Notice : Message
    {
        public int type;
        public string text;
        public override byte[] GetBytes()
        {
            p.Append(type);
            p.Append(text);
            return p.GetBytes();
        }

        public override void SetBytes(byte[] data)
        {
            base.SetBytes(data);
            type = p.Read<int>();
            text = p.Read<string>();
        }
    }
}
