namespace HAPI
{
    /// <summary>
    /// A <c>MultiplyExpression</c> represents the multiplication of two expressions.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute(@"caf59df2-87b4-ed07-aa18-22c8ead19a41"),
    System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
    public class MultiplyExpression
        : CompositeExpression
    {
        // Internal constructors for an expression tree.
        
        internal MultiplyExpression (Expression argument1, Expression argument2)
            : base (new ExpressionList (argument1, argument2))
        {
        }


        /// <summary>
        /// Used when the arguments already come as a list; the two-argument form builds the same
        /// kind of list.
        /// </summary>
        internal MultiplyExpression (ExpressionList arguments)
            : base (arguments)
        {
        }


        // Other methods
        
        public override Expression.Operator GetOperator ()
        {
            // Marks the expression as a product when it is turned into a native tree.
            return Expression.Operator.H_OPERATOR_MULTIPLY;
        }
    }
}
