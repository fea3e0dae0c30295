/*
 * Holds expressions in a generic list and exposes it to COM through
 * ExceptionState.IExpressionList; the internal constructors pack up to four expressions in
 * argument order, and the explicit interface members forward to the List methods.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using static HAPI.ExceptionState;

namespace HAPI
{
    /// <summary>
    /// ListIxsazoExpression.
    /// </summary>
    [GuidAttribute("FB84D8FB-7683-C3C7-27DF-CE6800358D97")]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(ExceptionState.IExpressionList))]
    public class ExpressionList : List<Expression>, ExceptionState.IExpressionList
    {
        /// <summary>
        /// Construct a list expression.
        /// </summary>
        public ExpressionList()
        {
        }
        /// <summary>
        /// Copies the element references of other, not the expressions themselves; a null other
        /// makes AddRange throw ArgumentNullException.
        /// </summary>
        internal ExpressionList(ExpressionList other)
        {
            this.AddRange(other);
        }
        /// <summary>
        /// The fixed-arity constructors add their arguments in order, so e1 is at index 0; null
        /// arguments are stored as they are, because List accepts null.
        /// </summary>
        internal ExpressionList(Expression e1)
        {
            this.Add(e1);
        }
        internal ExpressionList(Expression e1, Expression e2)
        {
            this.Add(e1);
            this.Add(e2);
        }
        internal ExpressionList(Expression e1, Expression e2, Expression e3)
        {
            this.Add(e1);
            this.Add(e2);
            this.Add(e3);
        }
        internal ExpressionList(Expression e1, Expression e2, Expression e3, Expression e4)
        {
            this.Add(e1);
            this.Add(e2);
            this.Add(e3);
            this.Add(e4);
        }
        /// <summary>
        /// Hides List's generic GetEnumerator, so a caller holding this class type gets a
        /// non-generic IEnumerator over the same elements.
        /// </summary>
        public new System.Collections.IEnumerator GetEnumerator()
        {
            System.Collections.IEnumerator a;
            a = base.GetEnumerator();
            return a;
        }
        /// <summary>
        /// Forwards to List's indexer, so an index outside 0 to Count minus 1 throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        Expression ExceptionState.IExpressionList.this[int index]
        {
            get
            {
                Expression a;
                a = this[index];
                return a;
            }
            set
            {
                this[index] = value;
            }
        }
        int ExceptionState.IExpressionList.IndexOf(Expression item, int index)
        {
            int a;
            // This resolves to List.IndexOf, not back to this explicit member, so there is no
            // recursion; it returns -1 when the item is absent from index onward.
            a = IndexOf(item, index);
            return a;
        }
        int ExceptionState.IExpressionList.IndexOf(Expression item, int index, int count)
        {
            int a;
            a = IndexOf(item, index, count);
            return a;
        }
        void ExceptionState.IExpressionList.Reverse()
        {
            // Inside the class this names List.Reverse, which reverses the elements in place; the
            // explicit interface member is not reachable this way, so the call does not recurse.
            this.Reverse();
        }
    }
}
