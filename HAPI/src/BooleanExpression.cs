/*
 * Holds a constant boolean in managed memory and turns it into a native expression only when
 * CreateHandle is called.
 */
using System;
using System.Runtime.InteropServices;
using HAPI;
using BayesNet.Interop;

namespace HAPI {
    [ClassInterface(ClassInterfaceType.AutoDual)]
	[Guid("633031f9-953f-db89-117e-6245767a5d66")]
    public class BooleanExpression : ConstantExpression {
        internal System.Boolean value;

	    public BooleanExpression (System.Boolean boolean) {
            value = boolean;
        }

        public System.Boolean GetBoolean() {
            return value;
        }

        public override Operator GetOperator() {
            return Operator.H_OPERATOR_BOOLEAN;
        }

	    internal unsafe override void* CreateHandle() {
		    // True is sent as 1 and false as 0; a null result from the native call throws instead
		    // of being returned.
		    void* result = NativeBridge.CreateBooleanExpression(value ? 1 : 0);
		    ExceptionIxsazo.ThrowIfNull(result);
		    return result;
	    }
    }
}
