/*
 * Expression node for the H_OPERATOR_OR operator, taking any number of operands as a list.
 */
using System;
using System.Runtime.InteropServices;
using HAPI;

namespace HAPI
{
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("e16ef169-bcfc-aef0-828f-c010da99ed88")]
    public class OrExpression : CompositeExpression
    {
        /// <summary>
        /// The base receives a new ExpressionList made from arguments, not the caller's list object
        /// itself.
        /// </summary>
        internal OrExpression(ExpressionList arguments)
            : base(new ExpressionList(arguments))
        {
        }

        public override Expression.Operator GetOperator()
        {
            return Expression.Operator.H_OPERATOR_OR;
        }
    }
}
