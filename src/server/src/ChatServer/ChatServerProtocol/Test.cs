/*
 * A message carrying a list of strings then a list of ints, each list prefixed by a two-byte
 * count. Ints take four bytes each, so [5, 6] adds 2 + 8 = 10 bytes.
 */
using System.Collections.Generic;
using System.Text;

namespace ChatServerProtocol
{
    //테스트에 쓰임
    public class Test : Message
    {
        public List<string> t1 = new List<string>();
        public List<int> t2 = new List<int>();

        public override byte[] GetBytes()
        {
            p.Append(t1);
            p.Append(t2);
            return p.GetBytes();
        }
        public override void SetBytes(byte[] data)
        {
            base.SetBytes(data);
            t1 = p.Read<List<string>>();
            t2 = p.Read<List<int>>();
        }
    }
}
