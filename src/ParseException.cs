/*
 * Reports why record text could not be parsed; its message is just the ErrorCode name, which tests
 * compare.
 */
using System;

namespace App
{
    public sealed class ParseException : Exception
    {
        public enum ErrorCode
        {
            NotAssigned,
            TooShort,
            IncorrectPrefix,
            IncorrectParameter,
            Invalid
        }

        public ParseException(ErrorCode code)
            : base(code.ToString())
        {
        }
    }
}
