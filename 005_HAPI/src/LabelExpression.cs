/*
 * Constant expression holding a label string, which is checked for null at construction. It
 * creates its native form on demand.
 */
using System;
using System.Runtime.InteropServices;


namespace HAPI
{
    [ClassInterface(ClassInterfaceType.AutoDual),
    Guid("a269476c-459e-4694-635e-38656abe542a")]
    public class LabelExpression : ConstantExpression
    {
        internal string value;

        internal LabelExpression(string label)
        {
            ExceptionIxsazo.ThrowArgumentIsNull(label);
            value = label;
        }

        /// <summary>
        /// Returns the stored string unchanged.
        /// </summary>
        public string GetLabel()
        {
            return value;
        }

        public override Expression.Operator GetOperator()
        {
            return Expression.Operator.H_OPERATOR_LABEL;
        }


        internal unsafe override void* CreateHandle()
        {
            unsafe
            {
                // Each call creates a new native object from the stored label, and a null result
                // is rejected.
                void* result = BayesNet.Interop.NativeBridge.CreatePropertyNamed(value);
                ExceptionIxsazo.ThrowIfNull(result);
                return result;
            }
        }
    } //End of class definition
} //End of namespace definition
