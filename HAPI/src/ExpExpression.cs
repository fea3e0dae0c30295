/*
 * Builds an expression node that applies the exponential function to one argument; both
 * constructors pass an argument list to CompositeExpression, and GetOperator reports the fixed
 * operator code that identifies this node type.
 */
using System.Runtime.InteropServices;

namespace HAPI
{
    /// <summary>
    /// Exponential function (e<SUP>
    /// <I>x</I>
    /// </SUP>).
    /// </summary>
    [GuidAttribute("0FC1C25C-CAD9-ABF4-661A-9B3A081654B4")]
    [ClassInterfaceAttribute(ClassInterfaceType.AutoDual)]
    public class ExpExpression : CompositeExpression
    {
        internal ExpExpression(HAPI.ExpressionList arguments) : base (arguments)
        {
        }
        /// <summary>
        /// The single argument is wrapped in a one-element list, so it sits at index 0.
        /// </summary>
        public ExpExpression(Expression argument) : base (new ExpressionList(argument))
        {
        }
        public override Expression.Operator GetOperator()
        {
            Expression.Operator a;
            a = Expression.Operator.H_OPERATOR_EXP;
            return a;
        }
    }
}
