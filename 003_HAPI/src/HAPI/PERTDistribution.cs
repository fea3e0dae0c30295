/*
 * Represents a PERT distribution as a composite expression whose arguments are min, mode and max,
 * with an optional fourth shape argument. It is tagged by the H_OPERATOR_PERT operator.
 */
namespace HAPI
{
    ///
    /// <summary>
    /// <para>A <c>PERTDistribution</c> represents a PERT distribution.</para>
    /// </summary>
    ///
    [System.Runtime.InteropServices.GuidAttribute(@"4bee9255-fd44-9a6b-e54d-6ee6c22f00c5"),
    System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
    public class PERTDistribution
        : CompositeExpression
    {
        // Internal constructors for an expression tree.
        
        internal PERTDistribution (ExpressionList arguments)
            : base (arguments)
        {
        }


        /// <summary>
        /// This four-argument form appends shape after max.
        /// </summary>
        internal PERTDistribution (Expression min, Expression mode,
                                   Expression max, Expression shape)
            : base (new ExpressionList (min, mode, max, shape))
        {
        }


        /// <summary>
        /// This three-argument form omits shape, and the order of the remaining arguments must stay
        /// min, mode, max.
        /// </summary>
        internal PERTDistribution (Expression min, Expression mode,
                                   Expression max)
            : base (new ExpressionList (min, mode, max))
        {
        }


        // Other methods

        public override Expression.Operator GetOperator ()
        {
            return Expression.Operator.H_OPERATOR_PERT;
        }
    }
}
