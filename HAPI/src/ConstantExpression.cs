/*
 * Abstract base for constant expressions; its protected constructor lets only subclasses such as
 * BooleanExpression be created.
 */
#pragma warning disable 1591

namespace HAPI {
	[System.Runtime.InteropServices.Guid("dafc3b44-e8a7-f902-5d29-04d874ca2599")]
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]

	abstract public class ConstantExpression : Expression {
        protected ConstantExpression() {}
	}
}

#pragma warning restore 1591
