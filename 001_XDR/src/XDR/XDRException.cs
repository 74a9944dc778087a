using System;

namespace XDR
{
    /// <summary>
    /// Thrown when bytes cannot be read as the expected message: another message's identifier, a
    /// bad length or a stream that ends too early.
    /// </summary>
    public class XDRException : Exception
    {
        public XDRException(string message)
            : base(message)
        {
        }
    }
}
