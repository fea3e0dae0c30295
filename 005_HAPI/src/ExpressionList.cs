using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace HAPI
{
    [ClassInterface(ClassInterfaceType.None),
    ComDefaultInterface(typeof(HVBA.IExpressionList)),
    Guid("93d9e363-0a4f-ef88-c0e7-4fcbcecaa363")]
    public class ExpressionList : List<Expression>, HVBA.IExpressionList
    {
        public ExpressionList()
            : base()
        {}

        /// <summary>
        /// AddRange copies the element references into a separate list, so later adds or removes on
        /// either list leave the other unchanged. A null list makes AddRange throw.
        /// </summary>
        internal ExpressionList(ExpressionList list)
            : base()
        {
            this.AddRange(list);
        }

        internal ExpressionList(Expression e1) : base()
        {
            Add(e1);
        }

        internal ExpressionList(Expression e1, Expression e2) : base()
        {
            Add(e1);
            Add(e2);
        }

        internal ExpressionList(Expression e1, Expression e2, Expression e3) : base()
        {
            Add(e1);
            Add(e2);
            Add(e3);
        }

        internal ExpressionList(Expression e1, Expression e2, Expression e3, Expression e4)
            : base()
        {
            Add(e1);
            Add(e2);
            Add(e3);
            Add(e4);
        }

        /// <summary>
        /// Hides List's struct enumerator behind the non-generic IEnumerator. As a result, foreach
        /// over a variable typed ExpressionList sees object elements and casts each one to the loop
        /// variable's type.
        /// </summary>
        public new IEnumerator GetEnumerator()
        {
            return base.GetEnumerator();
        }

        /// <summary>
        /// The explicit members below simply forward to List, so bad indexes throw List's usual
        /// ArgumentOutOfRangeException.
        /// </summary>
        Expression HVBA.IExpressionList.this[Int32 index]
        {
            get {
                return base[index];
            }
            set {
                base[index] = value;
            }
        }

        Int32 HVBA.IExpressionList.IndexOf(Expression item, Int32 index)
        {
            return base.IndexOf(item, index);
        }

        Int32 HVBA.IExpressionList.IndexOf(Expression item, Int32 index, Int32 count)
        {
            return base.IndexOf(item, index, count);
        }

        void HVBA.IExpressionList.Reverse()
        {
            base.Reverse();
        }
    } //End of class definition
} //End of namespace definition
