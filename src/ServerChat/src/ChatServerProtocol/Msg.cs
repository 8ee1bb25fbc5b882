/*
 * Message ids are numbered upward from Way = 10000, so AuthReq is 10001 and ErrorAck is 10014; the
 * id is stored as an int at offset 4.
 */
namespace ChatServerProtocol
{
    public enum Msg
    {
        Way=10000,
        AuthReq,
        AuthAck,
        JoinReq,
        JoinAck,
        ChatReq,
        ChatAck,
        SaveChatAck,
        LeaveReq,
        LeaveAck,
        KeepAliveReq,
        KeepAliveAck,
        AcquireAck,
        NoticeAck,
        ErrorAck,
        Test
    }
}
