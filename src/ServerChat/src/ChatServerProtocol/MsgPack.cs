using System;
using System.Collections.Generic;
using System.Text;

namespace ChatServerProtocol
{
    /// <summary>
    /// Has no members.
    /// </summary>
    public class MsgPack
    {

    }
    /// <summary>
    /// Frame layout is a 4-byte total size, a 4-byte message id, then the bodies back to back with
    /// no separators.
    /// </summary>
    public class Packet
    {
        private Msg msg;
        List<byte[]> bodys = new List<byte[]>();
        int bodysize; // 총 길이를 알기 위해서 만드는 것이다.
        public Packet(Msg msg)
        {
            this.msg = msg;
        }
        public void Append(byte[] body)
        {
            bodys.Add(body);
            bodysize += body.Length; // + 바디에 성크 정보를 더하여 패킷 하나의 크기가 되도록 하는 것이다.
        }
        public byte[] GetBytes()
        {
            System.IO.MemoryStream ms = new System.IO.MemoryStream(1024);
            byte[] msgdata = BitConverter.GetBytes((int)msg);
            // Size includes the 8 header bytes: bodies of 3 and 5 bytes give 16.
            byte[] sizedata = BitConverter.GetBytes(bodysize + 8);
            ms.Write(sizedata, 0, sizedata.Length);  // 전송량에 바디 의 길이를 더한 것이다 이게 T에 해당하는 것에 Length이다.
            ms.Write(msgdata, 0, msgdata.Length);
            for (int i = 0; i < bodys.Count; i++)
            {
                ms.Write(bodys[i], 0, bodys[i].Length);
            }
            return ms.ToArray();
        }
    }
}
