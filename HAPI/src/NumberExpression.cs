/*
 * A constant expression holding one double, tagged H_OPERATOR_NUMBER.
 */
using System;
using System.Runtime.InteropServices;
using RT = BayesNet.Interop.NativeBridge;

namespace HAPI {
  [Guid("7b893713-76f0-c433-cac9-63fca7d53ad7")]
  [ClassInterface(ClassInterfaceType.AutoDual)]
  public class NumberExpression : ConstantExpression {
    double value;

    public NumberExpression(double number) {
      value = number;
    }
    
    public double GetNumber() {
      return value;
    }

    public override Operator GetOperator() 
    {
      return Operator.H_OPERATOR_NUMBER;
    }

    /// <summary>
    /// Each call creates a fresh native handle from the stored value, and a null result becomes an
    /// exception.
    /// </summary>
    internal override unsafe void* CreateHandle() {
      void* h = RT.CreateScoreHandle(value);
      ExceptionIxsazo.ThrowIfNull(h);
      return h;
    }
  }
}
