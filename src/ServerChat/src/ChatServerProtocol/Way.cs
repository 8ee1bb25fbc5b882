/*
 * A greeting message carrying the default channel title as one string; a null title is sent as
 * empty and comes back as an empty string.
 */
using System.Text;

namespace ChatServerProtocol
{
    //인사말: 기본 채널 타이틀 설정
    public class Way : Message
    {
        public string defaultchannel;
        public override byte[] GetBytes()
        {
            p.Append(defaultchannel);
            return p.GetBytes();
        }

        public override void SetBytes(byte[] data)
        {
            base.SetBytes(data);
            defaultchannel = p.Read<string>();
        }
    }
}
