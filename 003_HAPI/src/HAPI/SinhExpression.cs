namespace HAPI
{
    ///
    /// <summary>
    /// <para>A <c>SinhExpression</c> represents the hyperbolic sine of an argument.</para>
    /// </summary>
    ///
    [System.Runtime.InteropServices.GuidAttribute(@"fe6203d1-c06a-86e2-c7a9-9be27ee127c6"),
    System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
    public class SinhExpression
        : CompositeExpression
    {
        // Internal constructors for an expression tree.
        
        internal SinhExpression (ExpressionList arguments)
            : base (arguments)
        {
        }


        /// <summary>
        /// Wraps the single argument in a one-element list, so the result looks the same as one
        /// built from an argument list.
        /// </summary>
        internal SinhExpression (Expression argument)
            : base (new ExpressionList (argument))
        {
        }


        // Other methods
        
        public override Expression.Operator GetOperator ()
        {
            // Marks the expression as a hyperbolic sine, which takes one argument.
            return Expression.Operator.H_OPERATOR_SINH;
        }
    }
}
