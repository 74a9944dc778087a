// Namespaces of the XDR common system that message files import; the messages use none of their
// types, only the namespaces must exist.
namespace XDR.CommonSystem.Logger
{
}

namespace XDR.CommonSystem.Config
{
}

namespace XDR.CommonSystem.Network.Cipher
{
}

namespace XDR.CommonSystem.Network.MessageProtocol
{
}
