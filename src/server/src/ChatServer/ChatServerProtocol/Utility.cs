/*
 * Declares an internal class with no members in the protocol namespace.
 */
namespace ChatServerProtocol
{
    class Utility
    {
    }
}
