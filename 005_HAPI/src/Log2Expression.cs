namespace HAPI
{
	using System.Runtime.InteropServices;
	
	/// <summary> 
    /// A log2 expression.
    /// </summary>
	[GuidAttribute("a26af2d3-1496-c6a1-bac2-fd6249dac079"), ClassInterfaceAttribute(ClassInterfaceType.AutoDual)]
	public class Log2Expression : CompositeExpression
	{
		/// <summary> 
        /// Constructor used by native code.
        /// </summary>
        /// <param name="arguments">The arguments of the log function.
        ///
        /// @unharvested</param>
		internal Log2Expression(ExpressionList arguments) : base(arguments)
		{
		}
		
		/// <summary> 
        /// Constructor.
        /// </summary>
        /// <param name="argument">The argument of the log function.</param>
		internal Log2Expression(Expression argument):base(new ExpressionList(argument))
        {
		}
		
		/// <summary>
		/// The native engine identifies this node by the returned operator, so it must stay the
		/// log2 operator for both the single-argument and the list constructor.
		/// </summary>
		public override Expression.Operator GetOperator()
		{
			// The single-argument constructor wraps its argument in a one-element list, so operand
			// counts match what the native code passes in.
			return Expression.Operator.H_OPERATOR_LOG2;
		}
	}
}
