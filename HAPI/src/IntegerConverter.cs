namespace HAPI
{
	/// <summary>
	/// Converts between signed and unsigned 64-bit values, throwing a usage exception when the
	/// value does not fit.
	/// </summary>
	internal class IntegerConverter
	{
		public static long   prune( ulong i )
		{
			// For example, 2^63 exceeds long.MaxValue and throws, while 2^63-1 converts unchanged.
			if ( i > long.MaxValue )
			{
				throw new ExceptionUsage( ErrorMessages.UnsignedOverflowMessage );
			}

			// it is safe to do this conversion because the value is positive
			return ( long )i;
		}

		public static ulong   prune( long i )
		{
			// if parameter is negative, throw a usage exception
			if ( i < 0 )
			{
				throw new ExceptionUsage( ErrorMessages.UnsignedOverflowMessage );
			}


			// it is safe to do this conversion because the value is positive
			return ( ulong )i;
		}
	}
}
