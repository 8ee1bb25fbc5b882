/*
 * Channel kinds are Default (1) and Custom (2); a title is valid unless it is null, empty or
 * whitespace-only.
 */
using System;

namespace ChatServerProtocol
{
    public class Channel
    {
        public enum Type
        {
            Default = 1,
            Custom = 2
        }

        public static bool IsVaildTitle(string title)
        {
            return !string.IsNullOrWhiteSpace(title);
        }
    }
}
