using Core;
using Native;

namespace HAPI
{
    /// <summary>
    /// A <c>HModel</c> object represents a IXSAZO model over
    /// a collection of nodes.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute(@"24fd4d43-3f52-0b18-d736-c8a1c8119bcb"),
    System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
    public class HModel
    {
        // Fields

        internal NativeHandle handle;


        // Internal methods

        internal unsafe void* GetNativePointer ()
        {
            // Every native call goes through this check, so any use of a deleted model throws
            // instead of passing a dead pointer.
            if (! handle.IsAlive ()) {
                throw new ExceptionObjectNotAlive ();
            }
            return handle.GetPointer();
        }


        // Other methods

        public bool IsAlive ()
        {
            // Unlike the other members, this never throws for a dead model; it only reports the
            // state.
            return handle.IsAlive ();
        }

        /// <summary>
        /// Wraps a model that already exists natively and records its registry index, so
        /// FromNativePointer later returns this same object.
        /// </summary>
        internal unsafe HModel (void* pointer)
        {
            // The handle has to be set before GetNativePointer is called on the next line, because
            // that method reads it.
            handle = new NativeHandle (this, pointer);
            NativeMethods.SetModelObjectIndex (GetNativePointer (),
                    NativeObjectRegistry.Register (handle));
        }


        ///
        /// <summary>
        /// <para>Creates a model over a collection of nodes.</para>
        /// </summary>
        /// <param name="belongsTo">The node the model belongs to.</param>
        /// <param name="modelNodes">A collection of nodes.</param>
        /// <exception cref="ExceptionIxsazo">Thrown if <c>belongsTo</c> or
        /// <c>modelNodes</c> is null.</exception>
        ///
        public unsafe HModel (Node belongsTo, NodeList modelNodes)
        {
            // Arguments are checked before any native call, so no native model is created for null
            // input.
            ExceptionIxsazo.ThrowArgumentIsNull ((belongsTo == null) || (modelNodes == null));
            void *
                    modelPointer =
                            NativeMethods.NewModel (belongsTo.GetNativePointer (),
                            modelNodes.GetHandles ());
            // Throws when the native side could not create the model, so no wrapper is built
            // around a null pointer.
            ExceptionIxsazo.ThrowIfNull (modelPointer);
            // The handle must exist before the index is stored, because GetNativePointer reads the
            // handle.
            handle = new NativeHandle (this, modelPointer);
            NativeMethods.SetModelObjectIndex (GetNativePointer (),
                    NativeObjectRegistry.Register (handle));
        }


        ///
        /// <summary>
        /// <para>Deletes a model.</para>
        /// </summary>
        ///
        /// <exception cref="ExceptionObjectNotAlive">Thrown if the model object is not alive.</exception>
        ///
        public unsafe void Delete ()
        {
            // Any error code from the native delete is raised as an exception.
            ExceptionIxsazo.ThrowException (NativeMethods.DeleteModel (GetNativePointer ()));
        }


        ///
        /// <summary>
        /// <para>Gets the nodes of the model.</para>
        /// </summary>
        ///
        /// <returns> A NodeList containing the nodes of the model.</returns>
        ///
        /// <exception cref="ExceptionObjectNotAlive">Thrown if the model object is not alive.</exception>
        ///
        public unsafe NodeList GetNodes ()
        {
            // Builds a new managed list on every call; changing it does not change the model.
            NodeList nodes = new NodeList (NativeMethods.GetModelNodes (GetNativePointer ()));
            return nodes;
        }


        ///
        /// <summary>
        /// <para>Returns the model object for a native model pointer,
        /// creating it if it does not exist yet.</para>
        /// </summary>
        ///
        /// <param name="pointer">A native model pointer.</param>
        ///
        /// <returns> The model object, or null if <c>pointer</c> is null.</returns>
        ///
        internal static unsafe HModel FromNativePointer (void* pointer)
        {
            // A null pointer raises any pending native error; null is returned only when there is
            // no error to raise.
            if (pointer == null) {
                ExceptionIxsazo.ThrowException ();
                return null;
            } else {
                HModel model = null;
                int index = NativeMethods.GetModelObjectIndex (pointer);
                // An index of -1 means no managed wrapper exists yet; otherwise the registered
                // object is reused, so each native model keeps one wrapper.
                if (index == - 1) {
                    model = new HModel (pointer);
                } else {
                    model = (HModel)
                        NativeObjectRegistry.Lookup(index).GetTarget();
                }
                return model;
            }
        }


        // Methods dealing with attributes

        ///
        /// <summary>
        /// <para>Gets the size of the model.</para>
        /// </summary>
        ///
        /// <returns> The size of the model.</returns>
        ///
        /// <exception cref="ExceptionObjectNotAlive">Thrown if the model object is not alive.</exception>
        ///
        public unsafe long GetSize ()
        {
            long result;
            // The native size is unsigned; pending errors are checked before the value is
            // converted.
            ulong size = NativeMethods.GetModelSize (GetNativePointer ());
            ExceptionIxsazo.ThrowException ();
            // The unsigned value is narrowed to the signed result type here.
            result = IntegerConverter.prune ((ulong) size);
            return result;
        }


        ///
        /// <summary>
        /// <para>Set the number of samples to be generated per interval.</para>
        /// </summary>
        ///
        /// <param name="count">The number of samples.</param>
        ///
        /// <exception cref="ExceptionObjectNotAlive">Thrown if the model object is not alive.</exception>
        ///
        public unsafe void SetNumberOfSamplesPerInterval (long count)
        {
            // The count is converted to the native integer width before it is passed on.
            ExceptionIxsazo.ThrowException (NativeMethods.SetModelSamplesPerInterval (GetNativePointer (),
                    IntegerConverter.prune (count)));
        }


        ///
        /// <summary>
        /// <para>Get the number of samples per interval.</para>
        /// </summary>
        ///
        /// <returns> The number of samples per interval.</returns>
        ///
        /// <exception cref="ExceptionObjectNotAlive">Thrown if the model object is not alive.</exception>
        ///
        public unsafe long GetNumberOfSamplesPerInterval ()
        {
            long count = NativeMethods.GetModelSamplesPerInterval (GetNativePointer ());
            // A negative count from the native side signals an error, so the cast to ulong below
            // only sees values of zero or more.
            ExceptionIxsazo.ThrowIfUnderZero (count);
            long result = IntegerConverter.prune ((ulong) count);
            return result;
        }


        ///
        /// <summary>
        /// <para>Get the expression from a function table.</para>
        /// </summary>
        ///
        /// <param name="index">The index of the state in the function table.</param>
        ///
        /// <exception cref="ExceptionIxsazo">Thrown if no expression can be
        /// obtained for the index.</exception>
        ///
        public unsafe Expression GetExpression (long index)
        {
            // The index is converted to the native integer width; a null result means no
            // expression for that index.
            void *
                    expressionPointer =
                            NativeMethods.GetModelExpression (GetNativePointer (),
                            IntegerConverter.prune (index));
            ExceptionIxsazo.ThrowIfNull (expressionPointer);
            Expression expression = Expression.FromNative (expressionPointer);
            return expression;
        }


        ///
        /// <summary>
        /// <para>Set an expression in a function table.</para>
        /// </summary>
        ///
        /// <param name="index">The index of the state in the function table.</param>
        ///
        /// <param name="expression">The expression.</param>
        ///
        /// <exception cref="ExceptionIxsazo">Thrown if the expression cannot be set.</exception>
        ///
        public unsafe void SetExpression (long index, Expression expression)
        {
            void *
                    expressionPointer =
                            expression.
                            ToNative ();
            // Raises any error from building the native tree before the pointer is used.
            ExceptionIxsazo.ThrowException ();
            // On failure the native tree is not taken over by the model, so it is deleted here
            // before the exception goes on.
            try {
                ExceptionIxsazo.ThrowException (NativeMethods.
                        SetModelExpression (GetNativePointer (),
                        IntegerConverter.prune (index),
                        expressionPointer));
            } catch (ExceptionIxsazo e) {
                NativeMethods.
                    DeleteExpression (expressionPointer);
                throw e;
            }
        }


        ///
        /// <summary>
        /// <para>Define a state of the model using the textual representation of an expression.</para>
        /// </summary>
        ///
        /// <param name="index">The index of the state in the function table.</param>
        ///
        /// <param name="expression">A string containing the textual representation of an expression.</param>
        ///
        /// <param name="parseListener">The listener that is told about parse errors.</param>
        ///
        public void SetExpressionFromString (long index,
                string expression, ParseListener parseListener)
        {
            // Parse errors go to parseListener; the expression is then stored through
            // SetExpression, so its cleanup rules apply.
            Expression
                    parsedExpression =
                            Expression.StringToExpression (expression, this,
                            parseListener);
            SetExpression (index, parsedExpression);
        }
    }
}
