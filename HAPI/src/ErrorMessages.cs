/*
 * Holds fixed English texts for error conditions such as a dead object or argument, a null or
 * empty argument, a negative array element, an index or table bound overrun, a size mismatch and
 * an unsigned-to-signed overflow.
 */
using System;

namespace HAPI
{
    internal class ErrorMessages
    {
        /// <summary>
        /// The constructor does nothing; every member is static, so no instance is needed to read a
        /// message.
        /// </summary>
        public ErrorMessages()
        {
        }
        /// <summary>
        /// These fields are static but not readonly, so assigning one changes the text seen by
        /// every later reader in the process.
        /// </summary>
        public static string ObjectNotAliveMessage = "Object Not Alive Exception";
        public static string ArgumentNotAliveMessage = "Argument Not Alive Exception";
        public static string ArgumentNullMessage = "Argument is 'null'";
        public static string NegativeElementMessage = "An element in the array is negative";
        public static string IndexOutOfBoundsMessage = "Index out of bounds";
        public static string SizeMismatchMessage = "size mismatch";
        public static string TableBoundsMessage = "Array exceeds table bounds";
        public static string EmptyStringMessage = "String is empty";
        public static string UnsignedOverflowMessage = "Overflow converting unsigned to signed type";
    }
}
