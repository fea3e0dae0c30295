/*
 * Builds an expression node for the floor function of one argument; the argument goes into a
 * one-element list for CompositeExpression, and GetOperator returns the fixed floor operator code.
 */
using System.Runtime.InteropServices;

namespace HAPI
{
    /// <summary>
    /// Floor function.
    /// </summary>
    [GuidAttribute("A499A6B8-214D-36F6-B06B-790170B424B5")]
    [ClassInterfaceAttribute(ClassInterfaceType.AutoDual)]
    public class FloorExpression : CompositeExpression
    {
        internal FloorExpression(HAPI.ExpressionList arguments) : base (arguments)
        {
        }
        /// <summary>
        /// The argument is the only list element, at index 0.
        /// </summary>
        public FloorExpression(Expression argument) : base (new ExpressionList(argument))
        {
        }
        public override Expression.Operator GetOperator()
        {
            Expression.Operator a;
            a = Expression.Operator.H_OPERATOR_FLOOR;
            return a;
        }
    }
}
