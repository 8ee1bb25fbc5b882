//인증 요청
using System.Text;

namespace ChatServerProtocol.Auth
{
    public class AuthReq : Message
    {
        public string nickname;
        public string token;
        /// <summary>
        /// Writes nickname then token, each as a length-prefixed UTF-8 string; SetBytes reads them
        /// back in this same order.
        /// </summary>
        public override byte[] GetBytes()
        {
            p.Append(nickname);
            p.Append(token);
            return p.GetBytes();
        }

        public override void SetBytes(byte[] data)
        {
            base.SetBytes(data);
            nickname = p.Read<string>();
            token = p.Read<string>();
        }
    }
}
