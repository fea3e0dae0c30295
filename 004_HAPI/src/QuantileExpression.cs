/*
 * Expression node for the H_OPERATOR_QUANTILE operator, made either from a node with a probability
 * or from a prepared argument list.
 */
using System;
using System.Runtime.InteropServices;
using HAPI;

namespace HAPI
{
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("31eb0958-875f-46f1-7a1d-1f304bd957e7")]
    public class QuantileExpression : CompositeExpression
    {
        /// <summary>
        /// The node is wrapped in a NodeExpression as the first argument and the probability goes
        /// second; NodeExpression rejects a null node.
        /// </summary>
        internal QuantileExpression(Node node, Expression probability)
            : base(new ExpressionList(new NodeExpression(node), probability))
        {
        }
        internal QuantileExpression(ExpressionList arguments)
            : base(arguments)
        {
        }

        public override Expression.Operator GetOperator()
        {
            return Expression.Operator.H_OPERATOR_QUANTILE;
        }
    }
}
