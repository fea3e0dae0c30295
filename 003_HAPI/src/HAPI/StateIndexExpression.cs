namespace HAPI
{
    /// <summary>
    /// A <c>StateIndexExpression</c> represents the index of the state taken by a node
    /// or an index (an expression whose operator is <c>H_OPERATOR_INDEX</c>).
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute(@"de2bbbb2-e815-3a5f-7dc1-03b9e67e112c"),
    System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
    public class StateIndexExpression
        : CompositeExpression
    {
        /// <summary>
        /// The node is wrapped in a NodeExpression, which throws if the node is null.
        /// </summary>
        internal StateIndexExpression (DiscreteNode node)
            : base (new ExpressionList (new NodeExpression (node)))
        {
        }

        // Internal constructors for an expression tree.
        
        internal StateIndexExpression (ExpressionList arguments)
            : base (arguments)
        {
        }


        // Other methods
        
        public override Expression.Operator GetOperator ()
        {
            // Marks the expression as the state index of its argument.
            return Expression.Operator.H_OPERATOR_STATE_INDEX;
        }
    }
}
