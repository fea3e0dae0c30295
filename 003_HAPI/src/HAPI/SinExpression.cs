namespace HAPI
{
    ///
    /// <summary>
    /// <para>A <c>SinExpression</c> represents a sine of an argument.</para>
    /// </summary>
    ///
    /// <remarks>
    /// <para>In this operator, the argument's units is always radians.</para>
    /// </remarks>
    ///
    [System.Runtime.InteropServices.GuidAttribute(@"24644ad6-b743-d6bb-4127-c4ba81377512"),
    System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
    public class SinExpression
        : CompositeExpression
    {
        // Internal constructors for an expression tree.
        
        internal SinExpression (ExpressionList arguments)
            : base (arguments)
        {
        }


        /// <summary>
        /// Wraps the single argument in a one-element list, so the result looks the same as one
        /// built from an argument list.
        /// </summary>
        internal SinExpression (Expression argument)
            : base (new ExpressionList (argument))
        {
        }


        // Other methods
        
        public override Expression.Operator GetOperator ()
        {
            // The argument is taken in radians.
            return Expression.Operator.H_OPERATOR_SIN;
        }
    }
}
