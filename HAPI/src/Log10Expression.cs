/*
 * Builds an expression node for the base-ten logarithm of one argument, held in a one-element list
 * for CompositeExpression; GetOperator returns the fixed log10 operator code.
 */
using System.Runtime.InteropServices;

namespace HAPI
{
    /// <summary>
    /// Ten base logarithm.
    /// </summary>
    [GuidAttribute("6441E350-5B75-F04D-FCAC-AFAA1C112945")]
    [ClassInterfaceAttribute(ClassInterfaceType.AutoDual)]
    public class Log10Expression : CompositeExpression
    {
        internal Log10Expression(HAPI.ExpressionList arguments) : base (arguments)
        {
        }
        /// <summary>
        /// The argument's domain is not checked here.
        /// </summary>
        public Log10Expression(Expression argument) : base (new ExpressionList(argument))
        {
        }
        public override Expression.Operator GetOperator()
        {
            Expression.Operator a;
            a = Expression.Operator.H_OPERATOR_LOG10;
            return a;
        }
    }
}
