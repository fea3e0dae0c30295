/*
 * Wraps a native model attached to a node and keeps one managed HModel per native pointer. Both
 * constructors store an ObjectHandle and write its registry key into the native model. FromHandle
 * later reads that key back to return the existing wrapper instead of building another. Every
 * other member goes through GetHandle, which throws once the handle is no longer alive. They then
 * call the native bridge and turn an error, a negative value or a null result into an exception.
 */
using System;
using System.Runtime.InteropServices;
using RT = BayesNet.Interop.NativeBridge;

namespace HAPI {
  [Guid("33a74ab9-6d67-0753-b71b-80a6a93eca91")]
  [ClassInterface(ClassInterfaceType.AutoDual)]
  public class HModel {
    /// <summary>
    /// Both constructors set this before SetModelKey runs, because GetHandle reads it.
    /// </summary>
    internal Callbacks.ObjectHandle Handle;
    internal unsafe void* GetHandle() {
      if (!Handle.IsAlive())
        throw new ExceptionObjectNotAlive();
      return Handle.GetPointer();
    }

    public bool IsAlive() {
      return Handle.IsAlive();
    }

    internal unsafe HModel(void* pointer) {
      this.Handle = new Callbacks.ObjectHandle(this, pointer);
      RT.SetModelKey(GetHandle(), Callbacks.HandleRegistry.Register(Handle));
    }

    public unsafe HModel(Node belongsTo, NodeList modelNodes) {
      ExceptionIxsazo.ThrowArgumentIsNull(belongsTo == null || modelNodes == null);

      // Null arguments are rejected above, before either native handle is requested.
      void* pointer = RT.CreateNodeModel(belongsTo.GetNativeHandle(), modelNodes.GetNodeHandles());
      ExceptionIxsazo.ThrowIfNull(pointer);
      Handle = new Callbacks.ObjectHandle(this, pointer);
      RT.SetModelKey(GetHandle(), Callbacks.HandleRegistry.Register(Handle));
    }

    public unsafe void Delete() {
      ExceptionIxsazo.ThrowException(RT.DeleteNodeModel(GetHandle()));
    }

    public unsafe NodeList GetNodes() {
      return new NodeList(RT.GetClusterHandle(GetHandle()));
    }

    internal static unsafe HModel FromHandle(void* pointer) {
      HModel n;
      if (pointer == null) {
        ExceptionIxsazo.ThrowException();
        return null;
      }
      n = null;
      // A key of -1 means no wrapper is registered for this pointer yet. The new HModel registers
      // itself, so a later call for the same pointer returns that object.
      int e = RT.GetModelKey(pointer);
      if (e == -1)
        n = new HModel(pointer);
      else
        n = (HModel)Callbacks.HandleRegistry.Lookup(e).GetOwner();
      return n;
    }

    public unsafe long GetSize() {
      ulong n = RT.GetClusterSize(GetHandle());
      ExceptionIxsazo.ThrowException();
      // The error check runs before the conversion, so a failed native call throws instead of
      // returning a size.
      return IntegerConverter.prune(n);
    }

    public unsafe void SetNumberOfSamplesPerInterval(long count) {
      ExceptionIxsazo.ThrowException(RT.SetModelNumberOfSamplesPerInterval(GetHandle(), IntegerConverter.prune(count)));
    }

    public unsafe long GetNumberOfSamplesPerInterval() {
      long n = RT.GetClusterOrder(GetHandle());
      ExceptionIxsazo.ThrowIfUnderZero(n);
      return IntegerConverter.prune((ulong)n);
    }

    public unsafe Expression GetExpression(long index) {
      void* pointer = RT.GetClusterEntry(GetHandle(), IntegerConverter.prune(index));
      ExceptionIxsazo.ThrowIfNull(pointer);
      return Expression.FromHandle(pointer);
    }

    public unsafe void SetExpression(long index, Expression expression) {
      void* pointer = expression.CreateHandle();
      ExceptionIxsazo.ThrowException();
      try 
      {
        ExceptionIxsazo.ThrowException(RT.SetModelExpression(GetHandle(), IntegerConverter.prune(index), pointer));
      }
      catch (ExceptionIxsazo e)
      {
        // The native expression built above is deleted here only when setting it fails; on success
        // it stays with the model.
        RT.DeleteExpression(pointer);
        throw e;
      }
    }

    public void SetExpressionFromString(long index, string expression, ParseListener parseListener) {
      Expression e = Expression.StringToExpression(expression, this, parseListener);
      SetExpression(index, e);
    }
  }
}
