namespace HAPI
{
	using System.Runtime.InteropServices;
	
	/// <summary> 
    /// A log expression.
    /// </summary>
	[GuidAttribute("52447f96-cc53-7af1-b833-4cd12cf021f9"), ClassInterfaceAttribute(ClassInterfaceType.AutoDual)]
	public class LogExpression : CompositeExpression
	{
		/// <summary> 
        /// Constructor used by native code.
        /// </summary>
        /// <param name="arguments">The arguments of the log function.
        ///
        /// @unharvested</param>
        internal LogExpression(ExpressionList arguments) : base(arguments)
		{
		}
		
		/// <summary> 
        /// Constructor.
        /// </summary>
        /// <param name="argument">The argument of the log function.</param>
		internal LogExpression(Expression argument):base(new ExpressionList(argument))
        {
		}
		
		/// <summary>
		/// The operator identifies this node to native code, so it must stay the natural log
		/// operator and not the log2 one used by the sibling class.
		/// </summary>
		public override Expression.Operator GetOperator()
		{
			return Expression.Operator.H_OPERATOR_LOG;
		}
	}
}
