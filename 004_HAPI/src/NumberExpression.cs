/*
 * Constant expression holding one double, turned into a native number expression on demand.
 */
using System;
using System.Runtime.InteropServices;
using HAPI;

namespace HAPI
{
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("4d311984-1e68-9e10-7ec5-e9d034a3f4d0")]
    public class NumberExpression : ConstantExpression
    {
        private double value;
        internal NumberExpression(double number)
        {
            value = number;
        }

        public double GetNumber()
        {
            return value;
        }

        public override Expression.Operator GetOperator()
        {
            return Expression.Operator.H_OPERATOR_NUMBER;
        }

        /// <summary>
        /// Makes a fresh native expression on each call. A null result becomes an exception. The
        /// caller owns the pointer, and HModel.SetExpression deletes it if the set call fails.
        /// </summary>
        internal override unsafe void* CreateNative()
        {
            void* pointer = NativeApi.MakeNumberExpression(value);
            ExceptionIxsazo.ThrowIfNull(pointer);
            return pointer;
        }
    }
}
