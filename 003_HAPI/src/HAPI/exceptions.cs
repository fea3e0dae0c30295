using System;
using System.Runtime.InteropServices;


namespace HAPI
{

/// <summary>
/// Exception that may be thrown by the %Ixsazo API. 
/// 
/// Since this class is the base class for all exceptions that 
/// may be thrown by the %Ixsazo API, it always safe to catch 
/// %ExceptionIxsazo exceptions. 
/// </summary>
[ClassInterface (ClassInterfaceType.AutoDual)]
[Guid("c3148f0d-dbdd-a888-9ced-d18d1d2fde4e")]
public class ExceptionIxsazo : System.Exception 
{
  /// <summary>
  /// The message has the form "name: description", built from the native tables for this code. Each
  /// part goes through CheckString, so a null string from the native side raises the pending native
  /// error instead of producing a message.
  /// </summary>
  internal ExceptionIxsazo (Core.NodeKinds.ErrorCode error) : base(ExceptionIxsazo.CheckString(Native.NativeMethods.GetErrorName(error)) + ": " + ExceptionIxsazo.CheckString(Native.NativeMethods.GetErrorDescription(error)))
  {
    // Every constructor records the new instance as the last exception before any throw happens.
    // Code that reads Bindings.LastException therefore sees an exception even if it is never
    // thrown.
    Bindings.LastException = this;
  }

  /// <summary>
  /// Used for failures detected in managed code, such as dead or null arguments, where there is no
  /// native error code to describe.
  /// </summary>
  internal ExceptionIxsazo (string message) : base(message)
  {
    Bindings.LastException = this;
  }

  /// <summary>
  /// Plain constructor that still records the instance as the last exception.
  /// </summary>
  internal ExceptionIxsazo () : base()
  {
    Bindings.LastException = this;
  }

  internal static void ThrowException(Core.NodeKinds.ErrorStatus error)
  {
    // ErrorStatus and ErrorCode are mapped by a plain cast, so the two enums must keep the same
    // numeric values for every member.
    ThrowException((Core.NodeKinds.ErrorCode) error);
  }    

  private static void ThrowException(Core.NodeKinds.ErrorCode error)
  {
    // None means success, and nothing is thrown for it. The None case inside the switch is never
    // reached because this test already excludes it.
    if (error != Core.NodeKinds.ErrorCode.None)
    {
      // Each listed code maps to exactly one typed subclass, so callers can catch a specific
      // failure or catch ExceptionIxsazo for all of them. A new native code needs both a case
      // here and a subclass below.
      switch(error)
      {
        case Core.NodeKinds.ErrorCode.None:
          return;
        case Core.NodeKinds.ErrorCode.Usage:
          throw new ExceptionUsage();
        case Core.NodeKinds.ErrorCode.IO:
          throw new ExceptionIO();
        case Core.NodeKinds.ErrorCode.Memory:
          throw new ExceptionMemory();
        case Core.NodeKinds.ErrorCode.CGLIMIDsNotSupported:
          throw new ExceptionCGLIMIDsNotSupported();
        case Core.NodeKinds.ErrorCode.Twice:
          throw new ExceptionTwice();
        case Core.NodeKinds.ErrorCode.InvalidName:
          throw new ExceptionInvalidName();
        case Core.NodeKinds.ErrorCode.CyclicNetwork:
          throw new ExceptionCyclicNetwork();
        case Core.NodeKinds.ErrorCode.CyclicFunctionalDependency:
          throw new ExceptionCyclicFunctionalDependency();
        case Core.NodeKinds.ErrorCode.FunctionalDependency:
          throw new ExceptionFunctionalDependency();
        case Core.NodeKinds.ErrorCode.SizeTooLarge:
          throw new ExceptionSizeTooLarge();
        case Core.NodeKinds.ErrorCode.FastRetraction:
          throw new ExceptionFastRetraction();
        case Core.NodeKinds.ErrorCode.Rounding:
          throw new ExceptionRounding();
        case Core.NodeKinds.ErrorCode.BadKBPassword:
          throw new ExceptionBadKBPassword();
        case Core.NodeKinds.ErrorCode.BadKBVersion:
          throw new ExceptionBadKBVersion();
        case Core.NodeKinds.ErrorCode.Unclassified:
          break;
        case Core.NodeKinds.ErrorCode.BadKBFormat:
          throw new ExceptionBadKBFormat();
        case Core.NodeKinds.ErrorCode.NotCompiled:
          throw new ExceptionNotCompiled();
        case Core.NodeKinds.ErrorCode.InvalidProbabilityPotential:
          throw new ExceptionInvalidProbabilityPotential();
        case Core.NodeKinds.ErrorCode.ChainGraph:
          throw new ExceptionChainGraph();
        case Core.NodeKinds.ErrorCode.Enumeration:
          throw new ExceptionEnumeration();
        case Core.NodeKinds.ErrorCode.NoEquilibrium:
          throw new ExceptionNoEquilibrium();
        case Core.NodeKinds.ErrorCode.LowDensity:
          throw new ExceptionLowDensity();
        case Core.NodeKinds.ErrorCode.ZeroVariance:
          throw new ExceptionZeroVariance();
        case Core.NodeKinds.ErrorCode.InconsistencyOrUnderflow:
          throw new ExceptionInconsistencyOrUnderflow();
        case Core.NodeKinds.ErrorCode.Overflow:
          throw new ExceptionOverflow();
        case Core.NodeKinds.ErrorCode.CGEvidenceIncorporated:
          throw new ExceptionCGEvidenceIncorporated();
        case Core.NodeKinds.ErrorCode.Normalization:
          throw new ExceptionNormalization();
        case Core.NodeKinds.ErrorCode.Compressed:
          throw new ExceptionCompressed();
        case Core.NodeKinds.ErrorCode.TableTooLarge:
          throw new ExceptionTableTooLarge();
        case Core.NodeKinds.ErrorCode.InvalidEvidence:
          throw new ExceptionInvalidEvidence();
        case Core.NodeKinds.ErrorCode.CaseStateTooLarge:
          throw new ExceptionCaseStateTooLarge();
        case Core.NodeKinds.ErrorCode.NoValue:
          throw new ExceptionNoValue();
        case Core.NodeKinds.ErrorCode.Parse:
          throw new ExceptionParse();
        case Core.NodeKinds.ErrorCode.InvalidExpression:
          throw new ExceptionInvalidExpression();
        case Core.NodeKinds.ErrorCode.Syntax:
          throw new ExceptionSyntax();
        case Core.NodeKinds.ErrorCode.DivisionByZero:
          throw new ExceptionDivisionByZero();
        case Core.NodeKinds.ErrorCode.InappropriateArguments:
          throw new ExceptionInappropriateArguments();
        case Core.NodeKinds.ErrorCode.ComputationFailed:
          throw new ExceptionComputationFailed();
        case Core.NodeKinds.ErrorCode.InsufficientStateRange:
          throw new ExceptionInsufficientStateRange();
        case Core.NodeKinds.ErrorCode.InvalidStateValues:
          throw new ExceptionInvalidStateValues();
        case Core.NodeKinds.ErrorCode.CyclicInstanceHierarchy:
          throw new ExceptionCyclicInstanceHierarchy();
        case Core.NodeKinds.ErrorCode.IllegalBinding:
          throw new ExceptionIllegalBinding();
        case Core.NodeKinds.ErrorCode.Locale:
          throw new ExceptionLocale();
        case Core.NodeKinds.ErrorCode.InvalidLicense:
          throw new ExceptionInvalidLicense();
        case Core.NodeKinds.ErrorCode.ExpiredLicense:
          throw new ExceptionExpiredLicense();
        case Core.NodeKinds.ErrorCode.Demo:
          throw new ExceptionDemo();
        case Core.NodeKinds.ErrorCode.Error:
          throw new ExceptionError();
      }
      // Any code without its own case, including Unclassified and values the
      // switch does not list, reaches this line and is thrown as the base type. Its message is
      // built from the native name and description of that code.
      throw new ExceptionIxsazo(error);
    }
  }
  
  /// <summary>
  /// Raises the exception that matches the current native error code. When there is none, this
  /// returns normally and clears the last exception.
  /// </summary>
  internal static void ThrowException()
  {
    // The native library reports failure through a separate error state, so this reads that state
    // rather than a return value. It only makes sense right after a native call that signalled
    // failure.
    Core.NodeKinds.ErrorCode error = Native.NativeMethods.GetErrorCode();
    if (error != Core.NodeKinds.ErrorCode.None)
    {
      ExceptionIxsazo.ThrowException(error);
    }    
    // This is reached only when the native side reports no error. Clearing the last exception here
    // keeps a stale error from an earlier call from being seen as current.
    Bindings.LastException = null;
  }
  
  /// <summary>
  /// Callers pass the result of their own liveness test. True throws ExceptionArgumentNotAlive, and
  /// false clears the last exception.
  /// </summary>
  internal static void ThrowArgumentNotAlive(bool throwException)
  {
    if (throwException == true)
    {          
      throw new ExceptionArgumentNotAlive();
    }
    Bindings.LastException = null;
  }
  
  /// <summary>
  /// A null argument is reported as a usage error with a fixed message, not as a native error code,
  /// because the native side was never called.
  /// </summary>
  internal static void ThrowArgumentIsNull(bool throwException)
  {
    if (throwException == true)
    {
      throw new ExceptionUsage(ErrorMessages.ArgumentIsNull);
    }
    Bindings.LastException = null;
  }

  /// <summary>
  /// Object overload that checks the argument for null and then routes to the flag-based overload
  /// above.
  /// </summary>
  internal static void ThrowArgumentIsNull(Object argument)
  {
    if (argument == null)
      ExceptionIxsazo.ThrowArgumentIsNull(true);
    Bindings.LastException = null;
  }

  internal unsafe static void ThrowIfNull(void* pointer)
  {
    if ((System.IntPtr) pointer == System.IntPtr.Zero)
      ExceptionIxsazo.ThrowException();
    Bindings.LastException = null;
  }

  /// <summary>
  /// A null managed result is treated as a native failure in the same way as a null pointer, and
  /// the cause is taken from the native error state.
  /// </summary>
  internal static void ThrowIfNull(Object obj)
  {
    if (obj == null)
      ExceptionIxsazo.ThrowException();
    Bindings.LastException = null;
  }

  /// <summary>
  /// A negative count or index returned by the native side signals failure. Zero and positive
  /// values pass and clear the last exception.
  /// </summary>
  internal static void ThrowIfUnderZero(int value)
  {
    if (value < 0)
      ExceptionIxsazo.ThrowException();
    Bindings.LastException = null;
  }
  
  /// <summary>
  /// Same rule as the int overload. Only a value below zero counts as failure, and zero is a valid
  /// result.
  /// </summary>
  internal static void ThrowIfUnderZero(long value)
  {
    if (value < 0)
      ExceptionIxsazo.ThrowException();
    Bindings.LastException = null;
  }

  /// <summary>
  /// The native side returns a tri-state int where a negative value means error, zero means false
  /// and any positive value means true. For example, -1 raises the native error, 0 returns false
  /// and 2 returns true.
  /// </summary>
  internal static bool CheckBoolean(int boolean)
  {
    if (boolean < 0)
    {
      ExceptionIxsazo.ThrowException();
    }
    Bindings.LastException = null;
    bool b = boolean != 0;
    return (b);
  }
        
    /// <summary>
    /// A null string from the native side means the call failed, so the pending native error is
    /// raised. When the string is non-null it is returned unchanged, and the last exception is not
    /// cleared here.
    /// </summary>
    internal static string CheckString(string str)
    {
        if (str == null)
        {
            ExceptionIxsazo.ThrowException();
        }
        return str;
    }

    /// <summary>
    /// Delegates to CheckString, so the null and error rules are the same.
    /// </summary>
    internal static string CheckStringAndFree(string str)
    {
        string tmp = CheckString(str);
        return tmp;
    }

  internal static void ThrowIfUnderZero(uint value)
  {
    ExceptionIxsazo.ThrowException();
  }
  
  internal static void ThrowIfUnderZero(ulong value)
  {
    ExceptionIxsazo.ThrowException();
  }
  
  /// <summary>
  /// A negative floating-point result signals failure. NaN compares false with zero, so it passes
  /// this check.
  /// </summary>
  internal static void ThrowIfUnderZero(double value)
  {
    if (value < 0)
      ExceptionIxsazo.ThrowException();
    Bindings.LastException = null;
  }

  /// <summary>
  /// Same rule as the double overload. A NaN value passes because the comparison is false.
  /// </summary>
  internal static void ThrowIfUnderZero(float value)
  {
    if (value < 0)
      ExceptionIxsazo.ThrowException();
    Bindings.LastException = null;
  }


}

/// <summary>
/// Exception that may be thrown by the %Ixsazo API if an argument to a 
/// function or property is not an alive (see Object#Alive) %Ixsazo object. 
/// </summary>
[ClassInterface (ClassInterfaceType.AutoDual)]
[Guid("f119d8d4-0eeb-a5c1-7e43-bb203e7a3a35")]
public class ExceptionArgumentNotAlive : ExceptionIxsazo 
{
  /// <summary>
  /// The message comes from the managed message table, not from the native error tables, because
  /// this condition is found on the managed side.
  /// </summary>
  internal ExceptionArgumentNotAlive() : base(ErrorMessages.ArgumentNotAlive)
  {
  }

  internal ExceptionArgumentNotAlive(string message) : base(message)
  {
  }
}
/// <summary>
/// Exception that is thrown if a knowledge base file does not have 
/// the correct format. 
/// </summary>
[ClassInterface (ClassInterfaceType.AutoDual)]
[Guid("bb394cdd-7ca8-d1ad-bd3b-d60e14f1799d")]
public class ExceptionBadKBFormat : ExceptionIxsazo 
{
  /// <summary>
  /// Each parameterless subclass constructor passes its own error code to the base constructor. The
  /// message text therefore always matches that native code's name and description.
  /// </summary>
  internal ExceptionBadKBFormat() : base(Core.NodeKinds.ErrorCode.BadKBFormat)
  {
  }

  /// <summary>
  /// Message overload that takes a caller-supplied text instead of the native description.
  /// </summary>
  internal ExceptionBadKBFormat(string  message) : base(message)
  {
  }
}
/// <summary>
/// Exception that is thrown if a knowledge base file is encrypted and 
/// the supplied password is incorrect.
/// </summary>
[ClassInterface (ClassInterfaceType.AutoDual)]
[Guid("78bf9cae-4cd8-b53a-52b5-5f529ab58022")]
public class ExceptionBadKBPassword : ExceptionIxsazo 
{
  internal ExceptionBadKBPassword() : base(Core.NodeKinds.ErrorCode.BadKBPassword)
  {
  }

  internal ExceptionBadKBPassword(string  message) : base(message)
  {
  }
}
/// <summary>
/// Exception that is thrown if a knowledge base file has a version 
/// number that is not supported by the current version of the library.
/// </summary>
[ClassInterface (ClassInterfaceType.AutoDual)]
[Guid("bd8b9133-4263-a982-cc16-9153c461c698")]
public class ExceptionBadKBVersion : ExceptionIxsazo 
{
  internal ExceptionBadKBVersion() : base(Core.NodeKinds.ErrorCode.BadKBVersion)
  {
  }

  internal ExceptionBadKBVersion(string  message) : base(message)
  {
  }
}
/// <summary>
/// Exception that is thrown if a case state is too large.
/// </summary>
[ClassInterface (ClassInterfaceType.AutoDual)]
[Guid("c71229a6-cb0a-271e-35cb-b409f3983528")]
public class ExceptionCaseStateTooLarge : ExceptionIxsazo 
{
  internal ExceptionCaseStateTooLarge() : base(Core.NodeKinds.ErrorCode.CaseStateTooLarge)
  {
  }

  internal ExceptionCaseStateTooLarge(string  message) : base(message)
  {
  }
}
/// <summary>
/// Exception that is thrown if CG evidence has already been incorporated. 
/// </summary>
[ClassInterface (ClassInterfaceType.AutoDual)]
[Guid("c10bf329-4462-c599-6003-9fcd920b012d")]
public class ExceptionCGEvidenceIncorporated : ExceptionIxsazo 
{
  internal ExceptionCGEvidenceIncorporated() : base(Core.NodeKinds.ErrorCode.CGEvidenceIncorporated)
  {
  }

  internal ExceptionCGEvidenceIncorporated(string  message) : base(message)
  {
  }
}
/// <summary>
/// Exception that is thrown if a CG LIMID is encountered but this class 
/// of influence diagrams is not supported. 
/// </summary>
[ClassInterface (ClassInterfaceType.AutoDual)]
[Guid("4de77958-1dc5-1d20-f58d-8482316bd7fa")]
public class ExceptionCGLIMIDsNotSupported : ExceptionIxsazo 
{
  internal ExceptionCGLIMIDsNotSupported() : base(Core.NodeKinds.ErrorCode.CGLIMIDsNotSupported)
  {
  }

  internal ExceptionCGLIMIDsNotSupported(string  message) : base(message)
  {
  }
}
/// <summary>
/// Exception that is thrown if one attempts to compile a so-called 
/// chain graph.
/// </summary>
[ClassInterface (ClassInterfaceType.AutoDual)]
[Guid("e8827956-b6f8-6c30-83da-c65c470c78b4")]
public class ExceptionChainGraph : ExceptionIxsazo 
{
  internal ExceptionChainGraph() : base(Core.NodeKinds.ErrorCode.ChainGraph)
  {
  }

  internal ExceptionChainGraph(string  message) : base(message)
  {
  }
}
/// <summary>
/// Exception that is thrown if a function is called while 
/// the tables of the conditional probability distributions 
/// are compressed.
/// </summary>
[ClassInterface (ClassInterfaceType.AutoDual)]
[Guid("eef737fd-0ee1-4f99-0222-c0d103373250")]
public class ExceptionCompressed : ExceptionIxsazo 
{
  internal ExceptionCompressed() : base(Core.NodeKinds.ErrorCode.Compressed)
  {
  }

  internal ExceptionCompressed(string  message) : base(message)
  {
  }
}
/// <summary>
/// Exception that is thrown if a the computation of an algorithm 
/// fails for some unknown reason.
/// </summary>
[ClassInterface (ClassInterfaceType.AutoDual)]
[Guid("2e052b07-eed6-0a1a-d49b-1356a12c0cef")]
public class ExceptionComputationFailed : ExceptionIxsazo 
{
  internal ExceptionComputationFailed() : base(Core.NodeKinds.ErrorCode.ComputationFailed)
  {
  }

  internal ExceptionComputationFailed(string  message) : base(message)
  {
  }
}
/// <summary>
/// Exception that is thrown if one attempts to compile a network 
/// that has a directed cyclic functional dependence.
/// </summary>
[ClassInterface (ClassInterfaceType.AutoDual)]
[Guid("94adef2d-8501-480c-1a84-1414741ce369")]
public class ExceptionCyclicFunctionalDependency : ExceptionIxsazo 
{
  internal ExceptionCyclicFunctionalDependency() : base(Core.NodeKinds.ErrorCode.CyclicFunctionalDependency)
  {
  }

  internal ExceptionCyclicFunctionalDependency(string  message) : base(message)
  {
  }
}
/// <summary>
/// Exception that is thrown if the instance hierarchy contains a cycle.
/// </summary>
[ClassInterface (ClassInterfaceType.AutoDual)]
[Guid("46a70b68-34c3-441a-fd6a-350ab82cdafa")]
public class ExceptionCyclicInstanceHierarchy : ExceptionIxsazo 
{
  internal ExceptionCyclicInstanceHierarchy() : base(Core.NodeKinds.ErrorCode.CyclicInstanceHierarchy)
  {
  }

  internal ExceptionCyclicInstanceHierarchy(string  message) : base(message)
  {
  }
}
/// <summary>
/// Exception that is thrown if one attempts to add, alter or delete links 
/// that create a directed cycle in the network.
/// </summary>
[ClassInterface (ClassInterfaceType.AutoDual)]
[Guid("b4818e40-b455-29f4-ae40-da100281791c")]
public class ExceptionCyclicNetwork : ExceptionIxsazo 
{
  internal ExceptionCyclicNetwork() : base(Core.NodeKinds.ErrorCode.CyclicNetwork)
  {
  }

  internal ExceptionCyclicNetwork(string  message) : base(message)
  {
  }
}
/// <summary>
/// Exception that is thrown if the software you are using has 
/// been produced for demonstration purposes only.
/// </summary>
[ClassInterface (ClassInterfaceType.AutoDual)]
[Guid("2b8d6d83-4f2a-df82-b910-20f91d92d9f1")]
public class ExceptionDemo : ExceptionIxsazo 
{
  internal ExceptionDemo() : base(Core.NodeKinds.ErrorCode.Demo)
  {
  }

  internal ExceptionDemo(string  message) : base(message)
  {
  }
}
/// <summary>
/// Exception that is thrown if division by zero occur during the 
/// propagation.
/// </summary>
[ClassInterface (ClassInterfaceType.AutoDual)]
[Guid("d36dd36e-c547-6136-bd40-cbf9ab77fa2f")]
public class ExceptionDivisionByZero : ExceptionIxsazo 
{
  internal ExceptionDivisionByZero() : base(Core.NodeKinds.ErrorCode.DivisionByZero)
  {
  }

  internal ExceptionDivisionByZero(string  message) : base(message)
  {
  }
}
/// <summary>
/// Exception that is thrown if the case enumerator enumerates over too large a 
/// configuration space.
/// </summary>
[ClassInterface (ClassInterfaceType.AutoDual)]
[Guid("983cc282-facb-3e0e-ecfe-8f84ecef575f")]
public class ExceptionEnumeration : ExceptionIxsazo 
{
  internal ExceptionEnumeration() : base(Core.NodeKinds.ErrorCode.Enumeration)
  {
  }

  internal ExceptionEnumeration(string  message) : base(message)
  {
  }
}
/// <summary>
/// A general error exception.
/// </summary>
[ClassInterface (ClassInterfaceType.AutoDual)]
[Guid("7614f3c0-6fc0-e61e-e855-4d0dc2748b17")]
public class ExceptionError : ExceptionIxsazo 
{
  internal ExceptionError() : base(Core.NodeKinds.ErrorCode.Error)
  {
  }

  internal ExceptionError(string  message) : base(message)
  {
  }
}
/// <summary>
/// Exception that is thrown if the software you are using has 
/// expired and requires an update.
/// </summary>
[ClassInterface (ClassInterfaceType.AutoDual)]
[Guid("9d0fd60c-2f02-9c2b-5403-87781442df6f")]
public class ExceptionExpiredLicense : ExceptionIxsazo 
{
  internal ExceptionExpiredLicense() : base(Core.NodeKinds.ErrorCode.ExpiredLicense)
  {
  }

  internal ExceptionExpiredLicense(string  message) : base(message)
  {
  }
}
/// <summary>
/// Exception that is thrown if the effect of the current evidence 
/// cannot be removed by fast retraction.
/// </summary>
[ClassInterface (ClassInterfaceType.AutoDual)]
[Guid("d795736f-ba85-bf93-f3f9-6791f5e8c682")]
public class ExceptionFastRetraction : ExceptionIxsazo 
{
  internal ExceptionFastRetraction() : base(Core.NodeKinds.ErrorCode.FastRetraction)
  {
  }

  internal ExceptionFastRetraction(string  message) : base(message)
  {
  }
}
/// <summary>
/// Exception that is thrown if the network has a functional dependence 
/// that is not allowed.
/// </summary>
[ClassInterface (ClassInterfaceType.AutoDual)]
[Guid("6492db47-d466-1818-c502-83d3fea6f6e6")]
public class ExceptionFunctionalDependency : ExceptionIxsazo 
{
  internal ExceptionFunctionalDependency() : base(Core.NodeKinds.ErrorCode.FunctionalDependency)
  {
  }

  internal ExceptionFunctionalDependency(string  message) : base(message)
  {
  }
}
/// <summary>
/// Exception that is thrown if multiple variables are (directly or indirectly) 
/// bound to the same random variable.
/// </summary>
[ClassInterface (ClassInterfaceType.AutoDual)]
[Guid("dceac210-5187-d77d-9e8a-96a641e74841")]
public class ExceptionIllegalBinding : ExceptionIxsazo 
{
  internal ExceptionIllegalBinding() : base(Core.NodeKinds.ErrorCode.IllegalBinding)
  {
  }

  internal ExceptionIllegalBinding(string  message) : base(message)
  {
  }
}
/// <summary>
/// Exception that is thrown if the arguments given to a function are 
/// of an inappropriate type.
/// </summary>
[ClassInterface (ClassInterfaceType.AutoDual)]
[Guid("158bea00-9ee1-6817-5353-15e7470d050b")]
public class ExceptionInappropriateArguments : ExceptionIxsazo 
{
  internal ExceptionInappropriateArguments() : base(Core.NodeKinds.ErrorCode.InappropriateArguments)
  {
  }

  internal ExceptionInappropriateArguments(string  message) : base(message)
  {
  }
}
/// <summary>
/// Exception that is thrown if an inconsistency or an underflow is detected 
/// in the knowledge base.
/// </summary>
[ClassInterface (ClassInterfaceType.AutoDual)]
[Guid("e0075557-e8ff-1ee5-10a4-3fccf2593424")]
public class ExceptionInconsistencyOrUnderflow : ExceptionIxsazo 
{
  internal ExceptionInconsistencyOrUnderflow() : base(Core.NodeKinds.ErrorCode.InconsistencyOrUnderflow)
  {
  }

  internal ExceptionInconsistencyOrUnderflow(string  message) : base(message)
  {
  }
}
/// <summary>
/// Exception that is thrown if an object has a state range that is 
/// too small.
/// </summary>
[ClassInterface (ClassInterfaceType.AutoDual)]
[Guid("447f285b-c575-1484-a5d1-f1abfc8bde9f")]
public class ExceptionInsufficientStateRange : ExceptionIxsazo 
{
  internal ExceptionInsufficientStateRange() : base(Core.NodeKinds.ErrorCode.InsufficientStateRange)
  {
  }

  internal ExceptionInsufficientStateRange(string  message) : base(message)
  {
  }
}
/// <summary>
/// Exception that is thrown if the given evidence is invalid.
/// </summary>
[ClassInterface (ClassInterfaceType.AutoDual)]
[Guid("a5cfda55-4fd5-a111-2be6-d4f65311d442")]
public class ExceptionInvalidEvidence : ExceptionIxsazo 
{
  internal ExceptionInvalidEvidence() : base(Core.NodeKinds.ErrorCode.InvalidEvidence)
  {
  }

  internal ExceptionInvalidEvidence(string  message) : base(message)
  {
  }
}
/// <summary>
/// Exception that is thrown if an invalid expression syntax is found.
/// </summary>
[ClassInterface (ClassInterfaceType.AutoDual)]
[Guid("c8b4348d-21dc-ee41-6deb-94ffe6a8ae9c")]
public class ExceptionInvalidExpression : ExceptionIxsazo 
{
  internal ExceptionInvalidExpression() : base(Core.NodeKinds.ErrorCode.InvalidExpression)
  {
  }

  internal ExceptionInvalidExpression(string  message) : base(message)
  {
  }
}
/// <summary>
/// Exception that is thrown if no license for the user can be found or if the license 
/// is invalid.
/// </summary>
[ClassInterface (ClassInterfaceType.AutoDual)]
[Guid("ace50a88-af79-76c7-4267-e29e6a0b5b53")]
public class ExceptionInvalidLicense : ExceptionIxsazo 
{
  internal ExceptionInvalidLicense() : base(Core.NodeKinds.ErrorCode.InvalidLicense)
  {
  }

  internal ExceptionInvalidLicense(string  message) : base(message)
  {
  }
}
/// <summary>
/// Exception that is thrown if an invalid name is used as parameter for a function.
/// </summary>
[ClassInterface (ClassInterfaceType.AutoDual)]
[Guid("f7b22401-b23d-13d8-e638-30a49c22d906")]
public class ExceptionInvalidName : ExceptionIxsazo 
{
  internal ExceptionInvalidName() : base(Core.NodeKinds.ErrorCode.InvalidName)
  {
  }

  internal ExceptionInvalidName(string  message) : base(message)
  {
  }
}
/// <summary>
/// Exception that is thrown if a supplied probability potential 
/// does not represent a probability distribution.
/// </summary>
[ClassInterface (ClassInterfaceType.AutoDual)]
[Guid("7e8f8702-cd12-9b0e-be90-e13849623179")]
public class ExceptionInvalidProbabilityPotential : ExceptionIxsazo 
{
  internal ExceptionInvalidProbabilityPotential() : base(Core.NodeKinds.ErrorCode.InvalidProbabilityPotential)
  {
  }

  internal ExceptionInvalidProbabilityPotential(string  message) : base(message)
  {
  }
}
/// <summary>
/// Exception that is thrown if the state values of a node are invalid.
/// </summary>
[ClassInterface (ClassInterfaceType.AutoDual)]
[Guid("18baeb09-3711-171a-8ed2-c164e09f7cc9")]
public class ExceptionInvalidStateValues : ExceptionIxsazo 
{
  internal ExceptionInvalidStateValues() : base(Core.NodeKinds.ErrorCode.InvalidStateValues)
  {
  }

  internal ExceptionInvalidStateValues(string  message) : base(message)
  {
  }
}
/// <summary>
/// Exception that is thrown if an input/output operation fails.
/// </summary>
[ClassInterface (ClassInterfaceType.AutoDual)]
[Guid("6a2e7129-37c0-5f32-af5c-3879c1b9550f")]
public class ExceptionIO : ExceptionIxsazo 
{
  internal ExceptionIO() : base(Core.NodeKinds.ErrorCode.IO)
  {
  }

  internal ExceptionIO(string  message) : base(message)
  {
  }
}
/// <summary>
/// Exception that is thrown if the locale settings are not appropriate.
/// </summary>
[ClassInterface (ClassInterfaceType.AutoDual)]
[Guid("2b4ae8ad-1348-1b50-b647-689897c3802a")]
public class ExceptionLocale : ExceptionIxsazo 
{
  internal ExceptionLocale() : base(Core.NodeKinds.ErrorCode.Locale)
  {
  }

  internal ExceptionLocale(string  message) : base(message)
  {
  }
}
/// <summary>
/// Exception that is thrown if a network has a too low density.
/// </summary>
[ClassInterface (ClassInterfaceType.AutoDual)]
[Guid("eba17505-caed-57a6-cc33-7e13ad522f25")]
public class ExceptionLowDensity : ExceptionIxsazo 
{
  internal ExceptionLowDensity() : base(Core.NodeKinds.ErrorCode.LowDensity)
  {
  }

  internal ExceptionLowDensity(string  message) : base(message)
  {
  }
}
/// <summary>
/// Exception that is thrown if a memory allocation fails.
/// </summary>
[ClassInterface (ClassInterfaceType.AutoDual)]
[Guid("cc42aa9c-aa84-6fca-e5a9-00f3f982fd55")]
public class ExceptionMemory : ExceptionIxsazo 
{
  internal ExceptionMemory() : base(Core.NodeKinds.ErrorCode.Memory)
  {
  }

  internal ExceptionMemory(string  message) : base(message)
  {
  }
}
/// <summary>
/// Exception that is thrown if no equilibrium could be found.
/// </summary>
[ClassInterface (ClassInterfaceType.AutoDual)]
[Guid("ada36cc0-4717-aac2-1ce9-8a7b32d3120b")]
public class ExceptionNoEquilibrium : ExceptionIxsazo 
{
  internal ExceptionNoEquilibrium() : base(Core.NodeKinds.ErrorCode.NoEquilibrium)
  {
  }

  internal ExceptionNoEquilibrium(string  message) : base(message)
  {
  }
}
/// <summary>
/// Exception that is thrown if one or more conditional probability 
/// tables are not normalized, i.e. does not sum to 1.
/// </summary>
[ClassInterface (ClassInterfaceType.AutoDual)]
[Guid("a30a776f-18aa-f940-b533-629bb5026cc0")]
public class ExceptionNormalization : ExceptionIxsazo 
{
  internal ExceptionNormalization() : base(Core.NodeKinds.ErrorCode.Normalization)
  {
  }

  internal ExceptionNormalization(string  message) : base(message)
  {
  }
}
/// <summary>
/// Exception that is thrown if a function is called 
/// for a network that has not (yet) been compiled.
/// </summary>
[ClassInterface (ClassInterfaceType.AutoDual)]
[Guid("72640484-d2ff-94b6-459d-a2ec9d5cc104")]
public class ExceptionNotCompiled : ExceptionIxsazo 
{
  internal ExceptionNotCompiled() : base(Core.NodeKinds.ErrorCode.NotCompiled)
  {
  }

  internal ExceptionNotCompiled(string  message) : base(message)
  {
  }
}
/// <summary>
/// Exception that is thrown if a formula evaluation does not yield a value.
/// </summary>
[ClassInterface (ClassInterfaceType.AutoDual)]
[Guid("6e883837-5f73-22a6-f1dd-ffa7505e5b72")]
public class ExceptionNoValue : ExceptionIxsazo 
{
  internal ExceptionNoValue() : base(Core.NodeKinds.ErrorCode.NoValue)
  {
  }

  internal ExceptionNoValue(string  message) : base(message)
  {
  }
}
/// <summary>
/// Exception that is thrown if an object is not an alive (see Object#Alive) 
/// %Ixsazo object. 
/// </summary>
[ClassInterface (ClassInterfaceType.AutoDual)]
[Guid("dbdfbf6f-2fe3-1a4a-5091-212825105708")]
public class ExceptionObjectNotAlive : ExceptionIxsazo 
{
  /// <summary>
  /// The message comes from the managed table. The native error mapping never throws this type, so
  /// only managed checks raise it.
  /// </summary>
  internal ExceptionObjectNotAlive() : base(ErrorMessages.ObjectNotAlive)
  {
  }

  internal ExceptionObjectNotAlive(string  message) : base(message)
  {
  }
}
/// <summary>
/// Exception that is thrown if values computed somewhere in the 
/// %Ixsazo propagation is too large.
/// </summary>
[ClassInterface (ClassInterfaceType.AutoDual)]
[Guid("c67e80a1-8c20-d541-36c2-d057b7cabee1")]
public class ExceptionOverflow : ExceptionIxsazo 
{
  internal ExceptionOverflow() : base(Core.NodeKinds.ErrorCode.Overflow)
  {
  }

  internal ExceptionOverflow(string  message) : base(message)
  {
  }
}
/// <summary>
/// Exception that is thrown if a parse error is encountered when parsing 
/// an expression.
/// </summary>
[ClassInterface (ClassInterfaceType.AutoDual)]
[Guid("7ed0b632-4368-2695-7a6f-9a954b50be65")]
public class ExceptionParse : ExceptionIxsazo 
{
  internal ExceptionParse() : base(Core.NodeKinds.ErrorCode.Parse)
  {
  }

  internal ExceptionParse(string  message) : base(message)
  {
  }
}
/// <summary>
/// Exception that is thrown if a rounding problem makes it impossible 
/// to complete an operation.
/// </summary>
[ClassInterface (ClassInterfaceType.AutoDual)]
[Guid("579c06e8-152a-0f10-db19-ec732e6c8910")]
public class ExceptionRounding : ExceptionIxsazo 
{
  internal ExceptionRounding() : base(Core.NodeKinds.ErrorCode.Rounding)
  {
  }

  internal ExceptionRounding(string  message) : base(message)
  {
  }
}
/// <summary>
/// Exception that is thrown if a too large value is given to some set size functions.
/// </summary>
[ClassInterface (ClassInterfaceType.AutoDual)]
[Guid("d2504453-5491-78e2-c120-be83ce5f578d")]
public class ExceptionSizeTooLarge : ExceptionIxsazo 
{
  internal ExceptionSizeTooLarge() : base(Core.NodeKinds.ErrorCode.SizeTooLarge)
  {
  }

  internal ExceptionSizeTooLarge(string  message) : base(message)
  {
  }
}
/// <summary>
/// Exception that is thrown if a syntax error is found.
/// </summary>
[ClassInterface (ClassInterfaceType.AutoDual)]
[Guid("85ca3028-ef1e-3bf1-a29e-09aebfbe416a")]
public class ExceptionSyntax : ExceptionIxsazo 
{
  internal ExceptionSyntax() : base(Core.NodeKinds.ErrorCode.Syntax)
  {
  }

  internal ExceptionSyntax(string  message) : base(message)
  {
  }
}
/// <summary>
/// Exception that is thrown if a table becomes too large.
/// </summary>
[ClassInterface (ClassInterfaceType.AutoDual)]
[Guid("3c3dfe54-35cc-c68d-c24d-c57e97776826")]
public class ExceptionTableTooLarge : ExceptionIxsazo 
{
  internal ExceptionTableTooLarge() : base(Core.NodeKinds.ErrorCode.TableTooLarge)
  {
  }

  internal ExceptionTableTooLarge(string  message) : base(message)
  {
  }
}
/// <summary>
/// Exception that is thrown if networks are compiled twice without being uncompiled in between.
/// </summary>
[ClassInterface (ClassInterfaceType.AutoDual)]
[Guid("d2bb7f2d-4c20-33dd-9471-8281833a416b")]
public class ExceptionTwice : ExceptionIxsazo 
{
  internal ExceptionTwice() : base(Core.NodeKinds.ErrorCode.Twice)
  {
  }

  internal ExceptionTwice(string  message) : base(message)
  {
  }
}
}
