/*
 * A chat message carrying channel, sender, recipient and contents as four length-prefixed strings.
 * GetBytes appends them in that order. SetBytes loads the buffer and reads them back in the same
 * order. A null field arrives as an empty string.
 */
using System.Text;

namespace ChatServerProtocol
{
    //채팅
    public class Chat : Message
    {
        public string channel;
        public string from;  //보내는 사람
        public string to;    //받는 사람
        public string contents;
        public override byte[] GetBytes()
        {
            p.Append(channel);
            p.Append(from);
            p.Append(to);
            p.Append(contents);
            return p.GetBytes();
        }

        public override void SetBytes(byte[] data)
        {
            base.SetBytes(data);
            channel = p.Read<string>();
            from = p.Read<string>();
            to = p.Read<string>();
            contents = p.Read<string>();
        }
    }
}
