namespace HAPI
{
    /// <summary>
    /// A <c>PowerExpression</c> represents a base raised to the power of an exponent.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute(@"bbdf5aae-42c8-dd32-72aa-9cb7c2da8a10"),
    System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
    public class PowerExpression
        : CompositeExpression
    {
        // Internal constructors for an expression tree.
        
        internal PowerExpression (Expression b, Expression exponent)
            : base (new ExpressionList (b, exponent))
        {
        }


        /// <summary>
        /// Used when the arguments already come as a list; the two-argument form adds base, then
        /// exponent.
        /// </summary>
        internal PowerExpression (ExpressionList arguments)
            : base (arguments)
        {
        }


        // Other methods
        
        public override Expression.Operator GetOperator ()
        {
            // Argument order matters: the first argument is the base and the second the exponent.
            return Expression.Operator.H_OPERATOR_POWER;
        }
    }
}
