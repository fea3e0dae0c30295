/*
 * Turns failures reported by the native library into .NET exceptions: one subclass of
 * ExceptionIxsazo for each named error code, each exposed to COM with a fixed class GUID and an
 * automatically generated dual interface. The check helpers in ExceptionIxsazo take a native
 * return value, such as a pointer, count, flag or string. When that value signals failure, they
 * read the current code with NativeApi.Errors.GetErrorCode and a switch maps it to the matching
 * subclass. Every exception constructor stores itself in the static
 * HAPI.ExceptionState.LastException, and most helpers reset that field to null when they return
 * without throwing. For the helpers that consult the native code, a failure signal alone does not
 * throw: if the native side reports NoError, they return normally.
 */
using System;
using System.Runtime.InteropServices;

namespace HAPI
{
	/// <summary>
	/// Unlike the subclasses that bind a native code, this one's parameterless constructor takes
	/// fixed text from ExceptionShared, so no native name or description lookup happens.
	/// ThrowArgumentNotAlive(true) throws it.
	/// </summary>
	[Guid("fa8a6a86-3449-cb36-07f7-0c7f3dfdd470"),ClassInterface(ClassInterfaceType.AutoDual)]
	public class ExceptionArgumentNotAlive : ExceptionIxsazo {
		internal ExceptionArgumentNotAlive()
			: base(HAPI.ExceptionShared.ExceptionArgumentNotAliveError) {
		}
		/// <summary>
		/// Uses the given text as is and still records LastException through the base constructor.
		/// </summary>
		internal ExceptionArgumentNotAlive(string message)
			: base(message) {
		}
	}
	/// <summary>
	/// This is the pattern the code-bound subclasses share. The parameterless constructor hands one
	/// ErrorCode to the base, which builds the message as the native name, then ": ", then the
	/// native description. Both constructors are internal, so callers outside the assembly can
	/// catch these types but not create them.
	/// </summary>
	[Guid("b314f0a5-9b9f-a490-8110-add0e0933f1d"),ClassInterface(ClassInterfaceType.AutoDual)]
	public class ExceptionBadKBFormat : ExceptionIxsazo {
		/// <summary>
		/// The switch in ThrowException creates this for ErrorCode.BadKBFormat.
		/// </summary>
		internal ExceptionBadKBFormat()
			: base(NativeTypes.Enums.ErrorCode.BadKBFormat) {
		}
		/// <summary>
		/// The message overload skips the native lookup entirely, so the text shows no error name
		/// unless the caller includes it.
		/// </summary>
		internal ExceptionBadKBFormat(string message)
			: base(message) {
		}
	}
	[Guid("d8df8c17-2df5-f803-a3c7-20d6b3046d41"),ClassInterface(ClassInterfaceType.AutoDual)]
	public class ExceptionBadKBPassword : ExceptionIxsazo {
		internal ExceptionBadKBPassword()
			: base(NativeTypes.Enums.ErrorCode.BadKBPassword) {
		}
		internal ExceptionBadKBPassword(string message)
			: base(message) {
		}
	}
	[Guid("9c335edb-c63b-e530-2376-3184729639e1"),ClassInterface(ClassInterfaceType.AutoDual)]
	public class ExceptionBadKBVersion : ExceptionIxsazo {
		internal ExceptionBadKBVersion()
			: base(NativeTypes.Enums.ErrorCode.BadKBVersion) {
		}
		internal ExceptionBadKBVersion(string message)
			: base(message) {
		}
	}
	/// <summary>
	/// The switch reaches this for ErrorCode.CaseStateTooLarge, in the same way as the other
	/// code-bound subclasses.
	/// </summary>
	[Guid("da62d92f-eb17-26ba-9386-8ec508ac4a23"),ClassInterface(ClassInterfaceType.AutoDual)]
	public class ExceptionCaseStateTooLarge : ExceptionIxsazo {
		internal ExceptionCaseStateTooLarge()
			: base(NativeTypes.Enums.ErrorCode.CaseStateTooLarge) {
		}
		internal ExceptionCaseStateTooLarge(string message)
			: base(message) {
		}
	}
	[Guid("61c1198e-980c-6bcd-f1ed-6ceee233cfb1"),ClassInterface(ClassInterfaceType.AutoDual)]
	public class ExceptionCGEvidenceIncorporated : ExceptionIxsazo {
		internal ExceptionCGEvidenceIncorporated()
			: base(NativeTypes.Enums.ErrorCode.CGEvidenceIncorporated) {
		}
		internal ExceptionCGEvidenceIncorporated(string message)
			: base(message) {
		}
	}
	[Guid("0ae2b57a-abec-3444-ab2b-ffe9b2a76aed"),ClassInterface(ClassInterfaceType.AutoDual)]
	public class ExceptionCGLIMIDsNotSupported : ExceptionIxsazo {
		internal ExceptionCGLIMIDsNotSupported()
			: base(NativeTypes.Enums.ErrorCode.CGLIMIDsNotSupported) {
		}
		internal ExceptionCGLIMIDsNotSupported(string message)
			: base(message) {
		}
	}
	[Guid("829dac7b-c332-1042-5657-b0569a77af95"),ClassInterface(ClassInterfaceType.AutoDual)]
	public class ExceptionChainGraph : ExceptionIxsazo {
		internal ExceptionChainGraph()
			: base(NativeTypes.Enums.ErrorCode.ChainGraph) {
		}
		internal ExceptionChainGraph(string message)
			: base(message) {
		}
	}
	[Guid("631abbd2-f155-5d6b-db33-62f41ab58cf4"),ClassInterface(ClassInterfaceType.AutoDual)]
	public class ExceptionCompressed : ExceptionIxsazo {
		internal ExceptionCompressed()
			: base(NativeTypes.Enums.ErrorCode.Compressed) {
		}
		internal ExceptionCompressed(string message)
			: base(message) {
		}
	}
	[Guid("ea20a105-ac4d-8b42-4be3-ce05a4bdff48"),ClassInterface(ClassInterfaceType.AutoDual)]
	public class ExceptionComputationFailed : ExceptionIxsazo {
		internal ExceptionComputationFailed()
			: base(NativeTypes.Enums.ErrorCode.ComputationFailed) {
		}
		internal ExceptionComputationFailed(string message)
			: base(message) {
		}
	}
	[Guid("dae02b54-c567-7a61-c153-d2815ec87615"),ClassInterface(ClassInterfaceType.AutoDual)]
	public class ExceptionCyclicFunctionalDependency : ExceptionIxsazo {
		internal ExceptionCyclicFunctionalDependency()
			: base(NativeTypes.Enums.ErrorCode.CyclicFunctionalDependency) {
		}
		internal ExceptionCyclicFunctionalDependency(string message)
			: base(message) {
		}
	}
	[Guid("3395c7b1-7a75-3be4-99ab-49403bcd0a25"),ClassInterface(ClassInterfaceType.AutoDual)]
	public class ExceptionCyclicInstanceHierarchy : ExceptionIxsazo {
		internal ExceptionCyclicInstanceHierarchy()
			: base(NativeTypes.Enums.ErrorCode.CyclicInstanceHierarchy) {
		}
		internal ExceptionCyclicInstanceHierarchy(string message)
			: base(message) {
		}
	}
	[Guid("93818cc1-17b0-b3d3-4a32-0d5574f1b0e8"),ClassInterface(ClassInterfaceType.AutoDual)]
	public class ExceptionCyclicNetwork : ExceptionIxsazo {
		internal ExceptionCyclicNetwork()
			: base(NativeTypes.Enums.ErrorCode.CyclicNetwork) {
		}
		internal ExceptionCyclicNetwork(string message)
			: base(message) {
		}
	}
	/// <summary>
	/// Bound to ErrorCode.Demo, and thrown only through the switch in ThrowException when the
	/// native side reports that code.
	/// </summary>
	[Guid("181cb834-1733-9641-7640-bff2cabc09da"),ClassInterface(ClassInterfaceType.AutoDual)]
	public class ExceptionDemo : ExceptionIxsazo {
		internal ExceptionDemo()
			: base(NativeTypes.Enums.ErrorCode.Demo) {
		}
		internal ExceptionDemo(string message)
			: base(message) {
		}
	}
	[Guid("ce1f38b0-5fb8-5ad6-210a-b0ae44143910"),ClassInterface(ClassInterfaceType.AutoDual)]
	public class ExceptionDivisionByZero : ExceptionIxsazo {
		internal ExceptionDivisionByZero()
			: base(NativeTypes.Enums.ErrorCode.DivisionByZero) {
		}
		internal ExceptionDivisionByZero(string message)
			: base(message) {
		}
	}
	[Guid("b0a352aa-6b91-350f-ba72-8717d1650679"),ClassInterface(ClassInterfaceType.AutoDual)]
	public class ExceptionEnumeration : ExceptionIxsazo {
		internal ExceptionEnumeration()
			: base(NativeTypes.Enums.ErrorCode.Enumeration) {
		}
		internal ExceptionEnumeration(string message)
			: base(message) {
		}
	}
	/// <summary>
	/// Bound to the native ErrorCode.Error. It is a separate type from the ExceptionIxsazo base,
	/// which is thrown for codes that have no subclass.
	/// </summary>
	[Guid("2afac731-051d-a4da-cb78-63cb251c5cb5"),ClassInterface(ClassInterfaceType.AutoDual)]
	public class ExceptionError : ExceptionIxsazo {
		internal ExceptionError()
			: base(NativeTypes.Enums.ErrorCode.Error) {
		}
		internal ExceptionError(string message)
			: base(message) {
		}
	}
	[Guid("f3baf7c6-0ac7-b64b-d269-7223f0c0b960"),ClassInterface(ClassInterfaceType.AutoDual)]
	public class ExceptionExpiredLicense : ExceptionIxsazo {
		internal ExceptionExpiredLicense()
			: base(NativeTypes.Enums.ErrorCode.ExpiredLicense) {
		}
		internal ExceptionExpiredLicense(string message)
			: base(message) {
		}
	}
	[Guid("122217bd-4b14-4b9d-1bb3-f414dd9e77c7"),ClassInterface(ClassInterfaceType.AutoDual)]
	public class ExceptionFastRetraction : ExceptionIxsazo {
		internal ExceptionFastRetraction()
			: base(NativeTypes.Enums.ErrorCode.FastRetraction) {
		}
		internal ExceptionFastRetraction(string message)
			: base(message) {
		}
	}
	[Guid("1f250c84-9baf-37a5-268b-d7d621dd6ed2"),ClassInterface(ClassInterfaceType.AutoDual)]
	public class ExceptionFunctionalDependency : ExceptionIxsazo {
		internal ExceptionFunctionalDependency()
			: base(NativeTypes.Enums.ErrorCode.FunctionalDependency) {
		}
		internal ExceptionFunctionalDependency(string message)
			: base(message) {
		}
	}
	[Guid("6a43cc77-7713-08ee-355b-b487094148c5"),ClassInterface(ClassInterfaceType.AutoDual)]
	public class ExceptionIllegalBinding : ExceptionIxsazo {
		internal ExceptionIllegalBinding()
			: base(NativeTypes.Enums.ErrorCode.IllegalBinding) {
		}
		internal ExceptionIllegalBinding(string message)
			: base(message) {
		}
	}
	[Guid("17cc7f59-1665-f1cc-9c27-41ee1821ae28"),ClassInterface(ClassInterfaceType.AutoDual)]
	public class ExceptionInappropriateArguments : ExceptionIxsazo {
		internal ExceptionInappropriateArguments()
			: base(NativeTypes.Enums.ErrorCode.InappropriateArguments) {
		}
		internal ExceptionInappropriateArguments(string message)
			: base(message) {
		}
	}
	[Guid("164fc9ea-c15d-ab12-6399-1fe4ba0378e8"),ClassInterface(ClassInterfaceType.AutoDual)]
	public class ExceptionInconsistencyOrUnderflow : ExceptionIxsazo {
		internal ExceptionInconsistencyOrUnderflow()
			: base(NativeTypes.Enums.ErrorCode.InconsistencyOrUnderflow) {
		}
		internal ExceptionInconsistencyOrUnderflow(string message)
			: base(message) {
		}
	}
	[Guid("d649e260-2365-9730-0807-5f32f03a67e7"),ClassInterface(ClassInterfaceType.AutoDual)]
	public class ExceptionInsufficientStateRange : ExceptionIxsazo {
		internal ExceptionInsufficientStateRange()
			: base(NativeTypes.Enums.ErrorCode.InsufficientStateRange) {
		}
		internal ExceptionInsufficientStateRange(string message)
			: base(message) {
		}
	}
	[Guid("b9ed74bb-a374-4662-4613-f14a34d1a951"),ClassInterface(ClassInterfaceType.AutoDual)]
	public class ExceptionInvalidEvidence : ExceptionIxsazo {
		internal ExceptionInvalidEvidence()
			: base(NativeTypes.Enums.ErrorCode.InvalidEvidence) {
		}
		internal ExceptionInvalidEvidence(string message)
			: base(message) {
		}
	}
	[Guid("02dc1530-8025-fb44-ab0c-220c3660ef56"),ClassInterface(ClassInterfaceType.AutoDual)]
	public class ExceptionInvalidExpression : ExceptionIxsazo {
		internal ExceptionInvalidExpression()
			: base(NativeTypes.Enums.ErrorCode.InvalidExpression) {
		}
		internal ExceptionInvalidExpression(string message)
			: base(message) {
		}
	}
	[Guid("84d908b6-d199-ad65-9db3-7edb5308bdcd"),ClassInterface(ClassInterfaceType.AutoDual)]
	public class ExceptionInvalidLicense : ExceptionIxsazo {
		internal ExceptionInvalidLicense()
			: base(NativeTypes.Enums.ErrorCode.InvalidLicense) {
		}
		internal ExceptionInvalidLicense(string message)
			: base(message) {
		}
	}
	[Guid("97f174a7-886c-e2e8-2ac0-5e5da47ea4f7"),ClassInterface(ClassInterfaceType.AutoDual)]
	public class ExceptionInvalidName : ExceptionIxsazo {
		internal ExceptionInvalidName()
			: base(NativeTypes.Enums.ErrorCode.InvalidName) {
		}
		internal ExceptionInvalidName(string message)
			: base(message) {
		}
	}
	[Guid("d1de7d92-a7bd-40fa-7548-7b57b42ac369"),ClassInterface(ClassInterfaceType.AutoDual)]
	public class ExceptionInvalidProbabilityPotential : ExceptionIxsazo {
		internal ExceptionInvalidProbabilityPotential()
			: base(NativeTypes.Enums.ErrorCode.InvalidProbabilityPotential) {
		}
		internal ExceptionInvalidProbabilityPotential(string message)
			: base(message) {
		}
	}
	[Guid("cf8499fe-8ff3-575c-34ba-92b740abbb6a"),ClassInterface(ClassInterfaceType.AutoDual)]
	public class ExceptionInvalidStateValues : ExceptionIxsazo {
		internal ExceptionInvalidStateValues()
			: base(NativeTypes.Enums.ErrorCode.InvalidStateValues) {
		}
		internal ExceptionInvalidStateValues(string message)
			: base(message) {
		}
	}
	/// <summary>
	/// ErrorCode.IO maps here. A negative count passed to ThrowIfUnderZero with IO pending ends in
	/// this type.
	/// </summary>
	[Guid("8a4dae80-ba37-bb1c-e018-5e44081bfccc"),ClassInterface(ClassInterfaceType.AutoDual)]
	public class ExceptionIO : ExceptionIxsazo {
		internal ExceptionIO()
			: base(NativeTypes.Enums.ErrorCode.IO) {
		}
		internal ExceptionIO(string message)
			: base(message) {
		}
	}
	[Guid("7da78e99-d5e4-e73b-dc5c-42d462322174"),ClassInterface(ClassInterfaceType.AutoDual)]
	public class ExceptionLocale : ExceptionIxsazo {
		internal ExceptionLocale()
			: base(NativeTypes.Enums.ErrorCode.Locale) {
		}
		internal ExceptionLocale(string message)
			: base(message) {
		}
	}
	[Guid("9226aff7-6a31-937d-b55d-8f9ed0535ae4"),ClassInterface(ClassInterfaceType.AutoDual)]
	public class ExceptionLowDensity : ExceptionIxsazo {
		internal ExceptionLowDensity()
			: base(NativeTypes.Enums.ErrorCode.LowDensity) {
		}
		internal ExceptionLowDensity(string message)
			: base(message) {
		}
	}
	[Guid("9a96c02d-9bc8-44c3-1cc5-c8686c43ba8e"),ClassInterface(ClassInterfaceType.AutoDual)]
	public class ExceptionMemory : ExceptionIxsazo {
		internal ExceptionMemory()
			: base(NativeTypes.Enums.ErrorCode.Memory) {
		}
		internal ExceptionMemory(string message)
			: base(message) {
		}
	}

	[Guid("2e1ac0a4-8db2-b641-7023-8b9827777e64"),ClassInterface(ClassInterfaceType.AutoDual)]
	public class ExceptionNoEquilibrium : ExceptionIxsazo {
		internal ExceptionNoEquilibrium()
			: base(NativeTypes.Enums.ErrorCode.NoEquilibrium) {
		}
		internal ExceptionNoEquilibrium(string message)
			: base(message) {
		}
	}
	[Guid("cc6fd5f2-4ae9-676b-af58-a1527b8b97f7"),ClassInterface(ClassInterfaceType.AutoDual)]
	public class ExceptionNormalization : ExceptionIxsazo {
		internal ExceptionNormalization()
			: base(NativeTypes.Enums.ErrorCode.Normalization) {
		}
		internal ExceptionNormalization(string message)
			: base(message) {
		}
	}
	[Guid("81e25418-697a-e6b6-5067-e200eff2a5bc"),ClassInterface(ClassInterfaceType.AutoDual)]
	public class ExceptionNotCompiled : ExceptionIxsazo {
		internal ExceptionNotCompiled()
			: base(NativeTypes.Enums.ErrorCode.NotCompiled) {
		}
		internal ExceptionNotCompiled(string message)
			: base(message) {
		}
	}
	[Guid("05a2283a-95f8-1a57-bc16-a100850d5fa4"),ClassInterface(ClassInterfaceType.AutoDual)]
	public class ExceptionNoValue : ExceptionIxsazo {
		internal ExceptionNoValue()
			: base(NativeTypes.Enums.ErrorCode.NoValue) {
		}
		internal ExceptionNoValue(string message)
			: base(message) {
		}
	}
	/// <summary>
	/// Like ExceptionArgumentNotAlive, its parameterless text comes from ExceptionShared rather
	/// than from the native error lookup.
	/// </summary>
	[Guid("e66a932c-7cd7-bade-3c6c-171318abbe06"),ClassInterface(ClassInterfaceType.AutoDual)]
	public class ExceptionObjectNotAlive : ExceptionIxsazo {
		internal ExceptionObjectNotAlive() 
			: base(HAPI.ExceptionShared.ExceptionObjectNotAliveError) {
		}
		internal ExceptionObjectNotAlive(string message) 
			: base(message) {
		}
	}
	[Guid("e6ee4eb1-a40b-ca0c-db16-1c8faffe91ad"),ClassInterface(ClassInterfaceType.AutoDual)]
	public class ExceptionOverflow : ExceptionIxsazo {
		internal ExceptionOverflow()
			: base(NativeTypes.Enums.ErrorCode.Overflow) {
		}
		internal ExceptionOverflow(string message)
			: base(message) {
		}
	}
	[Guid("f940fbfa-b691-fad3-c727-682bdbd68e40"),ClassInterface(ClassInterfaceType.AutoDual)]
	public class ExceptionParse : ExceptionIxsazo {
		internal ExceptionParse()
			: base(NativeTypes.Enums.ErrorCode.Parse) {
		}
		internal ExceptionParse(string message)
			: base(message) {
		}
	}
	[Guid("a3cd09a9-e905-f0e2-280d-1606be7f8cee"),ClassInterface(ClassInterfaceType.AutoDual)]
	public class ExceptionRounding : ExceptionIxsazo {
		internal ExceptionRounding()
			: base(NativeTypes.Enums.ErrorCode.Rounding) {
		}
		internal ExceptionRounding(string message)
			: base(message) {
		}
	}
	[Guid("bd8c0c3e-ad06-604b-fa8a-7d6f289387a3"),ClassInterface(ClassInterfaceType.AutoDual)]
	public class ExceptionSizeTooLarge : ExceptionIxsazo {
		internal ExceptionSizeTooLarge()
			: base(NativeTypes.Enums.ErrorCode.SizeTooLarge) {
		}
		internal ExceptionSizeTooLarge(string message)
			: base(message) {
		}
	}
	[Guid("561e24c4-d051-b578-2ff9-8765ca078823"),ClassInterface(ClassInterfaceType.AutoDual)]
	public class ExceptionSyntax : ExceptionIxsazo {
		internal ExceptionSyntax()
			: base(NativeTypes.Enums.ErrorCode.Syntax) {
		}
		internal ExceptionSyntax(string message)
			: base(message) {
		}
	}
	[Guid("6229c1fe-279b-be1d-e8ba-7c94e10455eb"),ClassInterface(ClassInterfaceType.AutoDual)]
	public class ExceptionTableTooLarge : ExceptionIxsazo {
		internal ExceptionTableTooLarge()
			: base(NativeTypes.Enums.ErrorCode.TableTooLarge) {
		}
		internal ExceptionTableTooLarge(string message)
			: base(message) {
		}
	}
	[Guid("d0132848-0e95-5f75-71b6-9efd1f8f988b"),ClassInterface(ClassInterfaceType.AutoDual)]
	public class ExceptionTwice : ExceptionIxsazo {
		internal ExceptionTwice()
			: base(NativeTypes.Enums.ErrorCode.Twice) {
		}
		internal ExceptionTwice(string message)
			: base(message) {
		}
	}
	/// <summary>
	/// This root of the family derives directly from System.Exception and also holds the static
	/// check helpers. Catching it catches every subclass in this file, plus the base instances
	/// thrown for NoKBPassword and for codes that have no case.
	/// </summary>
	[Guid("076b600a-cd7c-837f-33ac-9f21240d94ae"),ClassInterface(ClassInterfaceType.AutoDual)]
	public class ExceptionIxsazo : Exception {
		//====================================================================================
		internal ExceptionIxsazo(NativeTypes.Enums.ErrorCode error) :
		//====================================================================================
		base(CheckString(NativeApi.Errors.GetErrorName(error)) + ": " + CheckString(NativeApi.Errors.GetErrorDescription(error))) {
			// The message is built before this body runs. A null name or description makes
			// CheckString call ThrowException(), which reads the native code and can throw from
			// inside this constructor. LastException is set only if the base constructor
			// completes.
			HAPI.ExceptionState.LastException = this;
		}
		//==============================
		internal ExceptionIxsazo(string message) :
		//==============================
		base(message)
		{
			// This overload is used where the caller supplies its own text, such as the shared
			// null-argument message. It records itself in the same way.
			HAPI.ExceptionState.LastException = this;
		}
		//========================
		internal ExceptionIxsazo()
		//========================
		{
			// With no message, System.Exception supplies its default text. The instance still
			// becomes LastException.
			HAPI.ExceptionState.LastException = this;
		}

		//=====================
		internal static void ThrowException(NativeTypes.Enums.Status error)
		//=====================
		{
			// The Status value is cast straight to ErrorCode, so the mapping depends on the two
			// enums sharing numeric values. A Status number with no named ErrorCode falls through
			// to the default branch.
			ThrowException((NativeTypes.Enums.ErrorCode)error);
		}

		//======================
		private static void ThrowException(NativeTypes.Enums.ErrorCode error)
		//======================
		{
			// Every value except NoError ends in a throw, so a normal return always means no
			// error. The cases cannot fall through into each other, so their order has no effect.
			switch (error) {
				// NoError returns without touching LastException, unlike the parameterless
				// ThrowException, which clears it.
				case NativeTypes.Enums.ErrorCode.NoError:
					break;
				// Native usage errors share ExceptionUsage with ThrowArgumentIsNull, so a catch of
				// that type sees both kinds.
				case NativeTypes.Enums.ErrorCode.Usage:
					throw new ExceptionUsage();
				case NativeTypes.Enums.ErrorCode.IO:
					throw new ExceptionIO();
				case NativeTypes.Enums.ErrorCode.Memory:
					throw new ExceptionMemory();
				case NativeTypes.Enums.ErrorCode.CGLIMIDsNotSupported:
					throw new ExceptionCGLIMIDsNotSupported();
				case NativeTypes.Enums.ErrorCode.Twice:
					throw new ExceptionTwice();
				case NativeTypes.Enums.ErrorCode.InvalidName:
					throw new ExceptionInvalidName();
				case NativeTypes.Enums.ErrorCode.CyclicNetwork:
					throw new ExceptionCyclicNetwork();
				case NativeTypes.Enums.ErrorCode.CyclicFunctionalDependency:
					throw new ExceptionCyclicFunctionalDependency();
				case NativeTypes.Enums.ErrorCode.FunctionalDependency:
					throw new ExceptionFunctionalDependency();
				case NativeTypes.Enums.ErrorCode.SizeTooLarge:
					throw new ExceptionSizeTooLarge();
				case NativeTypes.Enums.ErrorCode.FastRetraction:
					throw new ExceptionFastRetraction();
				case NativeTypes.Enums.ErrorCode.Rounding:
					throw new ExceptionRounding();
				case NativeTypes.Enums.ErrorCode.BadKBPassword:
					throw new ExceptionBadKBPassword();
				case NativeTypes.Enums.ErrorCode.BadKBVersion:
					throw new ExceptionBadKBVersion();
				// This code has no dedicated subclass, so it is thrown as the base type, carrying
				// the native name and description.
				case NativeTypes.Enums.ErrorCode.NoKBPassword:
					throw new ExceptionIxsazo(error);
				case NativeTypes.Enums.ErrorCode.BadKBFormat:
					throw new ExceptionBadKBFormat();
				case NativeTypes.Enums.ErrorCode.NotCompiled:
					throw new ExceptionNotCompiled();
				case NativeTypes.Enums.ErrorCode.InvalidProbabilityPotential:
					throw new ExceptionInvalidProbabilityPotential();
				case NativeTypes.Enums.ErrorCode.ChainGraph:
					throw new ExceptionChainGraph();
				case NativeTypes.Enums.ErrorCode.Enumeration:
					throw new ExceptionEnumeration();
				case NativeTypes.Enums.ErrorCode.NoEquilibrium:
					throw new ExceptionNoEquilibrium();
				case NativeTypes.Enums.ErrorCode.LowDensity:
					throw new ExceptionLowDensity();
				// ZeroVariance maps to ExceptionZeroVariance.
				case NativeTypes.Enums.ErrorCode.ZeroVariance:
					throw new ExceptionZeroVariance();
				case NativeTypes.Enums.ErrorCode.InconsistencyOrUnderflow:
					throw new ExceptionInconsistencyOrUnderflow();
				case NativeTypes.Enums.ErrorCode.Overflow:
					throw new ExceptionOverflow();
				case NativeTypes.Enums.ErrorCode.CGEvidenceIncorporated:
					throw new ExceptionCGEvidenceIncorporated();
				case NativeTypes.Enums.ErrorCode.Normalization:
					throw new ExceptionNormalization();
				case NativeTypes.Enums.ErrorCode.Compressed:
					throw new ExceptionCompressed();
				case NativeTypes.Enums.ErrorCode.TableTooLarge:
					throw new ExceptionTableTooLarge();
				case NativeTypes.Enums.ErrorCode.InvalidEvidence:
					throw new ExceptionInvalidEvidence();
				case NativeTypes.Enums.ErrorCode.CaseStateTooLarge:
					throw new ExceptionCaseStateTooLarge();
				case NativeTypes.Enums.ErrorCode.NoValue:
					throw new ExceptionNoValue();
				case NativeTypes.Enums.ErrorCode.Parse:
					throw new ExceptionParse();
				case NativeTypes.Enums.ErrorCode.InvalidExpression:
					throw new ExceptionInvalidExpression();
				case NativeTypes.Enums.ErrorCode.Syntax:
					throw new ExceptionSyntax();
				case NativeTypes.Enums.ErrorCode.DivisionByZero:
					throw new ExceptionDivisionByZero();
				case NativeTypes.Enums.ErrorCode.InappropriateArguments:
					throw new ExceptionInappropriateArguments();
				case NativeTypes.Enums.ErrorCode.ComputationFailed:
					throw new ExceptionComputationFailed();
				case NativeTypes.Enums.ErrorCode.InsufficientStateRange:
					throw new ExceptionInsufficientStateRange();
				case NativeTypes.Enums.ErrorCode.InvalidStateValues:
					throw new ExceptionInvalidStateValues();
				case NativeTypes.Enums.ErrorCode.CyclicInstanceHierarchy:
					throw new ExceptionCyclicInstanceHierarchy();
				case NativeTypes.Enums.ErrorCode.IllegalBinding:
					throw new ExceptionIllegalBinding();
				case NativeTypes.Enums.ErrorCode.Locale:
					throw new ExceptionLocale();
				case NativeTypes.Enums.ErrorCode.InvalidLicense:
					throw new ExceptionInvalidLicense();
				case NativeTypes.Enums.ErrorCode.ExpiredLicense:
					throw new ExceptionExpiredLicense();
				case NativeTypes.Enums.ErrorCode.Demo:
					throw new ExceptionDemo();
				case NativeTypes.Enums.ErrorCode.Error:
					throw new ExceptionError();
				// Any other number, including one produced by the Status cast, becomes a base-type
				// exception. Its message still comes from the native name and description lookup.
				default:
					throw new ExceptionIxsazo(error);
			}
		}


		//==========================
		internal static void ThrowException()
		//==========================
		{
			// The code is read from the native side at the time of this call rather than passed
			// in, so the result reflects whatever state the library holds now.
			NativeTypes.Enums.ErrorCode error = NativeApi.Errors.GetErrorCode();
			// For a non-NoError code the private overload throws and never returns here.
			if (error != NativeTypes.Enums.ErrorCode.NoError) ThrowException(error);

			// This line is reached only when no error was pending, so LastException is reset to
			// mark the check as passed.
			HAPI.ExceptionState.LastException = null;
		}

		//===================================
		internal static void ThrowArgumentNotAlive(bool throwException)
		//===================================
		{
			// The flag alone decides whether to throw; the native error code is not consulted.
			if (throwException) {
				throw new ExceptionArgumentNotAlive();
			}

			// With false, nothing failed, so the recorded exception is cleared.
			HAPI.ExceptionState.LastException = null;
		}

		//====================================
		internal static void ThrowArgumentIsNull(bool throwException)
		//====================================
		{
			if (throwException) {
				// A null argument is reported as ExceptionUsage with the shared null-argument
				// text, not as a separate type.
				throw new ExceptionUsage(HAPI.ExceptionShared.ExceptionArgumentIsNullError);
			}

			HAPI.ExceptionState.LastException = null;
		}

		//====================================
		internal static void ThrowArgumentIsNull(object argument)
		//====================================
		{
			// The literal true binds to the bool overload rather than being boxed into this one,
			// so this call does not recurse. A non-null argument falls through and clears
			// LastException.
			if (argument == null) {
				ThrowArgumentIsNull(true);
			}

			HAPI.ExceptionState.LastException = null;
		}

		//===================================
		internal static unsafe void ThrowIfNull(void* pointer)
		//===================================
		{
			// A null pointer from a native call signals failure, and the reason is read from
			// GetErrorCode. If that reports NoError, nothing is thrown and the caller keeps the
			// null pointer.
			if (pointer == (void*)0) {
				ThrowException();
			}

			// Reached on success or when a null pointer came with no pending code; both cases
			// clear LastException.
			HAPI.ExceptionState.LastException = null;
		}

		//=========================
		internal static void ThrowIfNull(Object obj)
		//=========================
		{
			// This applies the same rule to managed references: null leads to a native code
			// lookup, not directly to an exception.
			if (obj == null) {
				ThrowException();
			}

			HAPI.ExceptionState.LastException = null;
		}


		//====================================
		internal static void ThrowIfUnderZero(int value)
		//====================================
		{
			// Negative values signal failure. For example, -1 with IO pending throws ExceptionIO,
			// and -1 with NoError returns normally. Zero and positive values pass.
			if (value < 0) {
				ThrowException();
			}

			HAPI.ExceptionState.LastException = null;
		}


		//====================================
		internal static void ThrowIfUnderZero(long value)
		//====================================
		{
			// Same rule for 64-bit results: any value below 0 triggers the native code lookup.
			if (value < 0) {
				ThrowException();
			}

			HAPI.ExceptionState.LastException = null;
		}


		//======================================================
		internal static bool CheckBoolean(int boolean)
		//======================================================
		{
			// Native flags have three outcomes: negative means failure, 0 means false and any
			// other value means true.
			if (boolean < 0) { ThrowException(); }
			// Cleared on every path that returns, including a negative value with no pending code.
			HAPI.ExceptionState.LastException = null;
			// Trace: 1 returns true and 0 returns false. A value of -1 with NoError pending does
			// not throw and returns true, because -1 != 0.
			return boolean != 0;
		}

		//==========================================================
		internal static string CheckString(string str)
		//==========================================================
		{
			// Null means the native call failed, and the reason comes from GetErrorCode. Unlike
			// the other helpers, this one leaves LastException as it is.
			if (str == null) ThrowException();

			// With NoError pending, a null str comes back unchanged, so callers can still receive
			// null.
			return str;
		}


		//=============================================================
		internal static string CheckStringAndFree(string str)
		//=============================================================
		{
			// Gives the same result as CheckString for every input, including null.
			return CheckString(str);
		}

		//====================================
		internal static void ThrowIfUnderZero(uint value)
		//====================================
		{
			// An unsigned value can never be below zero, so there is no comparison. Every call
			// consults the native code, throwing if one is pending; otherwise ThrowException()
			// clears LastException.
			ThrowException();
		}


		//====================================
		internal static void ThrowIfUnderZero(ulong value)
		//====================================
		{
			// Same as the uint overload: the value is not examined and the outcome depends only on
			// the native code.
			ThrowException();
		}


		//=====================================
		internal static void ThrowIfUnderZero(double value)
		//=====================================
		{
			// Only values strictly below 0.0 trigger the lookup. -0.0 is not less than 0.0, and
			// NaN compares false, so both pass.
			if (value < 0.0) {
				ThrowException();
			}

			HAPI.ExceptionState.LastException = null;
		}

		//===========================
		internal static void ThrowIfUnderZero(float value)
		//===========================
		{
			// Follows the double rule, comparing against 0.0f, so -0.0f and NaN pass as well.
			if (value < 0.0f) {
				ThrowException();
			}

			// Reached on every path that returns without throwing, so a passed float check leaves
			// LastException null.
			HAPI.ExceptionState.LastException = null;
		}


	}
}
