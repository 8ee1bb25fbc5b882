/*
 * An error message whose body is one 4-byte int code. ErrorCode numbers start at 10000, so
 * InvalidChannelTitle is 10001.
 */
using System.Text;

namespace ChatServerProtocol
{
    public enum ErrorCode
    {
        DuplicateNickname=10000,
        InvalidChannelTitle
    }
    //에러 전송
    public class Error : Message
    {
        public int code;
        public override byte[] GetBytes()
        {
            p.Append(code);
            return p.GetBytes();
        }

        public override void SetBytes(byte[] data)
        {
            base.SetBytes(data);
            code = p.Read<int>();
        }
    }
}
