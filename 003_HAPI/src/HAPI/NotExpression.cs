using System;

namespace HAPI
{
    ///
    /// <summary>
    /// A <c>NotExpression</c> represents the logical negation of a Boolean input value.
    /// </summary>
    ///
    [System.Runtime.InteropServices.GuidAttribute(@"b7ebca62-5516-1d14-ec85-ee85965ee245"),
    System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
    public class NotExpression
        : CompositeExpression
    {
        // Internal constructors for an expression tree.
        
        internal NotExpression (ExpressionList arguments)
            : base (arguments)
        {
        }


        /// <summary>
        /// Wraps the single argument in a one-element list, so the result looks the same as one
        /// built from an argument list.
        /// </summary>
        internal NotExpression (Expression argument)
            : base (new ExpressionList (argument))
        {
        }


        // Other methods

        public override Expression.Operator GetOperator ()
        {
            // Marks a logical negation, which takes one argument.
            return Expression.Operator.H_OPERATOR_NOT;
        }
    }
}
