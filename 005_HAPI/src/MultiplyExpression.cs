namespace HAPI
{
	using System.Runtime.InteropServices;
	
	/// <summary> 
    /// A product expression.
    /// </summary>
	[GuidAttribute("f6e88f6c-fa66-ed8e-9d1a-0b48e519f45b"), ClassInterfaceAttribute(ClassInterfaceType.AutoDual)]
	public class MultiplyExpression : CompositeExpression
	{
		/// <summary> 
        /// Constructor.
        /// </summary>
        /// <param name="argument1">One factor.</param>
        /// <param name="argument2">Another factor.</param>
		internal MultiplyExpression(Expression argument1, Expression argument2):base(new ExpressionList(argument1, argument2))
        {
		}

		/// <summary> 
        /// Constructor used by native code.
        /// </summary>
        /// <param name="arguments">The factors of the product.
        ///
        /// @unharvested</param>
        internal MultiplyExpression(ExpressionList arguments) : base(arguments)
		{
		}

		/// <summary>
		/// Both constructors produce a product with this operator. The list form can carry the
		/// factors that native code supplies.
		/// </summary>
		public override Expression.Operator GetOperator()
		{
			return Expression.Operator.H_OPERATOR_MULTIPLY;
		}
	}
}
