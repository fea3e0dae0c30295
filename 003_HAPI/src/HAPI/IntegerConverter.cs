using System;

namespace HAPI {
	/// <summary>
	/// A static class containing methods for conversion of C-data types to C#-data types.<br/>
	/// Direct conversion is sometimes possible, in other situations a conversion is not
	/// possible and an ExceptionUsage is thrown.<br/>
	/// </summary>
	internal class IntegerConverter {

		/// <summary>
		/// Convert to C#-data type long if value at stake smaller than 2^63.<br/>
		/// Otherwise an ExceptionUsage is thrown.<br/>
		/// </summary>
		public static long prune(ulong i) {
			long a;
			// long.MaxValue (2^63 - 1) is the largest ulong that casts to
			// long without changing sign.
			bool inRange = i <= (ulong)long.MaxValue;
			if (!inRange) {
				throw new ExceptionUsage(ErrorMessages.ConversionOutOfRange);
			} else {
				// The cast is exact here, because the value is known to be in range.
				a = (long)i;
			}

			return a;
		}

		/// <summary>
		/// Convert to C#-data type unsigned long if value at stake is not negative.<br/>
		/// Otherwise an ExceptionUsage is thrown.<br/>
		/// </summary>
		public static ulong prune(long i) {
			ulong a;
			// Zero is accepted, so index 0 and size 0 convert.
			bool inRange = i >= 0L;
			if (!inRange) {
				throw new ExceptionUsage(ErrorMessages.ConversionOutOfRange);
			} else {
				// Exact for any non-negative long.
				a = (ulong)i;
			}

			return a;
		}
	}
}
