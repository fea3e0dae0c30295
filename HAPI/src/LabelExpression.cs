using System.Runtime.InteropServices;

namespace HAPI
{
    /// <summary>
    /// Literal label.
    /// </summary>
    [GuidAttribute("BF15E1CC-812F-59B6-3A2E-C334C7B187F5")]
    [ClassInterfaceAttribute(ClassInterfaceType.AutoDual)]
    public class LabelExpression : ConstantExpression
    {
        /// <summary>
        /// The label is held in managed memory; a native copy is made only when CreateHandle is
        /// called.
        /// </summary>
        internal string value;
        public LabelExpression(string label)
        {
            // An empty label passes this check; only null is rejected.
            ExceptionIxsazo.ThrowArgumentIsNull(label);
            value = label;
        }
        /// <summary>
        /// Get the literal label of a label expression.
        /// </summary>
        /// <returns>Label of label expression.</returns>
        public string GetLabel()
        {
            string a;
            a = value;
            return a;
        }
        public override Expression.Operator GetOperator()
        {
            Expression.Operator a;
            a = Expression.Operator.H_OPERATOR_LABEL;
            return a;
        }
        /// <summary>
        /// Each call allocates a new native value from the label.
        /// </summary>
        internal override unsafe void* CreateHandle()
        {
            void* a;
            unsafe {
                void* pointer;
                pointer = BayesNet.Interop.NativeBridge.CreatePropertyNamed(value);
                // A null pointer means native creation failed.
                ExceptionIxsazo.ThrowIfNull(pointer);
                a = pointer;
            }
            return a;
        }
    }
}
