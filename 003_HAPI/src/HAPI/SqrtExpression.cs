namespace HAPI
{
    /// <summary>
    /// A <c>SqrtExpression</c> represents the square root of an argument.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute(@"ad4a2c23-ff64-d611-86d4-fae7a6951aa3"),
    System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
    public class SqrtExpression
        : CompositeExpression
    {
        // Internal constructors for an expression tree.
        
        internal SqrtExpression (ExpressionList arguments)
            : base (arguments)
        {
        }


        /// <summary>
        /// Wraps the single argument in a one-element list, so the result looks the same as one
        /// built from an argument list.
        /// </summary>
        internal SqrtExpression (Expression argument)
            : base (new ExpressionList (argument))
        {
        }


        // Other methods
        
        public override Expression.Operator GetOperator ()
        {
            // Marks the expression as a square root, which takes one argument.
            return Expression.Operator.H_OPERATOR_SQRT;
        }
    }
}
