using System;
using System.Runtime.InteropServices;
using RT = BayesNet.Interop.NativeBridge;

namespace HAPI {
  /// <summary>
  /// Discrete function node whose states carry numeric values.
  /// </summary>
  [Guid("93be621d-f5ca-0e6e-5bed-e0f568d7e369")]
  [ClassInterface(ClassInterfaceType.AutoDual)]
  public class NumberedDFNode : DiscreteFunctionNode, NumericDiscreteNode {

    /** @cond */
    public NumberedDFNode(NetworkModel belongsTo) : base(belongsTo, Callbacks.Constants.NodeSubtype.Numbered) { }
    public NumberedDFNode(DiscreteFunctionNode node) : base(node.Handle, Callbacks.Constants.NodeSubtype.Numbered) { }
    internal unsafe NumberedDFNode(void* h) : base(h) { }
    /** @endcond */


    public unsafe long GetStateIndex(double value) {
      // A negative index means no state matched the value or a native error occurred.
      long index = RT.GetNodeStateForScore(GetNativeHandle(), value);
      ExceptionIxsazo.ThrowIfUnderZero(index);
      return index;
    }

    public unsafe double GetStateValue(long s) {
      // A negative result throws only if the engine reports an error, so negative state values pass.
      double value = (double)RT.GetNodeStateSpread(GetNativeHandle(), IntegerConverter.prune(s));
      ExceptionIxsazo.ThrowIfUnderZero(value);
      return value;
    }

    public unsafe void SetStateValue(long s, double v) {
      // Out-of-range state indices are reported by the native status code.
      ExceptionIxsazo.ThrowException(RT.SetNodeStateNumericValue(GetNativeHandle(), IntegerConverter.prune(s), v));
    }
    
    public unsafe double GetQuantile(double probability) {
      // A negative result throws only if the engine reports an error, so negative quantiles pass.
      double quantile = (double)RT.GetNodeTableScore(GetNativeHandle(), probability);
      ExceptionIxsazo.ThrowIfUnderZero(quantile);
      return quantile;
    }
  }
}
