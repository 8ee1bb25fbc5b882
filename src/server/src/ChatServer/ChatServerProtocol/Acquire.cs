/*
 * A message with six length-prefixed string fields: type, who, where, what, how and when. SetBytes
 * reads them in exactly the order GetBytes appends them, so adding or reordering a field means
 * changing both methods together. Null fields come back empty.
 */
using System.Text;

namespace ChatServerProtocol
{
    //채팅방 저장명
    public class Acquire : Message
    {
        public string type;  //제목
        public string who;   //누가 한거냐!
        public string where; //어디에서?
        public string what;  //무엇을
        public string how;   //어떻게
        public string when;  //언제?
        public override byte[] GetBytes()
        {
            p.Append(type);
            p.Append(who);
            p.Append(where);
            p.Append(what);
            p.Append(how);
            p.Append(when);
            return p.GetBytes();
        }

        public override void SetBytes(byte[] data)
        {
            base.SetBytes(data);
            type = p.Read<string>();
            who = p.Read<string>();
            where = p.Read<string>();
            what = p.Read<string>();
            how = p.Read<string>();
            when = p.Read<string>();
        }
    }
}
