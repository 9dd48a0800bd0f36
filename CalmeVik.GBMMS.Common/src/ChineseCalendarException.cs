/*
 * Exception raised with a caller-supplied message for Chinese calendar errors.
 */
using System;

namespace CalmeVik.GBMMS.Common
{
    public  class ChineseCalendarException : Exception
    {
        public ChineseCalendarException(string msg)
            : base(msg)
        {
        }
    }
}
