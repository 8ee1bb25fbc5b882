/*
 * The base for the message classes: each owns one Packet and exposes its id as MsgType. Subclasses
 * append fields in GetBytes and read them in SetBytes after base.SetBytes.
 */
using SerializeTest;

namespace ChatServerProtocol
{
    public abstract class Message
    {
        protected SerializeTest.Packet p = new SerializeTest.Packet();

        public Msg MsgType
        {
            get { return p.Message; }
            set { p.Message = value; }
        }
        public abstract byte[] GetBytes();
        /// <summary>
        /// Subclasses call this first; it copies the buffer and moves to offset 8 before their own
        /// reads.
        /// </summary>
        public virtual void SetBytes(byte[] data)
        {
            this.p.SetBytes(data);
        }
    }
}
