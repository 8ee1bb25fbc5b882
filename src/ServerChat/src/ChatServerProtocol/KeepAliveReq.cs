/*
 * A keep-alive request with no body, so its bytes are only the eight-byte header.
 */
using System.Text;

namespace ChatServerProtocol
{
    //생존신고 요청
    public class KeepAliveReq : Message
    {
        public override byte[] GetBytes()
        {
            return p.GetBytes();
        }
    }
}
