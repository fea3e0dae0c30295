namespace HAPI
{
    /// <summary>
    /// A <c>ModExpression</c> represents the (modulo) remainder of a number
    /// and a divisor.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute(@"297e7eaf-250d-bcfe-713b-1eeb5df828cb"),
    System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
    public class ModExpression
        : CompositeExpression
    {
        // Internal constructors for an expression tree.
        
        internal ModExpression (ExpressionList arguments)
            : base (arguments)
        {
        }


        /// <summary>
        /// Argument order is number, then divisor.
        /// </summary>
        internal ModExpression (Expression argument1, Expression argument2)
            : base (new ExpressionList (argument1, argument2))
        {
        }


        // Other methods
        
        public override Expression.Operator GetOperator ()
        {
            // The remainder depends on argument order: the first argument is divided by the
            // second.
            return Expression.Operator.H_OPERATOR_MOD;
        }
    }
}
