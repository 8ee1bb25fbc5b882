/*
 * Builds a join request from the command-line arguments, or an error when the channel title fails
 * validation, plus a chat message. It encodes each to bytes, prints them as hex, and decodes them
 * back by the header's message id to show the round trip.
 */
using System;
using ChatServerProtocol;

namespace ChatProtocolExample
{
    //클라이언트가 보내고 서버가 받는 흐름을 보여준다
    class Program
    {
        static int Main(string[] args)
        {
            // All three arguments are required; with fewer it prints usage and returns 1 before
            // building any message.
            if (args.Length < 3)
            {
                Console.WriteLine("usage: ChatProtocolExample <nickname> <channel> <text>");
                return 1;
            }
            string nickname = args[0], channel = args[1], text = args[2];

            Message first;
            // An invalid title replaces the join request with an ErrorAck carrying
            // InvalidChannelTitle, and the chat message is still sent afterward.
            if (Channel.IsVaildTitle(channel))
                first = new Join { MsgType = Msg.JoinReq, title = channel };
            else
                first = new Error { MsgType = Msg.ErrorAck, code = (int)ErrorCode.InvalidChannelTitle };
            Message chat = new Chat { MsgType = Msg.ChatReq, channel = channel, from = nickname, contents = text };

            foreach (Message message in new[] { first, chat })
            {
                byte[] bytes = message.GetBytes();
                Console.WriteLine("sent:     " + BitConverter.ToString(bytes).Replace("-", " "));
                Console.WriteLine("received: " + Decode(bytes));
            }
            return 0;
        }

        //헤더의 id로 메시지를 골라 읽는다
        static string Decode(byte[] bytes)
        {
            // The header starts with a 4-byte length, so bytes 4 to 7 hold the message id.
            switch ((Msg)BitConverter.ToInt32(bytes, 4))
            {
                case Msg.JoinReq:
                    Join join = new Join();
                    join.SetBytes(bytes);
                    return join.MsgType + " title=" + join.title;
                case Msg.ErrorAck:
                    Error error = new Error();
                    error.SetBytes(bytes);
                    return error.MsgType + " code=" + (ErrorCode)error.code + " (" + error.code + ")";
                // Every other id, including ChatReq, is decoded as a Chat.
                default:
                    Chat chat = new Chat();
                    chat.SetBytes(bytes);
                    return chat.MsgType + " channel=" + chat.channel + " from=" + chat.from + " to=" + chat.to + " contents=" + chat.contents;
            }
        }
    }
}
