using System;
using System.Runtime.InteropServices;
using RT = BayesNet.Interop.NativeBridge;

namespace HAPI {
  /// <summary>
  /// Discrete chance node whose states carry numeric values.
  /// </summary>
  [Guid("2990d870-2da8-69b7-555c-3d7a731b7451")]
  [ClassInterface(ClassInterfaceType.AutoDual)]
  public class NumberedDCNode : DiscreteChanceNode, NumericDiscreteNode {

    /** @cond */
    public NumberedDCNode(NetworkModel belongsTo) : base(belongsTo, Callbacks.Constants.NodeSubtype.Numbered) { }
    public NumberedDCNode(DiscreteNode node) : base(node.Handle, Callbacks.Constants.NodeSubtype.Numbered) { }
    internal unsafe NumberedDCNode(void* h) : base(h) { }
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
