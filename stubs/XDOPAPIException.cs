// Stand-in for the exception of the treadmill maker's device library (namespace XDOP), which cannot be had here.
namespace XDOP
{
    using System;

    /// <summary>
    /// Thrown by the device library and generated service classes, with an error code.
    /// </summary>
    public class XDOPAPIException : Exception
    {
        private int errorCode;

        public XDOPAPIException(int errorCode)
            : base("Device library error " + errorCode)
        {
            this.errorCode = errorCode;
        }

        public int ErrorCode
        {
            get
            {
                return errorCode;
            }
        }
    }
}
