/*
 * Expression node for the H_OPERATOR_STATE_INDEX operator, made either from a discrete node or
 * from a prepared argument list.
 */
using System;
using System.Runtime.InteropServices;
using HAPI;

namespace HAPI
{
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("3544336c-bdff-a949-56a2-45ed4cf5fda3")]
    public class StateIndexExpression : CompositeExpression
    {
        /// <summary>
        /// The node is wrapped in a NodeExpression, so a null node is rejected there; it becomes
        /// the only argument.
        /// </summary>
        internal StateIndexExpression(DiscreteNode node)
            : base(new ExpressionList(new NodeExpression(node)))
        {
        }
        internal StateIndexExpression(ExpressionList arguments)
            : base(arguments)
        {
        }

        public override Expression.Operator GetOperator()
        {
            return Expression.Operator.H_OPERATOR_STATE_INDEX;
        }
    }
}
