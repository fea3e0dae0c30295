namespace HAPI
{
	using System;
	using System.Runtime.InteropServices;
	
	/// <summary> 
    /// A model (distribution) of a DiscreteIntervalNode. 
    /// </summary>
	[GuidAttribute("8dbfac05-7bcb-05c0-be92-7ae9fdf1cc69"), ClassInterfaceAttribute(ClassInterfaceType.AutoDual)]
	public class HModel
    {
		/// <summary>
		/// This is the handle to the native model. All native calls go through GetHandle, which
		/// checks it is still alive.
		/// </summary>
		internal Callbacks.ObjectHandle Handle;
		/// <summary>
		/// Returns the native pointer and throws ExceptionObjectNotAlive if the native object has
		/// been deleted, so no call reaches a freed model.
		/// </summary>
		internal unsafe void * GetHandle()
		{
         // Liveness is checked before the pointer is read, so a deleted model fails here instead
         // of inside native code.
         if(!(Handle.IsAlive()))throw new ExceptionObjectNotAlive();
			return Handle.GetPointer();

		}

		/// <summary> 
        /// Is the native object that this object represents alive (and wellformed)? Some native objects are deleted automatically by native code, and this method can be used to check if such a deletion has taken place. 
        /// </summary>
		public bool IsAlive()
		{
			// This check never throws, unlike GetHandle, so callers can test liveness before using
			// the model.
			return Handle.IsAlive();
		}
		
		/// <summary>
		/// This wraps an existing native model. The handle is registered with the native side so
		/// later lookups in FromHandle return this same wrapper.
		/// </summary>
		internal unsafe HModel(void * nativeObject)
		{
			this.Handle=new Callbacks.ObjectHandle(this, nativeObject);
         // Registration must come after the handle is assigned, because GetHandle reads it.
         BayesNet.Interop.NativeBridge.SetModelKey(GetHandle(),Callbacks.HandleRegistry.Register(Handle));
		}

		/// <summary> 
        /// Create a new empty HModel. Use the SetNumberOfSamplesPerInterval() and SetExpressionFromString() methods to add expressions. Belongs to the same model as belongsTo. The model nodes that define the model are given as modelNodes. The length of the expressions is NumberOfIntervals()+1+NumberOfCrossingPoints()(each crossing point is preceded by one interval). modelNodes must contain as many of the parents of this node as are needed at the crossing points of its expressions. The order of modelNodes is the same as the order of parents that have been defined.
        /// </summary>
        /// <param name="belongsTo">The DiscreteIntervalNode that this HModel belongs to.
        /// 
        /// @unharvested</param>
        /// <param name="modelNodes">A list of model nodes.
        /// 
        /// @unharvested
        /// </param>
		public unsafe HModel(Node belongsTo, NodeList modelNodes)
		{
         // Both arguments are checked before any native call, so a null argument fails without
         // creating a native model.
         bool argumentIsNull;
         argumentIsNull=(belongsTo==null)||(modelNodes==null);
	      ExceptionIxsazo.ThrowArgumentIsNull(argumentIsNull);
         // The model nodes are passed as native handles in their list order, and that order must
         // match the order in which the parents were defined.
         void * nativeModel; nativeModel=BayesNet.Interop.NativeBridge.CreateNodeModel(belongsTo.GetNativeHandle(),modelNodes.GetNodeHandles());
	      // A null result means the native engine refused the model, for example because of wrong
	      // model nodes, and it is reported before any wrapper state is set.
	      ExceptionIxsazo.ThrowIfNull(nativeModel);
			this.Handle=new Callbacks.ObjectHandle(this, nativeModel);
         // Registers the new wrapper so FromHandle finds it instead of making a second wrapper for
         // the same native model.
         BayesNet.Interop.NativeBridge.SetModelKey(GetHandle(),Callbacks.HandleRegistry.Register(Handle));
		}

		/// <summary> 
        /// Delete this model and release the associated memory.
        /// </summary>
		public unsafe void Delete()
		{
         // The native status result is turned into an exception. After a successful delete,
         // further calls fail the liveness check.
         ExceptionIxsazo.ThrowException(BayesNet.Interop.NativeBridge.DeleteNodeModel(this.GetHandle()));
		}

		/// <summary> 
        /// Get the model nodes. 
        /// </summary>
		public unsafe NodeList GetNodes()
		{
         void * nativeList;
			// The returned native list is walked into a fresh managed NodeList on each call.
			nativeList=BayesNet.Interop.NativeBridge.GetClusterHandle(this.GetHandle());
			return new NodeList(nativeList);
		}

		/// <summary>
		/// Maps a native model pointer to its managed wrapper. A pointer that is already registered
		/// returns the existing object, so identity is kept.
		/// </summary>
		internal static unsafe HModel FromHandle(void * nativeModel)
		{
         // A null pointer reports the pending native error. The return is only reached if that
         // call does not throw.
         if(nativeModel==((void*)0)){ExceptionIxsazo.ThrowException(); return null;}
         HModel model;
         int index;
         model=null;
         index=BayesNet.Interop.NativeBridge.GetModelKey(nativeModel);
         // An index of -1 means no wrapper is registered yet; otherwise the registered wrapper is
         // reused.
         if(index==-1)model=new HModel(nativeModel);
         else model=(HModel)Callbacks.HandleRegistry.Lookup(index).GetOwner();
         return model;
		}

		/// <summary> 
        /// Get the smallest integer that can be used as index to expressions. 
        /// </summary>
		public unsafe long GetSize()
		{
			// The native size is unsigned and is narrowed to long by prune after the error check.
			ulong nativeSize=BayesNet.Interop.NativeBridge.GetClusterSize(this.GetHandle());
	      // Any pending native error is checked before the size is converted, so a failed call is
	      // not read as a size.
	      ExceptionIxsazo.ThrowException();
			return IntegerConverter.prune(nativeSize);
		}

		/// <summary> 
        /// Specify the number of expressions to be created for each interval. The discretization expressions are evaluated at randomly sampled points and assigned according to relative sample frequencies. Use infinity if the discretization intervals are sufficiently narrow to that a Gaussian approximation to the discretization expressions is sufficient.
        /// </summary>
        /// <param name="count">The number of times to sample within an interval.
        /// 
        /// </param>
		public unsafe void SetNumberOfSamplesPerInterval( long  count)
		{
         // The count is pruned to the native type before the call, and a non-success status
         // becomes an exception.
         ExceptionIxsazo.ThrowException(BayesNet.Interop.NativeBridge.SetModelNumberOfSamplesPerInterval(GetHandle(),IntegerConverter.prune(count)));
		}

		/// <summary> 
        /// The number of times to sample within a discretization interval.
        /// </summary>
		public unsafe long GetNumberOfSamplesPerInterval()
		{
			// A negative native result signals an error and is turned into an exception before the
			// value is converted.
			long count=BayesNet.Interop.NativeBridge.GetClusterOrder(this.GetHandle());
			ExceptionIxsazo.ThrowIfUnderZero(count);
			return IntegerConverter.prune((ulong)count);
		}

		/// <summary> 
        /// An Expression that represents the value of an expression at a given index. The lower bound of an interval has a specific index. Expressions are also given specific indices. If the interval contains a crossing point, the crossing point also has a specific index. The actual indexes are returned from the GetSize and DiscretizationIntervalNode methods. 
        /// </summary>
        /// <param name="index">The index of the expression to get. 
        /// </param>
		public unsafe Expression GetExpression( long  index)
		{
			// The index is pruned to the native type, and a null result, for example from an index
			// out of range, is raised as an exception.
			void * nativeExpression; nativeExpression=BayesNet.Interop.NativeBridge.GetClusterEntry(this.GetHandle(),IntegerConverter.prune(index));
	      ExceptionIxsazo.ThrowIfNull(nativeExpression);
			// Expression.FromHandle builds the managed expression tree from the native expression.
			return Expression.FromHandle(nativeExpression);
		}
		
		/// <summary> 
        /// Sets the Expression that represents the value of an expression at a given index. The lower bound of an interval has a specific index. Expressions are also given specific indices. If the interval contains a crossing point, the crossing point also has a specific index. The actual indexes are returned from the GetSize and DiscretizationIntervalNode methods. 
        /// </summary>
        /// <param name="index">The index of the expression to set.
        /// </param>
        /// <param name="expression">The expression to set.
        /// </param>
		public unsafe void SetExpression( long  index, Expression expression)
		{
			// A native copy of the expression is built first, and construction errors are raised
			// before the model is touched.
			void * nativeExpression; nativeExpression=expression.CreateHandle();
	      ExceptionIxsazo.ThrowException();
         // If the native set fails, the native expression built above is released so it is not
         // leaked, and the exception is rethrown.
         try{
            ExceptionIxsazo.ThrowException(BayesNet.Interop.NativeBridge.SetModelExpression(GetHandle(),IntegerConverter.prune(index),nativeExpression));
         }
         catch(ExceptionIxsazo exception){
            BayesNet.Interop.NativeBridge.DeleteExpression(nativeExpression);
            throw exception;
         }
		}

		/// <summary> 
        /// Get the Expression from a String and set it according to a given index. The String uses the syntax der Ixsazo language as specified by the HAPI API documentation. 
        /// </summary>
        /// <param name="index">The index of the expression to set. 
        ///
        /// </param>
        ///  
        /// <param name="expression">The string representation of the expression. The syntax for this string is specified in the HAPI API documentation.
        ///
        /// </param>
        /// <param name="parseListener">A custom parse listener.
        /// </param>
		public void SetExpressionFromString( long  index, System.String  expression, ParseListener parseListener)
		{
         // The model is passed to the parser as context for the expression, and parse errors go to
         // parseListener.
         Expression parsedExpression=Expression.StringToExpression(expression,this,parseListener);
         this.SetExpression(index,parsedExpression);
		}
	}
}
