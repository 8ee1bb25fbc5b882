/*
 * Checks the wire format of the chat protocol messages with xUnit. A header holds the total length
 * and the message id as two ints, and each string field follows as a short byte count then its
 * UTF-8 bytes. The helpers build the expected arrays by hand and encode then decode each message
 * type, including a truncated chat, the channel title check and typed reads from a packet.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ChatServerProtocol;
using ChatServerProtocol.Auth;
using Xunit;

namespace ChatServerProtocol.Tests
{
    public class ProtocolTests
    {
        /// <summary>
        /// Builds a string field as the tests expect it on the wire: a 2-byte count, then the UTF-8
        /// bytes, so "kim" becomes a count of 3 followed by three bytes.
        /// </summary>
        static byte[] Str(string s)
        {
            byte[] data = Encoding.UTF8.GetBytes(s);
            return BitConverter.GetBytes((short)data.Length).Concat(data).ToArray();
        }

        /// <summary>
        /// Encodes the message, decodes the bytes into a fresh instance and checks that the message
        /// type survived; the caller asserts the fields.
        /// </summary>
        static T RoundTrip<T>(T message) where T : Message, new()
        {
            T back = new T();
            back.SetBytes(message.GetBytes());
            Assert.Equal(message.MsgType, back.MsgType);
            return back;
        }

        [Fact]
        public void ChatEncodesHeaderThenFieldsInOrder()
        {
            Chat chat = new Chat { MsgType = Msg.ChatReq, channel = "lobby", from = "kim", to = "lee", contents = "hi" };
            byte[] body = Str("lobby").Concat(Str("kim")).Concat(Str("lee")).Concat(Str("hi")).ToArray();
            // The header length counts its own 8 bytes too: the fields take 7+5+5+4 = 21 bytes, so
            // the length written is 29.
            byte[] expected = BitConverter.GetBytes(body.Length + 8).Concat(BitConverter.GetBytes((int)Msg.ChatReq)).Concat(body).ToArray();
            Assert.Equal(expected, chat.GetBytes());
        }

        [Fact]
        public void MsgPackFramesChunksBehindHeader()
        {
            ChatServerProtocol.Packet packet = new ChatServerProtocol.Packet(Msg.SaveChatAck);
            packet.Append(new byte[] { 1, 2, 3 });
            packet.Append(new byte[] { 4, 5 });
            // Chunks are joined in append order; 5 payload bytes plus the 8-byte header give the
            // length 13.
            byte[] expected = BitConverter.GetBytes(13).Concat(BitConverter.GetBytes((int)Msg.SaveChatAck)).Concat(new byte[] { 1, 2, 3, 4, 5 }).ToArray();
            Assert.Equal(expected, packet.GetBytes());
        }

        [Fact]
        public void EveryMessageRoundTrips()
        {
            AuthReq auth = RoundTrip(new AuthReq { MsgType = Msg.AuthReq, nickname = "김철수", token = "t0k" });
            Assert.Equal(("김철수", "t0k"), (auth.nickname, auth.token));
            Assert.Equal("lobby", RoundTrip(new Way { MsgType = Msg.Way, defaultchannel = "lobby" }).defaultchannel);
            Assert.Equal("room", RoundTrip(new Join { MsgType = Msg.JoinReq, title = "room" }).title);
            JoinAck ack = RoundTrip(new JoinAck { MsgType = Msg.JoinAck, title = "room", type = (int)Channel.Type.Custom });
            Assert.Equal(("room", (int)Channel.Type.Custom), (ack.title, ack.type));
            // A null recipient comes back as an empty string, and the Korean text checks that
            // counts are in UTF-8 bytes, not characters.
            Chat chat = RoundTrip(new Chat { MsgType = Msg.ChatReq, channel = "lobby", from = "kim", to = null, contents = "안녕하세요" });
            Assert.Equal(("lobby", "kim", "", "안녕하세요"), (chat.channel, chat.from, chat.to, chat.contents));
            Assert.Equal("room", RoundTrip(new Leave { MsgType = Msg.LeaveReq, title = "room" }).title);
            // A message with no fields encodes to the 8-byte header alone.
            Assert.Equal(8, RoundTrip(new KeepAliveReq { MsgType = Msg.KeepAliveReq }).GetBytes().Length);
            Notice notice = RoundTrip(new Notice { MsgType = Msg.NoticeAck, type = (int)NoticeType.Emergency, text = "점검" });
            Assert.Equal(((int)NoticeType.Emergency, "점검"), (notice.type, notice.text));
            Assert.Equal((int)ErrorCode.InvalidChannelTitle, RoundTrip(new Error { MsgType = Msg.ErrorAck, code = (int)ErrorCode.InvalidChannelTitle }).code);
            Acquire acquire = RoundTrip(new Acquire { MsgType = Msg.AcquireAck, type = "a", who = "b", where = "c", what = "d", how = "e", when = "f" });
            Assert.Equal(new[] { "a", "b", "c", "d", "e", "f" }, new[] { acquire.type, acquire.who, acquire.where, acquire.what, acquire.how, acquire.when });
            SaveChat save = RoundTrip(new SaveChat { MsgType = Msg.SaveChatAck, channel = "lobby" });
            Assert.Equal("lobby", save.channel);
            // Only channel is set, so the decoded chat list is expected to be empty.
            Assert.Empty(save.chatlist);
            // Both lists must keep their order, and the int list keeps its negative value.
            Test test = RoundTrip(new Test { MsgType = Msg.Test, t1 = new List<string> { "x", "와" }, t2 = new List<int> { 7, -3 } });
            Assert.Equal(new[] { "x", "와" }, test.t1);
            Assert.Equal(new[] { 7, -3 }, test.t2);
        }

        [Fact]
        public void TruncatedChatKeepsWhatArrived()
        {
            byte[] bytes = new Chat { MsgType = Msg.ChatReq, channel = "lobby", from = "kim", to = "lee", contents = "hello" }.GetBytes();
            Chat back = new Chat();
            // Dropping the last 3 bytes cuts "hello" to "he" while the header still states the
            // full length; the earlier fields must decode intact and the cut field keeps only the
            // bytes that arrived.
            back.SetBytes(bytes.Take(bytes.Length - 3).ToArray());
            Assert.Equal(("lobby", "kim", "lee", "he"), (back.channel, back.from, back.to, back.contents));
        }

        [Fact]
        public void ChannelTitleMustHaveText()
        {
            Assert.True(Channel.IsVaildTitle("lobby"));
            // Empty, whitespace-only and null titles are all rejected.
            Assert.False(Channel.IsVaildTitle(""));
            Assert.False(Channel.IsVaildTitle("   "));
            Assert.False(Channel.IsVaildTitle(null));
        }

        [Fact]
        public void PacketReadsLongThenString()
        {
            // The body is an 8-byte long above the int range, then a 2-byte count and "next", 14
            // bytes in all, so the header states 22.
            byte[] body = BitConverter.GetBytes(5000000000L).Concat(Str("next")).ToArray();
            byte[] bytes = BitConverter.GetBytes(body.Length + 8).Concat(BitConverter.GetBytes((int)Msg.Test)).Concat(body).ToArray();
            SerializeTest.Packet packet = new SerializeTest.Packet();
            packet.SetBytes(bytes);
            Assert.Equal(Msg.Test, packet.Message);
            // Reads follow the field order, and each Read consumes its value's bytes before the
            // next one starts.
            Assert.Equal(5000000000L, packet.Read<long>());
            Assert.Equal("next", packet.Read<string>());
        }
    }
}
