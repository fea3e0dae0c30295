namespace HAPI
{
	using System.Runtime.InteropServices;
	
	/// <summary> A number expression. </summary>
	[GuidAttribute("5435b867-1d50-7024-b9ec-a580c8667309"), ClassInterfaceAttribute(ClassInterfaceType.AutoDual)]
	public class NumberExpression : ConstantExpression
	{
		/// <summary>
		/// The value is kept on the managed side, and a native copy is made only when CreateHandle is
		/// called.
		/// </summary>
		private double value;
		
/// <summary> 
        /// Constructor.
        /// </summary>
        /// <param name="number">The value of this expression.</param>
		internal NumberExpression(double number)
		{
			value = number;
		}
		
		/// <summary> 
        /// Get the value of the expression.
        /// </summary>
		public double GetNumber()
		{
			return value;
		}
		
		public override Expression.Operator GetOperator()
		{
			return Expression.Operator.H_OPERATOR_NUMBER;
		}

		internal override unsafe void * CreateHandle()
		{
			// Each call creates a new native number expression from the stored value.
			void * nativeExpression=BayesNet.Interop.NativeBridge.CreateScoreHandle(value);
			ExceptionIxsazo.ThrowIfNull(nativeExpression);
         return nativeExpression;
		}
	}
}
