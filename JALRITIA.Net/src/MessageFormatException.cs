using System;

namespace JALRITIA.Net
{
    /// <summary>
    /// Raised when an incoming packet has an invalid body length. Every public constructor passes
    /// CODE as the error code.
    /// </summary>
    public class MessageFormatException : SystemException
    {
        /// <summary>
        /// unchecked is needed because 0x80000000 is above int.MaxValue. The value is int.MinValue.
        /// </summary>
        public const Int32 CODE = unchecked((Int32)0x80000000);

        protected MessageFormatException(Int32 errorCode) : base()
        {
            HResult = errorCode;
        }

        protected MessageFormatException(Int32 errorCode, String message) : base(message)
        {
            HResult = errorCode;
        }

        protected MessageFormatException(Int32 errorCode, String message, Exception throwable) : base(message, throwable)
        {
            HResult = errorCode;
        }

        public MessageFormatException() : this(MessageFormatException.CODE)
        {
        }

        public MessageFormatException(String message) : this(MessageFormatException.CODE, message)
        {
        }

        public MessageFormatException(String message, Exception throwable) : this(MessageFormatException.CODE, message, throwable)
        {

        }
    }
}
