/*
 * A message carrying a channel title and a list of chat strings. The list goes out as a two-byte
 * count followed by each length-prefixed string, so ["hi"] adds a count of 1, a length of 2 and
 * the two bytes.
 */
using System.Collections.Generic;
using System.Text;

namespace ChatServerProtocol
{
    //채팅 전체 저장
    public class SaveChat : Message
    {
        public string channel;
        public List<string> chatlist = new List<string>();
        public override byte[] GetBytes()
        {
            p.Append(channel);
            p.Append(chatlist);
            return p.GetBytes();
        }

        public override void SetBytes(byte[] data)
        {
            base.SetBytes(data);
            channel = p.Read<string>();
            chatlist = p.Read<List<string>>();
        }
    }
}
