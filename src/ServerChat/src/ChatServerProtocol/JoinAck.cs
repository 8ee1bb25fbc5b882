/*
 * A join reply carrying the channel title followed by a 4-byte int type; SetBytes must read the
 * string first because fields are positional.
 */
using System.Text;

namespace ChatServerProtocol
{
    //입장 응답
    public class JoinAck : Message
    {
        public string title;
        public int type;
        public override byte[] GetBytes()
        {
            p.Append(title);
            p.Append(type);
            return p.GetBytes(); 
        }

        public override void SetBytes(byte[] data)
        {
            base.SetBytes(data);
            title = p.Read<string>();
            type = p.Read<int>();
        }
    }
}
