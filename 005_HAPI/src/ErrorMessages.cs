/*
 * Holds the fixed text for error messages as public static string fields, one per kind of failure:
 * a dead object or argument, a null argument, a negative array element, an index or table bound, a
 * size mismatch, an empty string, and an unsigned-to-signed overflow.
 */
using System;

namespace HAPI
{
    class ErrorMessages
    {
        public static String ObjectNotAliveMessage = "Object Not Alive Exception";
        public static String ArgumentNotAliveMessage = "Argument Not Alive Exception";
        public static String ArgumentNullMessage = "Argument is 'null'";
        public static String NegativeElementMessage = "An element in the array is negative";
        public static String IndexOutOfBoundsMessage = "Index out of bounds";
        public static String SizeMismatchMessage = "size mismatch";
        public static String TableBoundsMessage = "Array exceeds table bounds";
        public static String EmptyStringMessage = "String is empty";
        public static String UnsignedOverflowMessage = "Overflow converting unsigned to signed type";
    }
} //End of namespace definition
