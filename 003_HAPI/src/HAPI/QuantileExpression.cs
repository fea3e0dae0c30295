namespace HAPI
{
    /// <summary>
    /// A <c>Quantileexpression</c> represents the quantile of a probability
    /// distribution.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute(@"38f95a62-094e-e321-88f5-dd9381377748"),
    System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
    public class QuantileExpression
        : CompositeExpression
    {
        // Internal constructors for an expression tree.
        
        internal QuantileExpression (Node node, Expression probability)
            : base (new ExpressionList (new NodeExpression (node),
                                        probability))
        {
        }


        /// <summary>
        /// The first argument must be the node and the second the probability, in the same order
        /// the node-based constructor uses.
        /// </summary>
        internal QuantileExpression (ExpressionList arguments)
            : base (arguments)
        {
        }


        // Other methods

        public override Expression.Operator GetOperator ()
        {
            // Marks the expression as a quantile of the node's distribution.
            return Expression.Operator.H_OPERATOR_QUANTILE;
        }
    }
}
