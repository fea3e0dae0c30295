using System;

namespace HAPI
{
    /// <summary>
    /// Fixed message texts used when raising wrapper-level errors.
    /// </summary>
    class hhh16342
    {
        public static String hhh13775 = "Object Not Alive Exception";
        public static String hhh16284 = "Argument Not Alive Exception";
        public static String hhh6636 = "Argument is 'null'";
        public static String hhh15210 = "An element in the array is negative";
        public static String hhh14463 = "Index out of bounds";
        public static String hhh13367 = "size mismatch";
        public static String hhh12127 = "Array exceeds table bounds";
        public static String hhh5819 = "String is empty";
        /// <summary>
        /// Used when an unsigned value is too large for the signed type.
        /// </summary>
        public static String hhh8436 = "Overflow converting unsigned to signed type";
    }
} //End of namespace definition
