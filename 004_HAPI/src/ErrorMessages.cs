/*
 * Managed wrappers over a native library: message strings, exception types, expression operator
 * classes, node classes, junction trees and list types. Native-backed objects hold a NativeHandle
 * and get the raw pointer through GetNativePointer before each NativeApi call. The native result,
 * or the pending error state, then goes through an ExceptionIxsazo helper, so a failure surfaces
 * as a managed exception. Wrappers are registered in ObjectRegistry and the registry index is
 * stored on the native object, so FromNative can return the existing managed object for a pointer
 * instead of building a second one. Composite expressions carry their operands as an ordered
 * ExpressionList and report their kind only through GetOperator.
 */
using System;
using System.Runtime.InteropServices;
namespace HAPI
{
  /// <summary>
  /// Message texts are public static fields without readonly, so any code in the assembly can
  /// replace a text and every later reader sees the new value. The class has no access modifier and
  /// is therefore internal.
  /// </summary>
  class ErrorMessages
  {
    public static String ObjectNotAliveMessage = "Object Not Alive Exception";
    public static String ArgumentNotAliveMessage = "Argument Not Alive Exception";
    public static String ArgumentNullMessage = "Argument is 'null'";
    public static String NegativeElementMessage = "An element in the array is negative";
    public static String IndexOutOfBoundsMessage = "Index out of bounds";
    public static String SizeMismatchMessage = "size mismatch";
    public static String TableBoundsMessage = "Array exceeds table bounds";
    public static String EmptyStringMessage = "String is empty";
    public static String UnsignedOverflowMessage = "Overflow converting unsigned to signed type";
  }

  //---------------------------------------------------------------------
  [ClassInterface(ClassInterfaceType.AutoDual)]
  [Guid("ef661b48-99da-b16b-125c-1aabdb09bd93")]
  public class ExceptionUsage : ExceptionIxsazo
  {
    /// <summary>
    /// Passes ErrorCode.Usage to the ExceptionIxsazo base, which chooses the message; the other
    /// constructor supplies message text instead of a code.
    /// </summary>
    internal ExceptionUsage()
      : base( ErrorCode.Usage )
    {
    }

    internal ExceptionUsage( String message )
      : base( message )
    {
    }
  }  // ExceptionUsage

  //---------------------------------------------------------------------
  [ClassInterface(ClassInterfaceType.AutoDual)]
  [Guid("043619bc-e3a3-6571-9de3-b4a5cfb42cde")]
  public class ExceptionZeroVariance : ExceptionIxsazo
  {
    /// <summary>
    /// Same two-constructor pattern as ExceptionUsage: this one builds from ErrorCode.ZeroVariance,
    /// and the next takes explicit text.
    /// </summary>
    internal ExceptionZeroVariance()
      : base( ErrorCode.ZeroVariance )
    {
    }

    internal ExceptionZeroVariance( String message )
      : base( message )
    {
    }
  }  // ExceptionZeroVariance

  //---------------------------------------------------------------------
  [ClassInterface(ClassInterfaceType.AutoDual)]
  [Guid("4f9ccd6f-d6f8-359a-7594-8bc5f4daf6f0")]
  public class ExpExpression : CompositeExpression
  {
    /// <summary>
    /// Accepts a ready-made operand list as is, so the number of operands is not checked here.
    /// </summary>
    internal ExpExpression( ExpressionList el ) : base( el )
    {
    }

    /// <summary>
    /// Wraps the single operand in a new one-element list.
    /// </summary>
    internal ExpExpression( Expression argument ) : base( new ExpressionList( argument ) )
    {
    }

    /// <summary>
    /// The operator value is the only thing that distinguishes this class from the other
    /// CompositeExpression subclasses; operand storage and handling come from the base.
    /// </summary>
    public override Expression.Operator GetOperator()
    {
      return Expression.Operator.H_OPERATOR_EXP; 
    }
  }

  //---------------------------------------------------------------------
  [ClassInterface(ClassInterfaceType.AutoDual)]
  [Guid("101f9687-1d45-2bee-a201-f830007c724b")]
  public class ExponentialDistribution : CompositeExpression
  {
    internal ExponentialDistribution( ExpressionList el ) : base( el )
    {
    }

    /// <summary>
    /// Only scale is given, so the list has one element rather than a null second entry.
    /// </summary>
    internal ExponentialDistribution( Expression scale )
      : base( new ExpressionList( scale ) )
    {
    }

    /// <summary>
    /// Operands are stored as scale then location, at index 0 and index 1.
    /// </summary>
    internal ExponentialDistribution( Expression scale, Expression location )
      : base( new ExpressionList( scale, location ) )
    {
    }

    public override Expression.Operator GetOperator()
    {
      return Expression.Operator.H_OPERATOR_EXPONENTIAL; 
    }
  }

  //---------------------------------------------------------------------
  [ClassInterface(ClassInterfaceType.None)]
  [Guid("0359f156-8221-ba5e-61ee-06a4e18e76d6")]
  [ComDefaultInterface(typeof(IxsazoState.IExpressionList))]
  public class ExpressionList : 
    System.Collections.Generic.List< Expression >,
    IxsazoState.IExpressionList
  {
    /// <summary>
    /// Starts empty for callers that fill it with Add.
    /// </summary>
    public ExpressionList() {}

    /// <summary>
    /// Shallow copy: the new list holds the same Expression objects as l, in the same order.
    /// List&lt;T&gt;.AddRange throws ArgumentNullException when l is null.
    /// </summary>
    internal ExpressionList( ExpressionList l )
      : base()
    {
      AddRange( l );
    }

    /// <summary>
    /// Each of these constructors adds its arguments in parameter order, so e1 is always index 0. A
    /// null argument is stored as a null entry because List&lt;T&gt; accepts nulls.
    /// </summary>
    internal ExpressionList( Expression e1 )
      : base()
    {
      Add( e1 );
    }

    internal ExpressionList( Expression e1, Expression e2 )
      : base()
    {
      Add( e1 );
      Add( e2 );
    }

    internal ExpressionList( Expression e1, Expression e2, Expression e3 )
      : base()
    {
      Add( e1 );
      Add( e2 );
      Add( e3 );
    }

    internal ExpressionList( Expression e1, Expression e2, Expression e3, Expression e4 )
      : base()
    {
      Add( e1 );
      Add( e2 );
      Add( e3 );
      Add( e4 );
    }

    /// <summary>
    /// Hides List&lt;T&gt;.GetEnumerator, which returns the struct List&lt;T&gt;.Enumerator, behind
    /// a non-generic IEnumerator. A foreach over a variable of this type therefore yields items
    /// typed as object.
    /// </summary>
    public new System.Collections.IEnumerator GetEnumerator()
    {
      return ( (System.Collections.IEnumerable)(this) ).GetEnumerator();
    }

    // IExpressionList
    Expression IxsazoState.IExpressionList.this[ int index ]
    {
      // Reached only through IExpressionList. It forwards to List<T>'s indexer, which throws
      // ArgumentOutOfRangeException for an index below zero or at or past Count.
      get { return this[ index ]; }
      set { this[ index ] = value; }
    }

    int IxsazoState.IExpressionList.IndexOf( Expression item, int index )
    {
      // Searches from index to the end and returns -1 when the item is absent. For example, with
      // [a, b, a], IndexOf(a, 1) skips index 0 and returns 2.
      return IndexOf( item, index );
    }

    int IxsazoState.IExpressionList.IndexOf( Expression item, int index, int count )
    {
      // Looks at only count elements starting at index. With [a, b, a], IndexOf(a, 1, 1) examines
      // b alone and returns -1.
      return IndexOf( item, index, count );
    }

    void IxsazoState.IExpressionList.Reverse()
    {
      // Inside the class this call binds to List<T>.Reverse, not back to this explicit member. It
      // reverses the caller's list in place.
      Reverse();
    }
  }

  //---------------------------------------------------------------------
  [ClassInterface(ClassInterfaceType.AutoDual)]
  [Guid("13300855-7ae7-620e-1cce-881e887edbfe")]
  public class FloorExpression : CompositeExpression
  {
    internal FloorExpression( ExpressionList el ) : base( el )
    {
    }

    /// <summary>
    /// The single argument becomes index 0 of a new list.
    /// </summary>
    internal FloorExpression( Expression argument ) : base( new ExpressionList( argument ) )
    {
    }

    public override Expression.Operator GetOperator()
    {
      return Expression.Operator.H_OPERATOR_FLOOR; 
    }
  }

  //---------------------------------------------------------------------
  [ClassInterface(ClassInterfaceType.AutoDual)]
  [Guid("285897c4-1c5a-c4c1-dac9-d03f5738bd23")]
  public class FunctionNode : Node
  {
    /// <summary>
    /// Creates a new native node in belongsTo with the Function category, Other kind and Label
    /// subtype, which matches what GetCategory and GetKind report.
    /// </summary>
    internal FunctionNode( NetworkModel belongsTo )
      : base( belongsTo,
              NativeNodeCategory.Function,
              NativeNodeKind.Other,
              NativeNodeSubtype.Label )
    {
    }

    /// <summary>
    /// Wraps an existing native node pointer; no new native node is created.
    /// </summary>
    internal unsafe FunctionNode( void* n ) : base( n )
    {
    }

    public override Node.Category GetCategory()
    {
      return Node.Category.H_CATEGORY_FUNCTION; 
    }

    public override Node.Kind GetKind()
    {
      return Node.Kind.H_KIND_OTHER; 
    }

    /// <summary>
    /// The returned double is not inspected for errors. ThrowException runs after the native call
    /// so that any error left by that call is raised before v is returned.
    /// </summary>
    public unsafe double GetValue()
    {
      double v = NativeApi.NodeGetValue( GetNativePointer() );
      ExceptionIxsazo.ThrowException();
      return v;
    }

    public unsafe double GetPredictedValue( long time )
    {
      // The time is narrowed through IntegerConverter.prune before the native call, so
      // out-of-range values fail in conversion instead of being truncated.
      double v = NativeApi.NodeGetPredictedValue( GetNativePointer(), IntegerConverter.prune( time ) );
      // Here the result itself is checked through ThrowIfUnderZero, rather than calling
      // ThrowException as GetValue does.
      ExceptionIxsazo.ThrowIfUnderZero( v );
      return v;
    }

    public unsafe double GetSampledValue()
    {
      // The check must follow the native call so that it sees that call's error state.
      double v = NativeApi.NodeGetSampledValue( GetNativePointer() );
      ExceptionIxsazo.ThrowException();
      return v;
    }
  }

  //---------------------------------------------------------------------
  [ClassInterface(ClassInterfaceType.AutoDual)]
  [Guid("2a97f44e-ceab-de7a-d90c-ae5bd1e56ac3")]
  public class GammaDistribution : CompositeExpression
  {
    internal GammaDistribution( ExpressionList el ) : base( el )
    {
    }

    /// <summary>
    /// Operands are stored as shape then scale; this form has no location entry.
    /// </summary>
    internal GammaDistribution( Expression shape, Expression scale )
      : base( new ExpressionList( shape, scale ) )
    {
    }

    /// <summary>
    /// Adds location as the third operand, at index 2.
    /// </summary>
    internal GammaDistribution( Expression shape, Expression scale, Expression location )
      : base( new ExpressionList( shape, scale, location ) )
    {
    }

    public override Expression.Operator GetOperator() 
    { 
      return Expression.Operator.H_OPERATOR_GAMMA; 
    }
  }

  //---------------------------------------------------------------------
  [ClassInterface(ClassInterfaceType.AutoDual)]
  [Guid("d7e5f700-a629-b7f6-391e-caaa03723711")]
  public class GeometricDistribution : CompositeExpression
  {
    internal GeometricDistribution( ExpressionList el ) : base( el )
    {
    }

    /// <summary>
    /// p becomes the only operand.
    /// </summary>
    internal GeometricDistribution( Expression p ) : base( new ExpressionList( p ) )
    {
    }

    public override Expression.Operator GetOperator()
    {
      return Expression.Operator.H_OPERATOR_GEOMETRIC; 
    }
  }

  //---------------------------------------------------------------------
  [ClassInterface(ClassInterfaceType.AutoDual)]
  [Guid("42a6be16-3f8b-28cd-afc7-01d71d68e6e0")]
  public class GreaterThanExpression : CompositeExpression
  {
    /// <summary>
    /// Operand order matters: argument1 is index 0 and argument2 is index 1, so swapping them gives
    /// the reverse comparison.
    /// </summary>
    internal GreaterThanExpression( Expression argument1, Expression argument2 )
      : base( new ExpressionList( argument1, argument2 ) )
    {
    }

    /// <summary>
    /// Passes el through unchanged, so a list of any length is accepted here.
    /// </summary>
    internal GreaterThanExpression( ExpressionList el )
      : base( el )
    {
    }

    public override Expression.Operator GetOperator()
    {
      return Expression.Operator.H_OPERATOR_GREATER_THAN;
    }
  }

  //---------------------------------------------------------------------
  [ClassInterface(ClassInterfaceType.AutoDual)]
  [Guid("15485fb2-86bb-8754-ee0e-fc9490b8cbab")]
  public class GreaterThanOrEqualsExpression : CompositeExpression
  {
    /// <summary>
    /// As with GreaterThanExpression, argument1 is stored before argument2.
    /// </summary>
    internal GreaterThanOrEqualsExpression( Expression argument1, Expression argument2 )
      : base( new ExpressionList( argument1, argument2 ) )
    {
    }

    internal GreaterThanOrEqualsExpression( ExpressionList el )
      : base( el )
    {
    }

    public override Expression.Operator GetOperator()
    {
      return Expression.Operator.H_OPERATOR_GREATER_THAN_OR_EQUALS;
    }
  }

  //---------------------------------------------------------------------
  [ClassInterface(ClassInterfaceType.AutoDual)]
  [Guid("7ab5c818-85a1-3a25-80ba-2f11b75a5de8")]
  public class IfExpression : CompositeExpression
  {
    internal IfExpression( ExpressionList el ) : base( el )
    {
    }

    /// <summary>
    /// Operands are stored as conditional, first and second, at indices 0 to 2.
    /// </summary>
    internal IfExpression( Expression conditional,
                           Expression first, 
                           Expression second )
      : base( new ExpressionList( conditional, first, second ) )
    {
    }

    public override Expression.Operator GetOperator()
    {
      return Expression.Operator.H_OPERATOR_IF;
    }
  }

  //---------------------------------------------------------------------
  [ClassInterface(ClassInterfaceType.AutoDual)]
  [Guid("e0b7c04a-c07a-b2ea-376b-da18789f603b")]
  public class InstanceNode : Node
  {
    /// <summary>
    /// Builds a new native instance node of class instanceOf inside home. Both null checks run
    /// before the liveness checks, because IsAlive is then called on each argument. After creation
    /// the handle is registered and the index is written onto the native node, the same pairing
    /// JunctionTree uses so that FromNative can map the pointer back to this object.
    /// </summary>
    internal unsafe InstanceNode( Class home, Class instanceOf )
    {
      ExceptionIxsazo.ThrowArgumentIsNull( home == null || instanceOf == null );
      ExceptionIxsazo.ThrowArgumentNotAlive( !home.IsAlive() || !instanceOf.IsAlive() );
      void* n = NativeApi.CreateInstanceNode( home.GetNativePointer(), instanceOf.GetNativePointer() );
      // A null pointer from the native create goes through ThrowIfNull before any handle is built.
      ExceptionIxsazo.ThrowIfNull( n );
      Handle = new NativeHandle( this, n );
      NativeApi.NodeSetRegistryIndex( GetNativePointer(), ObjectRegistry.Register( Handle ) );
    }

    /// <summary>
    /// Wraps an existing native instance node without creating or registering a new one here.
    /// </summary>
    internal unsafe InstanceNode( void* n ) : base( n )
    {
    }

    public override Node.Category GetCategory()
    { 
      return Node.Category.H_CATEGORY_INSTANCE; 
    }

    public override Node.Kind GetKind()
    {
      return Node.Kind.H_KIND_DISCRETE; 
    }

    /// <summary>
    /// Checks formalInput for null and liveness before reading its pointer. The native result goes
    /// through ThrowIfNull before Node.FromNative wraps it or finds its existing managed object.
    /// </summary>
    public unsafe Node GetInput( Node formalInput )
    {
      ExceptionIxsazo.ThrowArgumentIsNull( formalInput );
      ExceptionIxsazo.ThrowArgumentNotAlive( !formalInput.IsAlive() );
      void* n = NativeApi.InstanceGetInput( GetNativePointer(), formalInput.GetNativePointer() );
      ExceptionIxsazo.ThrowIfNull( n );
      Node node = Node.FromNative( n );
      return node;
    }

    public unsafe Class GetInstanceClass()
    {
      // Reads the class this instance was built from; a null class pointer goes to ThrowIfNull
      // before Class.FromNative.
      void* n = NativeApi.InstanceGetClass( GetNativePointer() );
      ExceptionIxsazo.ThrowIfNull( n );
      Class c = Class.FromNative( n );
      return c;
    }

    public unsafe Node GetOutput( Node output )
    {
      ExceptionIxsazo.ThrowArgumentIsNull( output );
      ExceptionIxsazo.ThrowArgumentNotAlive( !output.IsAlive() );
      // The native result is passed straight to Node.FromNative with no ThrowIfNull step, so a
      // null result is handled by FromNative.
      Node n = Node.FromNative( NativeApi.InstanceGetOutput( GetNativePointer(), output.GetNativePointer() ) );
      return n;
    }

    /// <summary>
    /// The outputs come from the instance's class node, not from the instance. The class pointer is
    /// fetched and checked first, then its native output list is wrapped in a new NodeList.
    /// </summary>
    public unsafe NodeList GetOutputs()
    {
      void* classNode = NativeApi.InstanceGetClass( GetNativePointer() );
      ExceptionIxsazo.ThrowIfNull( classNode );
      NodeList nl = new NodeList( NativeApi.ClassGetOutputs( classNode ) );
      return nl;
    }

    /// <summary>
    /// Both nodes are checked for null and then for liveness before either pointer is read; the
    /// native status code goes to ThrowException.
    /// </summary>
    public unsafe void SetInput( Node formalInput, Node actualInput )
    {
      ExceptionIxsazo.ThrowArgumentIsNull( formalInput == null || actualInput == null );
      ExceptionIxsazo.ThrowArgumentNotAlive( !formalInput.IsAlive() || !actualInput.IsAlive() );
      ExceptionIxsazo.ThrowException( NativeApi.InstanceSetInput( GetNativePointer(), formalInput.GetNativePointer(), actualInput.GetNativePointer() ) );
    }
    
    /// <summary>
    /// Replaces the class behind this instance. newClass must be non-null and alive, and the native
    /// status is checked by ThrowException.
    /// </summary>
    public unsafe void SubstituteClass( Class newClass )
    {
      ExceptionIxsazo.ThrowArgumentIsNull( newClass );
      ExceptionIxsazo.ThrowArgumentNotAlive( !newClass.IsAlive() );
      ExceptionIxsazo.ThrowException( NativeApi.InstanceSubstituteClass( GetNativePointer(), newClass.GetNativePointer() ) );
    }

    /// <summary>
    /// Removes the binding for formalInput, with the same null and liveness checks as SetInput.
    /// </summary>
    public unsafe void UnsetInput( Node formalInput )
    {
      ExceptionIxsazo.ThrowArgumentIsNull( formalInput );
      ExceptionIxsazo.ThrowArgumentNotAlive( !formalInput.IsAlive() );
      ExceptionIxsazo.ThrowException( NativeApi.InstanceUnsetInput( GetNativePointer(), formalInput.GetNativePointer() ) );
    }
  }

  //---------------------------------------------------------------------
  [ClassInterface(ClassInterfaceType.AutoDual)]
  [Guid("2978c7cb-1081-4e88-6029-f0cf9b03d9a3")]
  public class IntervalDCNode : DiscreteChanceNode,
    NumericDiscreteNode
    {
    /// <summary>
    /// Creates a new native node in belongsTo with the Interval subtype.
    /// </summary>
    internal IntervalDCNode( NetworkModel belongsTo )
      : base( belongsTo, NativeNodeSubtype.Interval )
      {
      }

    /// <summary>
    /// Passes the existing node's Handle, with the Interval subtype, to the base constructor
    /// instead of creating a node in a network.
    /// </summary>
    internal IntervalDCNode( DiscreteNode node )
      : base( node.Handle, NativeNodeSubtype.Interval )
      {
      }

    internal unsafe IntervalDCNode( void* n ) : base( n )
      {
      }

    /// <summary>
    /// Maps a numeric value to a state index through the native lookup. The index goes through
    /// ThrowIfUnderZero before it reaches the caller.
    /// </summary>
    public unsafe long GetStateIndex( double value )
      {
      long ind = NativeApi.NodeGetStateIndexFromValue( GetNativePointer(), value );
      ExceptionIxsazo.ThrowIfUnderZero( ind );
      return ind;
      }

    /// <summary>
    /// The state index s is narrowed with IntegerConverter.prune before the call, and the returned
    /// value goes through ThrowIfUnderZero.
    /// </summary>
    public unsafe double GetStateValue( long s )
      {
      double v = NativeApi.NodeGetStateValue( GetNativePointer(), IntegerConverter.prune( s ) );
      ExceptionIxsazo.ThrowIfUnderZero( v );
      return v;
      }

    /// <summary>
    /// Writes v as the value of state s. On success nothing is returned; a failure status is raised
    /// by ThrowException.
    /// </summary>
    public unsafe void SetStateValue( long s, double v )
      {
      ExceptionIxsazo.ThrowException( NativeApi.NodeSetStateValue( GetNativePointer(), IntegerConverter.prune( s ), v ) );
      }

    /// <summary>
    /// probability is passed to the native quantile lookup with no range check here; the result
    /// goes through ThrowIfUnderZero.
    /// </summary>
    public unsafe double GetQuantile( double probability )
    {
      double q = NativeApi.NodeGetQuantile( GetNativePointer(), probability );
      ExceptionIxsazo.ThrowIfUnderZero( q );
      return q;
    }
  }

  //---------------------------------------------------------------------
  [ClassInterface(ClassInterfaceType.AutoDual)]
  [Guid("d74493ea-69e2-94ab-c846-624b33010f52")]
  public class IntervalDDNode : DiscreteDecisionNode,
    NumericDiscreteNode
    {
    internal IntervalDDNode( NetworkModel belongsTo )
      : base( belongsTo, NativeNodeSubtype.Interval )
      {
      }

    /// <summary>
    /// Reuses the given node's Handle with the Interval subtype, as the chance-node variant does.
    /// </summary>
    internal IntervalDDNode( DiscreteNode node )
      : base( node.Handle, NativeNodeSubtype.Interval )
      {
      }

    internal unsafe IntervalDDNode( void* n ) : base( n )
      {
      }

    /// <summary>
    /// Same native calls and checks as IntervalDCNode.GetStateIndex; only the base class differs.
    /// </summary>
    public unsafe long GetStateIndex( double value )
      {
      long ind = NativeApi.NodeGetStateIndexFromValue( GetNativePointer(), value );
      ExceptionIxsazo.ThrowIfUnderZero( ind );
      return ind;
      }

    public unsafe double GetStateValue( long s )
      {
      double v = NativeApi.NodeGetStateValue( GetNativePointer(), IntegerConverter.prune( s ) );
      ExceptionIxsazo.ThrowIfUnderZero( v );
      return v;
      }

    public unsafe void SetStateValue( long s, double v )
      {
      ExceptionIxsazo.ThrowException( NativeApi.NodeSetStateValue( GetNativePointer(), IntegerConverter.prune( s ), v ) );
      }

    public unsafe double GetQuantile( double probability )
    {
      double q = NativeApi.NodeGetQuantile( GetNativePointer(), probability );
      ExceptionIxsazo.ThrowIfUnderZero( q );
      return q;
    }
  }

  //---------------------------------------------------------------------
  [ClassInterface(ClassInterfaceType.AutoDual)]
  [Guid("494b41bd-db23-7436-c6d1-debaebd1fbbc")]
  public class IntervalDFNode : DiscreteFunctionNode,
    NumericDiscreteNode
    {
    internal IntervalDFNode( NetworkModel belongsTo )
      : base( belongsTo, NativeNodeSubtype.Interval )
      {
      }

    /// <summary>
    /// Takes a DiscreteFunctionNode rather than a DiscreteNode, unlike the chance and decision
    /// variants, then reuses its Handle.
    /// </summary>
    internal IntervalDFNode( DiscreteFunctionNode node )
      : base( node.Handle, NativeNodeSubtype.Interval )
      {
      }

    internal unsafe IntervalDFNode( void* n ) : base( n )
      {
      }

    /// <summary>
    /// Same lookup and ThrowIfUnderZero check as the other Interval node classes.
    /// </summary>
    public unsafe long GetStateIndex( double value )
      {
      long ind = NativeApi.NodeGetStateIndexFromValue( GetNativePointer(), value );
      ExceptionIxsazo.ThrowIfUnderZero( ind );
      return ind;
      }

    public unsafe double GetStateValue( long s )
      {
      double v = NativeApi.NodeGetStateValue( GetNativePointer(), IntegerConverter.prune( s ) );
      ExceptionIxsazo.ThrowIfUnderZero( v );
      return v;
      }

    public unsafe void SetStateValue( long s, double v )
      {
      ExceptionIxsazo.ThrowException( NativeApi.NodeSetStateValue( GetNativePointer(), IntegerConverter.prune( s ), v ) );
      }

    public unsafe double GetQuantile( double probability )
    {
      double q = NativeApi.NodeGetQuantile( GetNativePointer(), probability );
      ExceptionIxsazo.ThrowIfUnderZero( q );
      return q;
    }
  }

  //---------------------------------------------------------------------
  [ClassInterface(ClassInterfaceType.AutoDual)]
  [Guid("03454eb9-8a44-c605-d8c2-24a9ca02accb")]
  public class JunctionTree
  {
    /// <summary>
    /// Null until the constructor assigns it. Every native call reads the pointer through
    /// GetNativePointer, which consults this handle.
    /// </summary>
    internal NativeHandle Handle = null;

    /// <summary>
    /// Throws ExceptionObjectNotAlive when the handle reports the tree gone, so a stale wrapper
    /// fails here before any pointer reaches NativeApi.
    /// </summary>
    internal unsafe void* GetNativePointer()
    {
      if ( !Handle.IsAlive() ) throw new ExceptionObjectNotAlive();
      void* n = Handle.GetPointer();
      return n;
    }

    /// <summary>
    /// Reads the handle directly and does not throw for a dead tree, so callers can test liveness
    /// before calling other members.
    /// </summary>
    public bool IsAlive()
    { 
      return Handle.IsAlive(); 
    }

    /// <summary>
    /// The handle must be assigned before registration, because the registration call reads the
    /// pointer through GetNativePointer. Storing the registry index on the native tree is what lets
    /// FromNative find this object later.
    /// </summary>
    internal unsafe JunctionTree( void* j )
    { 
      ExceptionIxsazo.ThrowIfNull( j );
      Handle = new NativeHandle( this, j );
      NativeApi.JtSetRegistryIndex( GetNativePointer(), ObjectRegistry.Register( Handle ) );
    }

    /// <summary>
    /// Returns one managed wrapper per native tree. An index of -1 from the native side means no
    /// wrapper exists yet, so one is created and registered; any other index is looked up in
    /// ObjectRegistry. Example: the first call for pointer p creates a wrapper, and a later call
    /// for p reads the stored index and returns that same object.
    /// </summary>
    internal static unsafe JunctionTree FromNative( void* j )
    {
      // A null pointer raises any pending native error. If ThrowException does not throw, the
      // caller receives null.
      if ( j == null ) 
      {
        ExceptionIxsazo.ThrowException();
        return null;
      }

      JunctionTree jt = null;
      int index = NativeApi.JtGetRegistryIndex( j );

      if ( index == -1 )
      {
        jt = new JunctionTree( j );
      }
      else
      {
        // The cast assumes that the registry entry at this index is owned by a JunctionTree.
        jt = (JunctionTree)( ObjectRegistry.Lookup( index ).GetOwner() );
      }

      return jt;
    }

    /// <summary>
    /// Each boolean query here passes the native result through ExceptionIxsazo.CheckBoolean, which
    /// produces the returned bool.
    /// </summary>
    public unsafe bool CgEvidenceIsPropagated()
    {
      bool is_propagated = ExceptionIxsazo.CheckBoolean( NativeApi.JtCgEvidenceIsPropagated( GetNativePointer() ) );
      return is_propagated;
    }

    /// <summary>
    /// The enum is converted with Domain.toC before it crosses to native code; EvidenceModeIs and
    /// Propagate use the same conversion.
    /// </summary>
    public unsafe bool EquilibriumIs( Domain.Equilibrium equilibrium )
    {
      bool is_equilibrium = ExceptionIxsazo.CheckBoolean( NativeApi.JtEquilibriumIs( GetNativePointer(), Domain.toC( equilibrium ) ) );
      return is_equilibrium;
    }

    public unsafe bool EvidenceIsPropagated()
    {
      bool is_propagated = ExceptionIxsazo.CheckBoolean( NativeApi.JtEvidenceIsPropagated( GetNativePointer() ) );
      return is_propagated;
    }

    public unsafe bool EvidenceModeIs( Domain.EvidenceMode mode )
    {
      bool is_mode = ExceptionIxsazo.CheckBoolean( NativeApi.JtEvidenceModeIs( GetNativePointer(), Domain.toC( mode ) ) );
      return is_mode;
    }

    public unsafe bool EvidenceToPropagate()
    {
      bool to_propagate = ExceptionIxsazo.CheckBoolean( NativeApi.JtEvidenceToPropagate( GetNativePointer() ) );
      return to_propagate;
    }

    /// <summary>
    /// Builds a new CliqueList from the native list on each call, so two calls give two distinct
    /// list objects.
    /// </summary>
    public unsafe CliqueList GetCliques()
    {
      CliqueList cliques = new CliqueList( NativeApi.JtGetCliques( GetNativePointer() ) );
      return cliques;
    }

    /// <summary>
    /// The conflict value is checked through ThrowIfUnderZero before it is returned.
    /// </summary>
    public unsafe double GetConflict()
    {
      double conflict = NativeApi.JtGetConflict( GetNativePointer() );
      ExceptionIxsazo.ThrowIfUnderZero( conflict );
      return conflict;
    }

    /// <summary>
    /// Clique.FromNative wraps the native root or finds its existing managed clique.
    /// </summary>
    public unsafe Clique GetRoot()
    {
      Clique root = Clique.FromNative( NativeApi.JtGetRoot( GetNativePointer() ) );
      return root;
    }

    public unsafe bool LikelihoodIsPropagated()
    {
      bool is_propagated = ExceptionIxsazo.CheckBoolean( NativeApi.JtLikelihoodIsPropagated( GetNativePointer() ) );
      return is_propagated;
    }

    /// <summary>
    /// Propagates on this tree only, with equilibrium and evidence mode each converted by
    /// Domain.toC; the native status goes to ThrowException.
    /// </summary>
    public unsafe void Propagate( Domain.Equilibrium equilibrium, Domain.EvidenceMode evidenceMode )
    {
      ExceptionIxsazo.ThrowException( NativeApi.JtPropagate( GetNativePointer(), Domain.toC( equilibrium ), Domain.toC( evidenceMode ) ) );
    }

    public unsafe bool TablesToPropagate()
    {
      bool to_propagate = ExceptionIxsazo.CheckBoolean( NativeApi.JtTablesToPropagate( GetNativePointer() ) );
      return to_propagate;
    }

    /// <summary>
    /// The size arrives as a ulong. ThrowException checks the call's error state first, and only
    /// then does IntegerConverter.prune narrow the value to the long that is returned.
    /// </summary>
    public unsafe long GetTotalCGSize()
    {
      ulong s = NativeApi.JtGetTotalCgSize( GetNativePointer() );
      ExceptionIxsazo.ThrowException();
      return IntegerConverter.prune( s );
    }

    /// <summary>
    /// Same order as GetTotalCGSize: a failed call is reported before its return value is
    /// converted.
    /// </summary>
    public unsafe long GetTotalSize()
    {
      ulong s = NativeApi.JtGetTotalSize( GetNativePointer() );
      ExceptionIxsazo.ThrowException();
      return IntegerConverter.prune( s );
    }
  }

  //---------------------------------------------------------------------
  [ClassInterface(ClassInterfaceType.None)]
  [Guid("d6535a13-8579-96db-77f6-e759bc5832c9")]
  [ComDefaultInterface(typeof(IxsazoState.IJunctionTreeList))]
  public class JunctionTreeList :
    System.Collections.Generic.List< JunctionTree >,
    IxsazoState.IJunctionTreeList
  {
    public JunctionTreeList() : base()
    {
    }

    /// <summary>
    /// Walks the native linked list from lp, following JtGetNext until it returns null, and adds
    /// each tree's wrapper in list order. JunctionTree.FromNative reuses wrappers that are already
    /// registered, so a tree seen before is not wrapped again.
    /// </summary>
    internal unsafe JunctionTreeList( void* lp )
      : base()
    {
      // A null head goes through ThrowIfNull before the walk starts.
      ExceptionIxsazo.ThrowIfNull( lp );

      for ( void* l = lp; l != null; l = NativeApi.JtGetNext( l ) )
      {
        Add( JunctionTree.FromNative( l ) );
      }
    }

    /// <summary>
    /// Returns a new list with one handle per entry, in list order and with duplicates kept;
    /// changing it does not affect this list.
    /// </summary>
    internal System.Collections.Generic.List< NativeHandle > CollectHandles()
    {
      System.Collections.Generic.List< NativeHandle > l = new System.Collections.Generic.List< NativeHandle >();

      foreach (JunctionTree j in this)
      {
        l.Add( j.Handle );
      }

      return l;
    }

    /// <summary>
    /// Hides List&lt;T&gt;'s struct enumerator with a non-generic IEnumerator, as ExpressionList
    /// does.
    /// </summary>
    public new System.Collections.IEnumerator GetEnumerator()
    {
      return ( (System.Collections.IEnumerable)(this) ).GetEnumerator();
    }

    // IJunctionTreeList
    JunctionTree IxsazoState.IJunctionTreeList.this[ int index ]
    {
      // Forwards to List<T>'s indexer and its range checks.
      get { return this[ index ]; }
      set { this[ index ] = value; }
    }

    int IxsazoState.IJunctionTreeList.IndexOf( JunctionTree item, int index )
    {
      // Returns -1 when the tree is not found at or after index.
      return IndexOf( item, index );
    }

    int IxsazoState.IJunctionTreeList.IndexOf( JunctionTree item, int index, int count )
    {
      return IndexOf( item, index, count );
    }

    void IxsazoState.IJunctionTreeList.Reverse()
    {
      // Reverses this list in place through List<T>.Reverse.
      Reverse();
    }
  }

  //---------------------------------------------------------------------
  [ClassInterface(ClassInterfaceType.AutoDual)]
  [Guid("16dac2d2-4953-b705-940f-b7d7a5394f00")]
  public class LabelExpression : ConstantExpression
  {
    /// <summary>
    /// The label text is held on the managed side and becomes a native object only when ToNative is
    /// called.
    /// </summary>
    internal String value;

    /// <summary>
    /// A null label is rejected; an empty string is not checked here.
    /// </summary>
    internal LabelExpression( String label )
    {
      ExceptionIxsazo.ThrowArgumentIsNull( label );
      value = label;
    }

    public String GetLabel()
    {
      return value;
    }

    public override Expression.Operator GetOperator()
    {
      return Expression.Operator.H_OPERATOR_LABEL; 
    }

    /// <summary>
    /// Each call makes a new native label expression from value, so repeated calls produce separate
    /// native objects; a null result goes to ThrowIfNull.
    /// </summary>
    unsafe internal override void* ToNative()
    {
      void* le = NativeApi.MakeLabelExpression( value );
      ExceptionIxsazo.ThrowIfNull( le );
      return le;
    }
  }

  //---------------------------------------------------------------------
  [ClassInterface(ClassInterfaceType.AutoDual)]
  [Guid("7d135f32-3690-7c37-4439-7d5caa5d023f")]
  public class LabelledDCNode : DiscreteChanceNode
  {
    internal LabelledDCNode( NetworkModel belongsTo )
      : base( belongsTo, NativeNodeSubtype.Label )
    {
    }

    /// <summary>
    /// Hands the existing node's Handle to the base constructor with the Label subtype; no new
    /// native node is made.
    /// </summary>
    internal LabelledDCNode( DiscreteNode node )
      : base( node.Handle, NativeNodeSubtype.Label )
    {
    }

    internal unsafe LabelledDCNode( void* n ) : base( n )
    {
    }

    /// <summary>
    /// The order array is checked for null and then passed whole to the native reorder. Its length
    /// and contents are left to the native side, whose status goes to ThrowException.
    /// </summary>
    public unsafe void ReorderStates( String[] order )
    {
      ExceptionIxsazo.ThrowArgumentIsNull( order );
      ExceptionIxsazo.ThrowException( NativeApi.NodeReorderStates( GetNativePointer(), order ) );
    }
  }

  //---------------------------------------------------------------------
  [ClassInterface(ClassInterfaceType.AutoDual)]
  [Guid("6c7fe9ea-98bd-cc82-1718-55ec7edff9de")]
  public class LabelledDDNode : DiscreteDecisionNode
  {
    internal LabelledDDNode( NetworkModel belongsTo )
      : base( belongsTo, NativeNodeSubtype.Label )
    { 
    }

    internal LabelledDDNode( DiscreteNode node )
      : base( node.Handle, NativeNodeSubtype.Label )
    { 
    }

    internal unsafe LabelledDDNode( void* n ) : base( n )
    {
    }

    /// <summary>
    /// Same null check and native reorder as LabelledDCNode.ReorderStates.
    /// </summary>
    public unsafe void ReorderStates( String[] order )
    {
      ExceptionIxsazo.ThrowArgumentIsNull( order );
      ExceptionIxsazo.ThrowException( NativeApi.NodeReorderStates( GetNativePointer(), order ) );
    }
  }

  //---------------------------------------------------------------------
  [ClassInterface(ClassInterfaceType.AutoDual)]
  [Guid("05d67599-bb07-53fc-a15a-5c6ca2e3a376")]
  public class LabelledDFNode : DiscreteFunctionNode
  {
    internal LabelledDFNode( NetworkModel belongsTo )
      : base( belongsTo, NativeNodeSubtype.Label )
    { 
    }

    /// <summary>
    /// Takes a DiscreteFunctionNode, matching the base class, and reuses its Handle.
    /// </summary>
    internal LabelledDFNode( DiscreteFunctionNode node )
      : base( node.Handle, NativeNodeSubtype.Label )
    { 
    }

    internal unsafe LabelledDFNode( void* n ) : base( n )
    {
    }

    /// <summary>
    /// Same null check and native reorder as the other Labelled node classes.
    /// </summary>
    public unsafe void ReorderStates( String[] order )
    {
      ExceptionIxsazo.ThrowArgumentIsNull( order );
      ExceptionIxsazo.ThrowException( NativeApi.NodeReorderStates( GetNativePointer(), order ) );
    }
  }

  //---------------------------------------------------------------------
  [ClassInterface(ClassInterfaceType.AutoDual)]
  [Guid("ca0ad640-6ebd-24ff-7f28-0ac7fe0dc3d4")]
  public class LessThanExpression : CompositeExpression
  {
    /// <summary>
    /// argument1 is stored at index 0 and argument2 at index 1, so operand order decides the
    /// comparison.
    /// </summary>
    internal LessThanExpression( Expression argument1, Expression argument2 )
      : base( new ExpressionList( argument1, argument2 ) )
    {
    }

    internal LessThanExpression( ExpressionList el )
      : base( el )
    {
    }

    public override Expression.Operator GetOperator()
    {
      return Expression.Operator.H_OPERATOR_LESS_THAN;
    }
  }

  //---------------------------------------------------------------------
  [ClassInterface(ClassInterfaceType.AutoDual)]
  [Guid("bf06b4c7-2d5e-a65a-0f12-8c4c536f0e20")]
  public class LessThanOrEqualsExpression : CompositeExpression
  {
    /// <summary>
    /// As with LessThanExpression, argument1 is stored before argument2.
    /// </summary>
    internal LessThanOrEqualsExpression( Expression argument1, Expression argument2 )
      : base( new ExpressionList( argument1, argument2 ) )
    {
    }

    internal LessThanOrEqualsExpression( ExpressionList el )
      : base( el )
    {
    }

    public override Expression.Operator GetOperator()
    {
      return Expression.Operator.H_OPERATOR_LESS_THAN_OR_EQUALS;
    }
  }

  //---------------------------------------------------------------------
  [ClassInterface(ClassInterfaceType.AutoDual)]
  [Guid("655044c6-7e84-ba44-56af-23f4a2a51000")]
  public class Log10Expression : CompositeExpression
  {
    internal Log10Expression( ExpressionList el ) : base( el )
    {
    }

    /// <summary>
    /// Wraps the single argument in a new one-element list.
    /// </summary>
    internal Log10Expression( Expression argument ) : base( new ExpressionList( argument ) )
    {
    }

    public override Expression.Operator GetOperator()
    {
      return Expression.Operator.H_OPERATOR_LOG10;
    }
  }
} //namespace HAPI
