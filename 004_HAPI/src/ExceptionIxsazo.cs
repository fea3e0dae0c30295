/*
 * Turns native library error codes into typed .NET exceptions, and supplies check helpers that
 * wrapper code runs on native return values. Each helper first tests a return sentinel such as a
 * null pointer, a null string or a negative number, and only then reads the native library's
 * current error code. ThrowException(ErrorCode) maps that code through one switch to a subclass,
 * whose constructor fetches the native name and description for its message.
 * IxsazoState.CurrentException is shared state: constructors set it to the exception being built,
 * and most helpers reset it to null when nothing is thrown.
 */
using System;
using System.Runtime.InteropServices;
namespace HAPI
{
	/// <summary>An exception thrown when some error occurs.</summary>
	[ClassInterface(ClassInterfaceType.AutoDual)]
	[Guid("78b8bf31-2d99-8379-c056-1cdd4b4ccc67")]
	public class ExceptionIxsazo : Exception
	{
        /// <summary>
        /// The message is the native error name and description joined by ": ". If either lookup
        /// returns null, CheckString raises whatever error the native library reports instead.
        /// Every constructor records the new object as IxsazoState.CurrentException before it is
        /// thrown.
        /// </summary>
        internal ExceptionIxsazo(ErrorCode error): base (CheckString(NativeApi.GetErrorName(error)) + ": " + CheckString(NativeApi.GetErrorDescription(error))) {
            // Because this runs only after base construction, a failing CheckString lookup throws
            // a different exception first, and this object is never recorded.
            IxsazoState.CurrentException = this;
        }

        internal ExceptionIxsazo(string message): base (message) {
            // The caller's text is used as given, with no native lookup, so this works even when
            // the native library reports no error.
            IxsazoState.CurrentException = this;
        }

        /// <summary>The exception with an unknown message.</summary>
        internal ExceptionIxsazo () {
            // With no argument the message is the default text that System.Exception supplies.
            IxsazoState.CurrentException = this;
        }
        
        /// <summary>Throw an exception object for the given error code.
        /// 	If the error code represents no error, do nothing.
        /// </summary>
        internal static void ThrowException(SmallErrorCode error) {
            // The cast keeps the underlying number, so each SmallErrorCode value becomes the
            // ErrorCode with the same numeric value.
            ThrowException ((ErrorCode) error);
        }

        /// <summary>
        /// Each native code maps to one subclass so callers can catch it by type. ErrorCode.NONE
        /// returns without throwing and leaves IxsazoState.CurrentException unchanged.
        /// </summary>
        private static void ThrowException(ErrorCode error) {
            // NONE is filtered out here, so the switch only ever sees real errors.
            if(error != ErrorCode.NONE) {
                switch (error) {
                case ErrorCode.USAGE:
                    throw new ExceptionUsage ();
                case ErrorCode.UNREADABLE_FILE:
                    throw new ExceptionIO ();
                case ErrorCode.OUT_OF_MEMORY:
                    throw new ExceptionMemory ();
                case ErrorCode.CGLIMIDS_NOT_SUPPORTED:
                    throw new ExceptionCGLIMIDsNotSupported ();
                case ErrorCode.TWICE:
                    throw new ExceptionTwice ();
                case ErrorCode.INVALID_NAME:
                    throw new ExceptionInvalidName ();
                case ErrorCode.CYCLIC_DAG:
                    throw new ExceptionCyclicNetwork ();
                case ErrorCode.CYCLIC_FUNCTIONAL_DEPENDENCE:
                    throw new ExceptionCyclicFunctionalDependency ();
                case ErrorCode.FUNCTIONAL_DEPENDENCE:
                    throw new ExceptionFunctionalDependency ();
                case ErrorCode.SIZE_OVERFLOW:
                    throw new ExceptionSizeTooLarge ();
                case ErrorCode.PEELING:
                    throw new ExceptionFastRetraction ();
                case ErrorCode.ROUNDING:
                    throw new ExceptionRounding ();
                case ErrorCode.BAD_NET_PASSWORD:
                    throw new ExceptionBadKBPassword ();
                case ErrorCode.BAD_NET_VERSION:
                    throw new ExceptionBadKBVersion ();
                // SYSTEM has no subclass of its own, so it gets the base class with the native
                // text, just as the default case does.
                case ErrorCode.SYSTEM:
                    throw new ExceptionIxsazo (error);
                case ErrorCode.BAD_NET_FORMAT:
                    throw new ExceptionBadKBFormat ();
                case ErrorCode.NOT_COMPILED:
                    throw new ExceptionNotCompiled ();
                case ErrorCode.INVALID_PROBABILITY_POTENTIAL:
                    throw new ExceptionInvalidProbabilityPotential ();
                case ErrorCode.CYCLIC_CLUSTER_TABLE_HIERARCHY:
                    throw new ExceptionChainGraph ();
                case ErrorCode.ENUMERATION_OVERFLOW:
                    throw new ExceptionEnumeration ();
                case ErrorCode.NO_EQUILIBRIUM:
                    throw new ExceptionNoEquilibrium ();
                case ErrorCode.POTENTIAL_OVERFLOW:
                    // The mapping follows this switch, not the names: POTENTIAL_OVERFLOW throws
                    // ExceptionLowDensity, and POTENTIAL_UNDERFLOW_OK throws ExceptionOverflow.
                    throw new ExceptionLowDensity ();
                case ErrorCode.ZERO_VARIANCE:
                    throw new ExceptionZeroVariance ();
                case ErrorCode.POTENTIAL_UNDERFLOW:
                    throw new ExceptionInconsistencyOrUnderflow ();
                case ErrorCode.POTENTIAL_UNDERFLOW_OK:
                    throw new ExceptionOverflow ();
                case ErrorCode.CG_EVIDENCE_INCORPORATED:
                    throw new ExceptionCGEvidenceIncorporated ();
                case ErrorCode.NORMALIZATION:
                    throw new ExceptionNormalization ();
                case ErrorCode.COMPRESSED:
                    throw new ExceptionCompressed ();
                case ErrorCode.TABLE_OVERFLOW:
                    throw new ExceptionTableTooLarge ();
                case ErrorCode.INVALID_TABLE:
                    throw new ExceptionInvalidEvidence ();
                case ErrorCode.CASE_STATE_OVERFLOW:
                    throw new ExceptionCaseStateTooLarge ();
                case ErrorCode.CASE_NO_VALUE:
                    throw new ExceptionNoValue ();
                case ErrorCode.EXPRESSION_PARSE:
                    throw new ExceptionParse ();
                case ErrorCode.INVALID_EXPRESSION:
                    throw new ExceptionInvalidExpression ();
                case ErrorCode.EXPRESSION_SYNTAX:
                    throw new ExceptionSyntax ();
                case ErrorCode.DIVISION_BY_ZERO:
                    throw new ExceptionDivisionByZero ();
                case ErrorCode.INAPPROPRIATE_ARGUMENTS:
                    throw new ExceptionInappropriateArguments ();
                case ErrorCode.COMPUTATION_FAILED:
                    throw new ExceptionComputationFailed ();
                case ErrorCode.INSUFFICIENT_RANGE:
                    throw new ExceptionInsufficientStateRange ();
                case ErrorCode.INVALID_STATE_VALUES:
                    throw new ExceptionInvalidStateValues ();
                case ErrorCode.CYCLIC_INSTANCE_HIERARCHY:
                    throw new ExceptionCyclicInstanceHierarchy ();
                case ErrorCode.ILLEGAL_BINDING:
                    throw new ExceptionIllegalBinding ();
                case ErrorCode.LOCALE:
                    throw new ExceptionLocale ();
                case ErrorCode.INVALID_LICENSE:
                    throw new ExceptionInvalidLicense ();
                case ErrorCode.EXPIRED_LICENSE:
                    throw new ExceptionExpiredLicense ();
                case ErrorCode.DEMO_VERSION:
                    throw new ExceptionDemo ();
                case ErrorCode.ERROR:
                    throw new ExceptionError ();
                // Any code not listed, including codes added natively later, still throws with its
                // native name and description as the message.
                default:
                    throw new ExceptionIxsazo (error);
                }
            }
        }

        /// <summary>Throw an exception object for the current error code
        /// 	of the native library. If it represents no error, do nothing.
        /// </summary>
        internal static void ThrowException() {
            // The code is read from the native library on each call, so this reports whatever the
            // most recent native operation left behind.
            ErrorCode temp = NativeApi.GetErrorCode ();
            if (temp != ErrorCode.NONE) {
                ThrowException (temp);
            }
            // This is reached only when the native code is NONE, because every other code throws
            // inside the call above.
            IxsazoState.CurrentException = null;
        }

        internal static void ThrowArgumentNotAlive(bool throwException) {
            if (throwException) {
                // The message is the fixed ErrorMessages text, so the native error state is never
                // consulted here.
                throw new ExceptionArgumentNotAlive ();
            }
            IxsazoState.CurrentException = null;
        }

        internal static void ThrowArgumentIsNull(bool throwException) {
            if (throwException) {
                // A null argument is a usage error found on the managed side, so it throws
                // ExceptionUsage with a fixed message instead of reading a native code.
                throw new ExceptionUsage (ErrorMessages.ArgumentNullMessage);
            }
            IxsazoState.CurrentException = null;
        }

        internal static void ThrowArgumentIsNull(object argument) {
            if (argument == null) {
                // For example, a null argument reaches the bool overload with true and throws,
                // while a non-null one falls through and clears the current exception.
                ThrowArgumentIsNull (true);
            }
            IxsazoState.CurrentException = null;
        }

        internal static unsafe void ThrowIfNull(void* pointer) {
            if (pointer == null) {
                // A null pointer only triggers the native error lookup, so if the native code is
                // NONE the call returns normally and the state is cleared.
                ThrowException ();
            }
            IxsazoState.CurrentException = null;
        }

        internal static void ThrowIfNull(object obj) {
            if (obj == null) {
                // This follows the same rule as the pointer overload: null asks the native
                // library, and a throw happens only if it reports an error.
                ThrowException ();
            }
            IxsazoState.CurrentException = null;
        }

        internal static void ThrowIfUnderZero(int value) {
            if (value < 0) {
                // A negative result is the failure sentinel; zero and positive values pass without
                // consulting the native library.
                ThrowException ();
            }
            IxsazoState.CurrentException = null;
        }

        internal static void ThrowIfUnderZero(long value) {
            if (value < 0L) {
                ThrowException ();
            }
            IxsazoState.CurrentException = null;
        }

        /// <summary>
        /// Any negative value triggers the native error check; for example, 0 returns false, and 1
        /// or 2 return true.
        /// </summary>
        internal static bool CheckBoolean(int boolean) {
            if (boolean < 0) {
                ThrowException ();
            }
            // The check clears the state only when nothing is thrown, so a negative input with a
            // NONE native code reaches here and returns true, since -1 is not 0.
            IxsazoState.CurrentException = null;
            return boolean != 0;
        }

        /// <summary>
        /// Unlike the other checks, this one never clears IxsazoState.CurrentException.
        /// </summary>
        internal static string CheckString(string str) {
            // If the string is null but the native code is NONE, no exception is thrown and null
            // is returned to the caller.
            if (str == null) {
                ThrowException ();
            }
            return str;
        }

        internal static string CheckStringAndFree(string str) {
            string str2 = CheckString (str);
            return str2;
        }

        internal static void ThrowIfUnderZero(uint value) {
            ThrowException ();
        }

        internal static void ThrowIfUnderZero(ulong value) {
            ThrowException ();
        }

        internal static void ThrowIfUnderZero(double value) {
            // NaN compares false with 0.0, so a NaN value passes without any native error check.
            if (value < 0.0) {
                ThrowException ();
            }
            IxsazoState.CurrentException = null;
        }

        internal static void ThrowIfUnderZero(float value) {
            // As in the double overload, a float NaN is not below zero and passes straight through
            // to the clear.
            if (value < 0.0f) {
                ThrowException ();
            }
            IxsazoState.CurrentException = null;
        }
	}
}
