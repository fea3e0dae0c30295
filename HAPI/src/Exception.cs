using System;
using System.Linq;
using System.Runtime.InteropServices;
using BayesNet.Interop;

namespace HAPI
{
    /// <summary>
    /// AutoDual exposes the class interface to COM clients, and the fixed Guid is the identity they
    /// bind to. Changing the Guid or the member layout affects clients already built against this
    /// type.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("01c33f61-a9cf-c46f-5261-cca66e7be331")]
    public class ExceptionIxsazo : Exception
    {
        /// <summary>
        /// Builds the message as "name: label" from the engine's text for the given code. Each part
        /// goes through CheckString, so a null from the engine raises the engine's pending error
        /// while this exception is still being constructed.
        /// </summary>
        internal ExceptionIxsazo(Callbacks.Constants.ErrorCode error)
            : base(CheckString(NativeBridge.GetErrorName(error)) + ": " + CheckString(NativeBridge.GetErrorDescription(error)))
        {
            // Every constructor records the new instance as the most recent exception at
            // construction time, before any throw. Creating an exception without throwing it still
            // replaces the recorded one.
            ExceptionState.exception = this;
        }

        internal ExceptionIxsazo(string message) : base(message)
        {
            ExceptionState.exception = this;
        }

        internal ExceptionIxsazo()
        {
            ExceptionState.exception = this;
        }

        /// <summary>
        /// Entry point for callers holding a ReturnCode. The cast keeps the numeric value, so this
        /// relies on both enums using the same numbers for the same error.
        /// </summary>
        internal static void ThrowException(Callbacks.Constants.ReturnCode error)
        {
            ThrowException(((Callbacks.Constants.ErrorCode)error));
        }

        /// <summary>
        /// Maps one engine error code to its typed exception. Ok means no error and returns
        /// without throwing. Every other code throws: codes with a dedicated type get that type,
        /// and the rest get the base ExceptionIxsazo, whose message comes from the engine.
        /// </summary>
        private static void ThrowException(Callbacks.Constants.ErrorCode error)
        {
            // Ok is filtered out here, so the switch only ever sees real error codes.
            if (error != Callbacks.Constants.ErrorCode.Ok)
            switch (error)
            {
                case Callbacks.Constants.ErrorCode.Ok:
                    break;
                case Callbacks.Constants.ErrorCode.Usage:
                    throw new ExceptionUsage();
                case Callbacks.Constants.ErrorCode.IO:
                    throw new ExceptionIO();
                case Callbacks.Constants.ErrorCode.Memory:
                    throw new ExceptionMemory();
                case Callbacks.Constants.ErrorCode.CGLIMIDsNotSupported:
                    throw new ExceptionCGLIMIDsNotSupported();
                case Callbacks.Constants.ErrorCode.Twice:
                    throw new ExceptionTwice();
                case Callbacks.Constants.ErrorCode.InvalidName:
                    throw new ExceptionInvalidName();
                case Callbacks.Constants.ErrorCode.CyclicNetwork:
                    throw new ExceptionCyclicNetwork();
                case Callbacks.Constants.ErrorCode.CyclicFunctionalDependency:
                    throw new ExceptionCyclicFunctionalDependency();
                case Callbacks.Constants.ErrorCode.FunctionalDependency:
                    throw new ExceptionFunctionalDependency();
                case Callbacks.Constants.ErrorCode.SizeTooLarge:
                    throw new ExceptionSizeTooLarge();
                case Callbacks.Constants.ErrorCode.FastRetraction:
                    throw new ExceptionFastRetraction();
                case Callbacks.Constants.ErrorCode.Rounding:
                    throw new ExceptionRounding();
                case Callbacks.Constants.ErrorCode.BadKBPassword:
                    throw new ExceptionBadKBPassword();
                case Callbacks.Constants.ErrorCode.BadKBVersion:
                    throw new ExceptionBadKBVersion();
                case Callbacks.Constants.ErrorCode.Value15:
                    throw new ExceptionIxsazo(error);
                case Callbacks.Constants.ErrorCode.BadKBFormat:
                    throw new ExceptionBadKBFormat();
                case Callbacks.Constants.ErrorCode.NotCompiled:
                    throw new ExceptionNotCompiled();
                case Callbacks.Constants.ErrorCode.InvalidProbabilityPotential:
                    throw new ExceptionInvalidProbabilityPotential();
                case Callbacks.Constants.ErrorCode.ChainGraph:
                    throw new ExceptionChainGraph();
                case Callbacks.Constants.ErrorCode.Enumeration:
                    throw new ExceptionEnumeration();
                case Callbacks.Constants.ErrorCode.NoEquilibrium:
                    throw new ExceptionNoEquilibrium();
                case Callbacks.Constants.ErrorCode.LowDensity:
                    throw new ExceptionLowDensity();
                case Callbacks.Constants.ErrorCode.ZeroVariance:
                    throw new ExceptionZeroVariance();
                case Callbacks.Constants.ErrorCode.InconsistencyOrUnderflow:
                    throw new ExceptionInconsistencyOrUnderflow();
                case Callbacks.Constants.ErrorCode.Overflow:
                    throw new ExceptionOverflow();
                case Callbacks.Constants.ErrorCode.CGEvidenceIncorporated:
                    throw new ExceptionCGEvidenceIncorporated();
                case Callbacks.Constants.ErrorCode.Normalization:
                    throw new ExceptionNormalization();
                case Callbacks.Constants.ErrorCode.Compressed:
                    throw new ExceptionCompressed();
                case Callbacks.Constants.ErrorCode.TableTooLarge:
                    throw new ExceptionTableTooLarge();
                case Callbacks.Constants.ErrorCode.InvalidEvidence:
                    throw new ExceptionInvalidEvidence();
                case Callbacks.Constants.ErrorCode.CaseStateTooLarge:
                    throw new ExceptionCaseStateTooLarge();
                case Callbacks.Constants.ErrorCode.NoValue:
                    throw new ExceptionNoValue();
                case Callbacks.Constants.ErrorCode.Parse:
                    throw new ExceptionParse();
                case Callbacks.Constants.ErrorCode.InvalidExpression:
                    throw new ExceptionInvalidExpression();
                case Callbacks.Constants.ErrorCode.Syntax:
                    throw new ExceptionSyntax();
                case Callbacks.Constants.ErrorCode.DivisionByZero:
                    throw new ExceptionDivisionByZero();
                case Callbacks.Constants.ErrorCode.InappropriateArguments:
                    throw new ExceptionInappropriateArguments();
                case Callbacks.Constants.ErrorCode.ComputationFailed:
                    throw new ExceptionComputationFailed();
                case Callbacks.Constants.ErrorCode.InsufficientStateRange:
                    throw new ExceptionInsufficientStateRange();
                case Callbacks.Constants.ErrorCode.InvalidStateValues:
                    throw new ExceptionInvalidStateValues();
                case Callbacks.Constants.ErrorCode.CyclicInstanceHierarchy:
                    throw new ExceptionCyclicInstanceHierarchy();
                case Callbacks.Constants.ErrorCode.IllegalBinding:
                    throw new ExceptionIllegalBinding();
                case Callbacks.Constants.ErrorCode.Locale:
                    throw new ExceptionLocale();
                case Callbacks.Constants.ErrorCode.InvalidLicense:
                    throw new ExceptionInvalidLicense();
                case Callbacks.Constants.ErrorCode.ExpiredLicense:
                    throw new ExceptionExpiredLicense();
                case Callbacks.Constants.ErrorCode.Demo:
                    throw new ExceptionDemo();
                case Callbacks.Constants.ErrorCode.Error:
                    throw new ExceptionError();
                // Codes added to the engine later land here, so an unknown code still surfaces as
                // an exception carrying the engine's own name and label.
                default:
                    throw new ExceptionIxsazo(error);
            }
        }

        /// <summary>
        /// Asks the engine for its pending error and throws the matching exception. Any non-zero
        /// code always throws, so the reset below runs only when no error was pending.
        /// </summary>
        internal static void ThrowException()
        {
            // Ok from the engine means nothing is pending.
            Callbacks.Constants.ErrorCode h_error = NativeBridge.GetErrorCode();
            if (h_error != Callbacks.Constants.ErrorCode.Ok)
                ThrowException(h_error);
            // Clears the recorded exception so that a later success does not still report an old
            // failure.
            ExceptionState.exception = null;
        }

        /// <summary>
        /// Raises the not-alive exception with its fixed message, which does not come from the
        /// engine. When the flag is false, only the recorded exception is cleared.
        /// </summary>
        internal static void ThrowArgumentNotAlive(bool throwException)
        {
            if (throwException)
                throw new ExceptionArgumentNotAlive();

            ExceptionState.exception = null;
        }

        /// <summary>
        /// A true flag raises ExceptionUsage with the fixed null-argument message. A false flag
        /// clears the recorded exception.
        /// </summary>
        internal static void ThrowArgumentIsNull(bool throwException)
        {
            if (throwException)
                throw new ExceptionUsage(ErrorMessages.ArgumentNullMessage);

            ExceptionState.exception = null;
        }

        /// <summary>
        /// Null checks a managed argument before it reaches the engine. A null raises
        /// ExceptionUsage; anything else clears the recorded exception.
        /// </summary>
        internal static void ThrowArgumentIsNull(object argument)
        {
            if (argument == null)
                ThrowArgumentIsNull(true);

            ExceptionState.exception = null;
        }

        /// <summary>
        /// A null pointer returned by the engine signals failure. The error detail is taken from
        /// the engine's pending error, not from the pointer.
        /// </summary>
        internal static unsafe void ThrowIfNull(void* pointer)
        {
            if (pointer == null)
                ThrowException();

            ExceptionState.exception = null;
        }

        /// <summary>
        /// Same rule as the pointer overload, for managed results. Null means the engine call
        /// failed, and the cause is read from the engine.
        /// </summary>
        internal static void ThrowIfNull(object obj)
        {
            if (obj == null)
                ThrowException();

            ExceptionState.exception = null;
        }

        /// <summary>
        /// The engine reports failure as a negative return. Zero and positive values pass, so a
        /// valid count or index of 0 is accepted.
        /// </summary>
        internal static void ThrowIfUnderZero(int value)
        {
            if (value < 0)
                ThrowException();

            ExceptionState.exception = null;
        }

        /// <summary>
        /// Same rule for 64-bit results. Only values below zero are treated as failures.
        /// </summary>
        internal static void ThrowIfUnderZero(long value)
        {
            if (value < 0)
                ThrowException();

            ExceptionState.exception = null;
        }

        /// <summary>
        /// Turns an engine int boolean into bool. A negative value is an error, 0 is false and any
        /// positive value is true. For example, 1 and 2 give true, and -1 raises the pending error.
        /// </summary>
        internal static bool CheckBoolean(int boolean)
        {
            bool returnVal;
            // The error check has to come before the conversion, because a negative value would
            // otherwise read as true.
            if (boolean < 0)
                ThrowException();

            ExceptionState.exception = null;
            returnVal = (boolean != 0);

            return returnVal;
        }

        /// <summary>
        /// A null string from the engine signals failure, and an empty string passes through.
        /// Unlike the other checks, a successful call leaves the recorded exception unchanged.
        /// </summary>
        internal static string CheckString(string str)
        {
            string returnVal;
            if (str == null)
                ThrowException();
            returnVal = str;

            return returnVal;
        }

        /// <summary>
        /// Forwards to CheckString and returns the same string instance.
        /// </summary>
        internal static string CheckStringAndFree(string str)
        {
            return CheckString(str);
        }

        /// <summary>
        /// An unsigned value cannot be negative, so no comparison is made. The call throws only if
        /// the engine reports a pending error; otherwise it returns without clearing the recorded
        /// exception.
        /// </summary>
        internal static void ThrowIfUnderZero(uint value)
        {
            ThrowException();
        }

        /// <summary>
        /// Same as the uint overload. No comparison is possible, and whether it throws depends only
        /// on the engine's pending error.
        /// </summary>
        internal static void ThrowIfUnderZero(ulong value)
        {
            ThrowException();
        }

        /// <summary>
        /// Only values strictly below 0.0 fail, so 0.0 and -0.0 pass. NaN compares false and also
        /// passes.
        /// </summary>
        internal static void ThrowIfUnderZero(double value)
        {
            if (value < 0.0)
                ThrowException();

            ExceptionState.exception = null;
        }

        internal static void ThrowIfUnderZero(float value)
        {
            // Widening float to double is exact, so this gives the same result as comparing the
            // float directly, including for NaN.
            if (((double)value) < 0.0)
                ThrowException();

            ExceptionState.exception = null;
        }
    }

    /// <summary>
    /// <para>This exception should be thrown when trying to access an argument that was deleted. For instance,
    /// attempting to retrieve the name of a <see cref="HAPI.Node"/> that was already removed from its
    /// <see cref="HAPI.Domain"/> would result in an Exception of this type being thrown.</para>
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("7b3771b6-c600-792a-2339-de7e7bec0b17")]
    public class ExceptionArgumentNotAlive : ExceptionIxsazo
    {
        /// <summary>
        /// Uses the fixed not-alive message instead of engine text, because the failure is detected
        /// on the managed side and the engine has no code for it.
        /// </summary>
        internal ExceptionArgumentNotAlive()
            : base(ErrorMessages.ArgumentNotAliveMessage)
        {

        }

        /// <summary>
        /// The string constructor skips the engine lookup and uses the given text as the message.
        /// </summary>
        internal ExceptionArgumentNotAlive(string message) : base(message)
        {

        }
    }

    /// <summary>
    /// The class <see cref="ExceptionBadKBFormat"/> indicates that there is something wrong in the format of a <see cref="Domain"/> in the network file.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("9badda46-7be8-ae78-8360-5e3247801fb8")]
    public class ExceptionBadKBFormat : ExceptionIxsazo
    {
        /// <summary>
        /// The parameterless constructor takes its message from the engine text for this type's own
        /// code. The code used here should match the code that the mapping switch uses to select
        /// this type.
        /// </summary>
        internal ExceptionBadKBFormat() : base(Callbacks.Constants.ErrorCode.BadKBFormat)
        {
        }

        /// <summary>
        /// Caller-supplied text is used as is; no engine call is made.
        /// </summary>
        internal ExceptionBadKBFormat(string message) : base(message)
        {

        }
    }

    /// <summary>
    /// The class <see cref="ExceptionBadKBPassword"/> indicates that the wrong password was specified while trying to open a protected <see cref="Domain"/> file.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("f35afee1-0840-4e2b-16ac-8e14accaedf3")]
    public class ExceptionBadKBPassword : ExceptionIxsazo
    {
        /// <summary>
        /// The message comes from the engine's name and label for the password error code.
        /// </summary>
        internal ExceptionBadKBPassword()
            : base(Callbacks.Constants.ErrorCode.BadKBPassword)
        {
        }

        internal ExceptionBadKBPassword(string message) : base(message)
        {

        }
    }

    /// <summary>
    /// The class <see cref="ExceptionBadKBVersion"/> indicates that a <see cref="Domain"/> file has the wrong version, or that the <see cref="Domain"/> cannot be loaded in this software version for some reason.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("c133a249-68bd-63c5-f2b1-96f84744ba55")]
    public class ExceptionBadKBVersion : ExceptionIxsazo
    {
        /// <summary>
        /// The message comes from the engine's name and label for the version error code.
        /// </summary>
        internal ExceptionBadKBVersion()
            : base(Callbacks.Constants.ErrorCode.BadKBVersion)
        {
        }

        internal ExceptionBadKBVersion(string message) : base(message)
        {

        }
    }

    /// <summary>
    /// The class <see cref="ExceptionCaseStateTooLarge"/> indicates that a state used in a <see cref="Case"/> is too large.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("72ef5717-492e-55ce-5852-06a5946e9ae3")]
    public class ExceptionCaseStateTooLarge : ExceptionIxsazo
    {
        /// <summary>
        /// The message comes from the engine text for this type's code.
        /// </summary>
        internal ExceptionCaseStateTooLarge()
            : base(Callbacks.Constants.ErrorCode.CaseStateTooLarge)
        {
        }

        internal ExceptionCaseStateTooLarge(string message) : base(message)
        {

        }
    }

    /// <summary>
    /// The class <see cref="ExceptionCGEvidenceIncorporated"/> indicates that <see cref="Node.RetractFindings"/> cannot be performed, because evidence have already been incorporated into a Conditional Gaussian <see cref="Node"/> using fast retraction (<see cref="Node.FastRetraction"/>).
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("c15dd506-c6ed-1dd3-4d23-1edf8f7dd10c")]
    public class ExceptionCGEvidenceIncorporated : ExceptionIxsazo
    {
        /// <summary>
        /// The message comes from the engine text for this type's code.
        /// </summary>
        internal ExceptionCGEvidenceIncorporated()
            : base(Callbacks.Constants.ErrorCode.CGEvidenceIncorporated)
        {
        }

        internal ExceptionCGEvidenceIncorporated(string message) : base(message)
        {

        }
    }

    /// <summary>
    /// Exception CGLIMIDsNotSupported indicates that CG LIMIDs are not supported.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("fbe89fdb-6ad1-cc2b-7637-4163d4678441")]
    public class ExceptionCGLIMIDsNotSupported : ExceptionIxsazo
    {
        /// <summary>
        /// The message comes from the engine text for this type's code.
        /// </summary>
        internal ExceptionCGLIMIDsNotSupported()
            : base(Callbacks.Constants.ErrorCode.CGLIMIDsNotSupported)
        {
        }

        internal ExceptionCGLIMIDsNotSupported(string message) : base(message)
        {

        }
    }

    /// <summary>
    /// The class <see cref="ExceptionChainGraph"/> indicates that the graph of a <see cref="Domain"/> is a chain graph
    /// rather than a directed acyclic graph, which the requested operation does not support.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("cd458149-10ce-7e65-4478-e47c5031fc1f")]
    public class ExceptionChainGraph : ExceptionIxsazo
    {
        /// <summary>
        /// The message comes from the engine text for this type's code.
        /// </summary>
        internal ExceptionChainGraph()
            : base(Callbacks.Constants.ErrorCode.ChainGraph)
        {

        }

        internal ExceptionChainGraph(string message) : base(message)
        {

        }
    }

    /// <summary>
    /// The class <see cref="ExceptionCompressed"/> indicates that the operation requested cannot be performed, because the <see cref="Domain"/> has been compressed (<see cref="Domain.Compress"/>).
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("413b379a-d51d-783b-b50a-5a3e60d49e8c")]
    public class ExceptionCompressed : ExceptionIxsazo
    {
        /// <summary>
        /// The message comes from the engine text for this type's code.
        /// </summary>
        internal ExceptionCompressed() : base(Callbacks.Constants.ErrorCode.Compressed)
        {
        }

        internal ExceptionCompressed(string message) : base(message)
        {

        }
    }

    /// <summary>
    /// The class <see cref="ExceptionComputationFailed"/> indicates that a computation requested by the engine could not be completed.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("b0514c61-6f96-24a6-415c-f8ecf532acca")]
    public class ExceptionComputationFailed : ExceptionIxsazo
    {
        /// <summary>
        /// The message comes from the engine text for this type's code.
        /// </summary>
        internal ExceptionComputationFailed()
            : base(Callbacks.Constants.ErrorCode.ComputationFailed)
        {
        }

        internal ExceptionComputationFailed(string message) : base(message)
        {

        }
    }

    /// <summary>
    /// The class <see cref="ExceptionCyclicFunctionalDependency"/> is thrown when there are cycles in the functional definitions
    /// given in the network file.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("830c75b3-08b7-0f9a-ec1e-be00b96a42d1")]
    public class ExceptionCyclicFunctionalDependency : ExceptionIxsazo
    {
        /// <summary>
        /// The message comes from the engine text for this type's code.
        /// </summary>
        internal ExceptionCyclicFunctionalDependency()
            : base(Callbacks.Constants.ErrorCode.CyclicFunctionalDependency)
        {

        }

        internal ExceptionCyclicFunctionalDependency(string message) : base(message)
        {

        }
    }

    /// <summary>
    /// The class <see cref="ExceptionCyclicInstanceHierarchy"/> indicates that the instance hierarchy
    /// described by the network file cannot be incorporated into <see cref="Domain"/>.
    /// There are cycles in the instance hierarchy.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("9f7effcf-10c8-3c57-ba2f-d0ee671f82a4")]
    public class ExceptionCyclicInstanceHierarchy : ExceptionIxsazo
    {
        /// <summary>
        /// The message comes from the engine text for this type's code.
        /// </summary>
        internal ExceptionCyclicInstanceHierarchy()
            : base(Callbacks.Constants.ErrorCode.CyclicInstanceHierarchy)
        {

        }

        internal ExceptionCyclicInstanceHierarchy(string message) : base(message)
        {

        }
    }

    /// <summary>
    /// The class <see cref="ExceptionCyclicNetwork"/> indicates that the network specified is not directed acyclical,
    /// which is the standard structure of a <see cref="Domain"/>.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("93d4098b-9437-3321-88c9-9d01f308a35f")]
    public class ExceptionCyclicNetwork : ExceptionIxsazo
    {
        /// <summary>
        /// The message comes from the engine text for this type's code.
        /// </summary>
        internal ExceptionCyclicNetwork() : base(Callbacks.Constants.ErrorCode.CyclicNetwork)
        {

        }

        internal ExceptionCyclicNetwork(string message) : base(message)
        {

        }
    }

    /// <summary>
    /// The class <see cref="ExceptionDemo"/> implements exceptions that are raised when the program is using demo mode.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("1552f965-d312-c7dc-df68-702023cce78e")]
    public class ExceptionDemo : ExceptionIxsazo
    {
        /// <summary>
        /// The message comes from the engine text for this type's code.
        /// </summary>
        internal ExceptionDemo() : base(Callbacks.Constants.ErrorCode.Demo)
        {
        }

        internal ExceptionDemo(string message) : base(message)
        {

        }
    }

    /// <summary>
    /// The exception <see cref="ExceptionDivisionByZero"/> indicates that a division by zero occurred.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("3a6a7aa3-91ac-5848-7eaf-6fd999a78c4a")]
    public class ExceptionDivisionByZero : ExceptionIxsazo
    {
        /// <summary>
        /// The message comes from the engine text for this type's code.
        /// </summary>
        internal ExceptionDivisionByZero()
            : base(Callbacks.Constants.ErrorCode.DivisionByZero)
        {
        }

        internal ExceptionDivisionByZero(string message) : base(message)
        {

        }
    }

    /// <summary>
    /// The class <see cref="ExceptionEnumeration"/> indicates that a graph structure of the <see cref="Domain"/> cannot be handled by <see cref="Domain.Compile"/>.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("827c4028-c758-f5da-e3b3-e832671b36f4")]
    public class ExceptionEnumeration : ExceptionIxsazo
    {
        /// <summary>
        /// The message comes from the engine text for this type's code.
        /// </summary>
        internal ExceptionEnumeration()
            : base(Callbacks.Constants.ErrorCode.Enumeration)
        {
        }

        internal ExceptionEnumeration(string message) : base(message)
        {

        }
    }

    /// <summary>
    /// The exception <see cref="ExceptionError"/> is raised when there was a fatal error that cannot be handled.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("394aae0c-b69f-5829-33d3-6e421dcb1dae")]
    public class ExceptionError : ExceptionIxsazo
    {
        /// <summary>
        /// The message comes from the engine text for this type's code.
        /// </summary>
        internal ExceptionError() : base(Callbacks.Constants.ErrorCode.Error)
        {
        }

        internal ExceptionError(string message) : base(message)
        {

        }
    }

    /// <summary>
    /// The class <see cref="ExceptionExpiredLicense"/> indicates that the license has expired, this may happen with time-locked evaluation versions.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("860d527d-b6f7-11ff-4b5e-c651d47043cc")]
    public class ExceptionExpiredLicense : ExceptionIxsazo
    {
        /// <summary>
        /// The message comes from the engine text for this type's code.
        /// </summary>
        internal ExceptionExpiredLicense()
            : base(Callbacks.Constants.ErrorCode.ExpiredLicense)
        {
        }

        internal ExceptionExpiredLicense(string message) : base(message)
        {

        }
    }

    /// <summary>
    /// The class <see cref="ExceptionFastRetraction"/> indicates that the operation cannot be performed, because a CG propagation has been performed since the evidence on the <see cref="Node"/> or one of its ancestors was incorporated (<see cref="Node.FastRetraction"/>).
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("ccb6be4c-f143-83f4-f9f7-6f02a9869796")]
    public class ExceptionFastRetraction : ExceptionIxsazo
    {
        /// <summary>
        /// The message comes from the engine text for this type's code.
        /// </summary>
        internal ExceptionFastRetraction()
            : base(Callbacks.Constants.ErrorCode.FastRetraction)
        {
        }

        internal ExceptionFastRetraction(string message) : base(message)
        {

        }
    }

    /// <summary>
    /// The class <see cref="ExceptionFunctionalDependency"/> indicates that the parents functional definitions do not alow a unique valued functional representation.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("68f45377-b37f-3bab-7de4-a22a13693a72")]
    public class ExceptionFunctionalDependency : ExceptionIxsazo
    {
        /// <summary>
        /// The message comes from the engine text for this type's code.
        /// </summary>
        internal ExceptionFunctionalDependency()
            : base(Callbacks.Constants.ErrorCode.FunctionalDependency)
        {

        }

        internal ExceptionFunctionalDependency(string message) : base(message)
        {

        }
    }

    /// <summary>
    /// The class <see cref="ExceptionIllegalBinding"/> implements exceptions that are raised when an attempted <see cref="Instance.Bind"/> is illegal.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("9a8f16f5-7fc7-d036-abee-abeb80334dff")]
    public class ExceptionIllegalBinding : ExceptionIxsazo
    {
        /// <summary>
        /// The message comes from the engine text for this type's code.
        /// </summary>
        internal ExceptionIllegalBinding() : base(Callbacks.Constants.ErrorCode.IllegalBinding)
        {
        }

        internal ExceptionIllegalBinding(string message) : base(message)
        {

        }
    }

    /// <summary>
    /// <para>The class <see cref="ExceptionInappropriateArguments"/> indicates that the arguments passed to an operation are not appropriate for it.</para>
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("b0be13ba-6f1e-9f35-5b12-ddea47c13c8a")]
    public class ExceptionInappropriateArguments : ExceptionIxsazo
    {
        /// <summary>
        /// The message comes from the engine text for this type's code.
        /// </summary>
        internal ExceptionInappropriateArguments()
            : base(Callbacks.Constants.ErrorCode.InappropriateArguments)
        {
        }

        internal ExceptionInappropriateArguments(string message) : base(message)
        {

        }
    }

    /// <summary>
    /// The class <see cref="ExceptionInconsistencyOrUnderflow"/> (indirectly) indicates that a floating point underflow occurred or the model containing evidence has an inconsistency.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("6e5789ae-de05-cc11-ee03-2e9ae7eedd37")]
    public class ExceptionInconsistencyOrUnderflow : ExceptionIxsazo
    {
        /// <summary>
        /// The message comes from the engine text for this type's code.
        /// </summary>
        internal ExceptionInconsistencyOrUnderflow()
            : base(Callbacks.Constants.ErrorCode.InconsistencyOrUnderflow)
        {
        }

        internal ExceptionInconsistencyOrUnderflow(string message) : base(message)
        {

        }
    }

    /// <summary>
    /// <para>The class <see cref="ExceptionInsufficientStateRange"/> indicates that the state range of a <see cref="Node"/> is insufficient.</para>
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("66f4cf40-4d18-2ac9-2c95-629c38e48cc3")]
    public class ExceptionInsufficientStateRange : ExceptionIxsazo
    {
        /// <summary>
        /// The message comes from the engine text for this type's code.
        /// </summary>
        internal ExceptionInsufficientStateRange()
            : base(Callbacks.Constants.ErrorCode.InsufficientStateRange)
        {
        }

        internal ExceptionInsufficientStateRange(string message) : base(message)
        {

        }
    }

    /// <summary>
    /// The class <see cref="ExceptionInvalidEvidence"/> indicates that the evidence specified is invalid.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("112ac731-79c3-4350-c294-732622e73b45")]
    public class ExceptionInvalidEvidence : ExceptionIxsazo
    {
        /// <summary>
        /// The message comes from the engine text for InvalidEvidence.
        /// </summary>
        internal ExceptionInvalidEvidence()
            : base(Callbacks.Constants.ErrorCode.InvalidEvidence)
        {
        }

        internal ExceptionInvalidEvidence(string message) : base(message)
        {

        }
    }

    /// <summary>
    /// <para>Exception InvalidExpression is raised when an expression definition is invalid.</para>
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("40729c8e-ecd1-6b79-d86d-b634cb15f997")]
    public class ExceptionInvalidExpression : ExceptionIxsazo
    {
        /// <summary>
        /// The message comes from the engine text for this type's code.
        /// </summary>
        internal ExceptionInvalidExpression()
            : base(Callbacks.Constants.ErrorCode.InvalidExpression)
        {

        }

        internal ExceptionInvalidExpression(string message) : base(message)
        {

        }
    }

    /// <summary>
    /// The class <see cref="ExceptionInvalidLicense"/> indicates that the software license is not complete and correct.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("4228a2cf-1e4c-0196-b775-91264f77cf63")]
    public class ExceptionInvalidLicense : ExceptionIxsazo
    {
        /// <summary>
        /// The message comes from the engine text for this type's code.
        /// </summary>
        internal ExceptionInvalidLicense()
            : base(Callbacks.Constants.ErrorCode.InvalidLicense)
        {

        }

        internal ExceptionInvalidLicense(string message) : base(message)
        {

        }
    }

    /// <summary>
    /// The class <see cref="ExceptionInvalidName"/> indicates that a name that was provided is not valid.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("7dbcc14c-485c-f66f-9614-07a3c1acde9b")]
    public class ExceptionInvalidName : ExceptionIxsazo
    {
        /// <summary>
        /// The message comes from the engine text for this type's code.
        /// </summary>
        internal ExceptionInvalidName() : base(Callbacks.Constants.ErrorCode.InvalidName)
        {

        }

        internal ExceptionInvalidName(string message) : base(message)
        {

        }
    }

    /// <summary>
    /// The class <see cref="ExceptionInvalidProbabilityPotential"/> indicates that something is wrong with the table values of a <see cref="DiscreteChanceNode"/> or that the compiled <see cref="Domain"/> potentials contain negative values.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("8e63b9dc-9535-13e0-a205-0b460f86187a")]
    public class ExceptionInvalidProbabilityPotential : ExceptionIxsazo
    {
        /// <summary>
        /// The message comes from the engine text for this type's code.
        /// </summary>
        internal ExceptionInvalidProbabilityPotential()
            : base(Callbacks.Constants.ErrorCode.InvalidProbabilityPotential)
        {
        }

        internal ExceptionInvalidProbabilityPotential(string message) : base(message)
        {

        }
    }

    /// <summary>
    /// The class <see cref="ExceptionInvalidStateValues"/> indicates that the values of the discrete states don't meet some requirements.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("5df736db-b0b0-08c3-fd15-a4fbbe303c19")]
    public class ExceptionInvalidStateValues : ExceptionIxsazo
    {
        /// <summary>
        /// The message comes from the engine text for this type's code.
        /// </summary>
        internal ExceptionInvalidStateValues()
            : base(Callbacks.Constants.ErrorCode.InvalidStateValues)
        {
        }

        internal ExceptionInvalidStateValues(string message) : base(message)
        {

        }
    }

    /// <summary>
    /// The class <see cref="ExceptionIO"/> indicates that there's an input/output error, and most probably you specified a file name that was inaccessible.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("f2166607-c221-0919-3114-4c69dac7f059")]
    public class ExceptionIO : ExceptionIxsazo
    {
        /// <summary>
        /// The message comes from the engine text for this type's code.
        /// </summary>
        internal ExceptionIO()
            : base(Callbacks.Constants.ErrorCode.IO)
        {
        }

        internal ExceptionIO(string message) : base(message)
        {

        }
    }

    /// <summary>
    /// The class <see cref="ExceptionLocale"/> implements errors about the locale settings: the locale could not be set, and probably was not installed on the computer.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("6311e9f3-dbc3-dbb2-9311-3f57d49bfad0")]
    public class ExceptionLocale : ExceptionIxsazo
    {
        /// <summary>
        /// The message comes from the engine text for this type's code.
        /// </summary>
        internal ExceptionLocale()
            : base(Callbacks.Constants.ErrorCode.Locale)
        {

        }

        internal ExceptionLocale(string message) : base(message)
        {

        }
    }

    /// <summary>
    /// The class <see cref="ExceptionLowDensity"/> indicates that the probability of the evidence is too low to be represented.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("24dcbaa7-3f07-0b5e-9df6-f90cb4001f5f")]
    public class ExceptionLowDensity : ExceptionIxsazo
    {
        /// <summary>
        /// The message comes from the engine text for this type's code.
        /// </summary>
        internal ExceptionLowDensity() : base(Callbacks.Constants.ErrorCode.LowDensity)
        {
        }

        internal ExceptionLowDensity(string message) : base(message)
        {

        }
    }

    /// <summary>
    /// The class <see cref="ExceptionMemory"/> indicates that memory allocation failed.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("902ab400-07a0-530b-0807-19fd923d4425")]
    public class ExceptionMemory : ExceptionIxsazo
    {
        /// <summary>
        /// The message comes from the engine text for this type's code. Building that message still
        /// calls into the engine even though an allocation has already failed.
        /// </summary>
        internal ExceptionMemory()
            : base(Callbacks.Constants.ErrorCode.Memory)
        {

        }

        internal ExceptionMemory(string message) : base(message)
        {

        }
    }

    /// <summary>
    /// The class <see cref="ExceptionNoEquilibrium"/> informs that an equilibrium could not be found.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("0a8b7ead-2789-a5b4-884e-054d249af4b9")]
    public class ExceptionNoEquilibrium : ExceptionIxsazo
    {
        /// <summary>
        /// The message comes from the engine text for this type's code.
        /// </summary>
        internal ExceptionNoEquilibrium():base(Callbacks.Constants.ErrorCode.NoEquilibrium)
        {

        }
        internal ExceptionNoEquilibrium(string message) : base(message)
        {

        }
    }

    /// <summary>
    /// The class <see cref="ExceptionNormalization"/> indicates a problem while normalizing a table.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("7f0e249f-7b74-d8d6-e0b0-7edfd42cc638")]
    public class ExceptionNormalization : ExceptionIxsazo
    {
        /// <summary>
        /// The message comes from the engine text for this type's code.
        /// </summary>
        internal ExceptionNormalization()
            : base(Callbacks.Constants.ErrorCode.Normalization)
        {

        }

        internal ExceptionNormalization(string message) : base(message)
        {

        }
    }

    /// <summary>
    /// The class <see cref="ExceptionNotCompiled"/> indicates that the network was not compiled yet, and it needs to be for the operation to be performed.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("4ea1aade-5223-d5a9-eef7-68feb562c1f4")]
    public class ExceptionNotCompiled : ExceptionIxsazo
    {
        /// <summary>
        /// The message comes from the engine text for this type's code.
        /// </summary>
        internal ExceptionNotCompiled() : base(Callbacks.Constants.ErrorCode.NotCompiled)
        {

        }

        internal ExceptionNotCompiled(string message) : base(message)
        {

        }
    }

    /// <summary>
    /// <para>
    /// The class <see cref="ExceptionNoValue"/> indicates that a value was requested from a <see cref="Node"/>
    /// for which no value was assigned.</para>
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("370faae8-e460-b842-f43c-f3e7cf39eeac")]
    public class ExceptionNoValue : ExceptionIxsazo
    {
        /// <summary>
        /// The message comes from the engine text for this type's code.
        /// </summary>
        internal ExceptionNoValue()
            : base(Callbacks.Constants.ErrorCode.NoValue)
        {

        }

        internal ExceptionNoValue(string message) : base(message)
        {

        }
    }

    /// <summary>
    /// <para>The class <see cref="ExceptionObjectNotAlive"/> indicates that the object being accessed, such as a <see cref="Domain"/> or a <see cref="Node"/>, has been deleted.</para>
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("a55870e7-0235-c90b-d9f0-e4a8f17acd09")]
    public class ExceptionObjectNotAlive : ExceptionIxsazo
    {
        /// <summary>
        /// Uses the fixed object-not-alive message, with no engine lookup.
        /// </summary>
        internal ExceptionObjectNotAlive()
            : base(ErrorMessages.ObjectNotAliveMessage)
        {
        }

        internal ExceptionObjectNotAlive(string message) : base(message)
        {

        }
    }

    /// <summary>
    /// The class <see cref="ExceptionOverflow"/> indicates that something didn't fit into a floating point variable, after performing an operation requested.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("3e110b29-7bfd-6a94-c274-dd990326e3fd")]
    public class ExceptionOverflow : ExceptionIxsazo
    {
        /// <summary>
        /// The message comes from the engine text for this type's code.
        /// </summary>
        internal ExceptionOverflow() : base(Callbacks.Constants.ErrorCode.Overflow)
        {

        }

        internal ExceptionOverflow(string message) : base(message)
        {

        }
    }

    /// <summary>
    /// The class <see cref="ExceptionParse"/> indicates that a file couldn't be parsed because it is not a valid <see cref="Domain"/> file, or was corrupted.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("439a11fb-97a0-9ca9-0abc-995266a701ec")]
    public class ExceptionParse : ExceptionIxsazo
    {
        /// <summary>
        /// The message comes from the engine text for this type's code.
        /// </summary>
        internal ExceptionParse() : base(Callbacks.Constants.ErrorCode.Parse)
        {

        }

        internal ExceptionParse(string message) : base(message)
        {

        }
    }

    /// <summary>
    /// The class <see cref="ExceptionRounding"/> indicates that a rounding error occurred.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("527f9bb1-b68e-cebe-1835-73d6cdb14076")]
    public class ExceptionRounding : ExceptionIxsazo
    {
        /// <summary>
        /// The message comes from the engine text for this type's code.
        /// </summary>
        internal ExceptionRounding()
            : base(Callbacks.Constants.ErrorCode.Rounding)
        {
        }

        internal ExceptionRounding(string message) : base(message)
        {

        }
    }

    /// <summary>
    /// The class <see cref="ExceptionSizeTooLarge"/> indicates that at least one of the sizes of a table in a <see cref="Domain"/>
    /// is too large.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("a5f24846-9459-4673-62df-0e609c2ad695")]
    public class ExceptionSizeTooLarge : ExceptionIxsazo
    {
        /// <summary>
        /// The message comes from the engine text for this type's code.
        /// </summary>
        internal ExceptionSizeTooLarge()
            : base(Callbacks.Constants.ErrorCode.SizeTooLarge)
        {
        }

        internal ExceptionSizeTooLarge(string message) : base(message)
        {

        }
    }

    /// <summary>
    /// <para>The class <see cref="ExceptionSyntax"/> indicates that the syntax of an expression is wrong.</para>
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("cead02ee-4056-4842-99ec-65e249d5c0dc")]
    public class ExceptionSyntax : ExceptionIxsazo
    {
        /// <summary>
        /// The message comes from the engine text for this type's code.
        /// </summary>
        internal ExceptionSyntax()
            : base(Callbacks.Constants.ErrorCode.Syntax)
        {

        }

        internal ExceptionSyntax(string message) : base(message)
        {

        }
    }

    /// <summary>
    /// The exception <see cref="ExceptionTableTooLarge"/> indicates that a table exceeds the maximum table size.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("d886ab0c-ee19-e2eb-b6fe-2dbdb18ae837")]
    public class ExceptionTableTooLarge : ExceptionIxsazo
    {
        /// <summary>
        /// The message comes from the engine text for this type's code.
        /// </summary>
        internal ExceptionTableTooLarge()
            : base(Callbacks.Constants.ErrorCode.TableTooLarge)
        {

        }

        internal ExceptionTableTooLarge(string message) : base(message)
        {

        }
    }

    /// <summary>
    /// The class <see cref="ExceptionTwice"/> indicates that you are trying to add a <see cref="Node"/> with a name that is already in use.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("e48f4ca7-6e29-c6fe-4b47-adfb92095f1a")]
    public class ExceptionTwice : ExceptionIxsazo
    {
        /// <summary>
        /// The message comes from the engine text for this type's code.
        /// </summary>
        internal ExceptionTwice() : base(Callbacks.Constants.ErrorCode.Twice)
        {

        }

        internal ExceptionTwice(string message) : base(message)
        {

        }
    }
}
