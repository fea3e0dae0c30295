using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using System.Text;
using System.Threading;

internal partial class Module1
{
	/// <summary>
	/// _unlock and LockFile take a CRT lock number, and each _lock must be matched by an _unlock
	/// with the same number. The reliability contract declares that they succeed without corrupting
	/// state, so they may be called from constrained execution regions such as backout code.
	/// </summary>
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[DllImport("MSVCR80.dll", CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void _unlock(int _File);

	/// <summary>
	/// LockFile is only a managed alias: EntryPoint makes the marshaller call the CRT export _lock,
	/// not a Windows file-locking routine.
	/// </summary>
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[DllImport("MSVCR80.dll", EntryPoint = "_lock", CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void LockFile(int _File);

	/// <summary>
	/// EntryPoint renames give CRT routines descriptive managed names: NaturalLog is log, Power is
	/// pow, FreeMemory is free, CopyMemory is memcpy, CompareStrings is strcmp, AbsoluteValue is
	/// fabs and SquareRoot is sqrt. The methods below call them by these names, so changing an
	/// EntryPoint changes every such caller.
	/// </summary>
	[DllImport("MSVCR80.dll", EntryPoint = "log", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public static extern double NaturalLog(double p0);

	[DllImport("MSVCR80.dll", EntryPoint = "pow", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public static extern double Power(double p0, double p1);

	/// <summary>
	/// FreeMemory may only receive blocks from this same CRT's malloc or realloc, which here means
	/// blocks from AllocateMemory, ReallocateBlock, DuplicateString and the list copies. Freeing a
	/// block from another heap, or freeing one twice, corrupts the CRT heap.
	/// </summary>
	[DllImport("MSVCR80.dll", EntryPoint = "free", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public static unsafe extern void FreeMemory(void* p0);

	/// <summary>
	/// strchr returns a pointer into p0 itself, or null when the character is absent, so the result
	/// shares p0's lifetime and must never be passed to FreeMemory.
	/// </summary>
	[DllImport("MSVCR80.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public static unsafe extern sbyte* strchr(sbyte* p0, int p1);

	/// <summary>
	/// size_t arguments and results are declared as ulong, so these signatures match a 64-bit CRT.
	/// memcpy needs non-overlapping buffers; memmove further down handles overlap.
	/// </summary>
	[DllImport("MSVCR80.dll", EntryPoint = "memcpy", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public static unsafe extern void* CopyMemory(void* p0, void* p1, ulong p2);

	/// <summary>
	/// When realloc returns null the old block stays allocated and unchanged, which is why callers
	/// of ReallocateBlock must check the result before they overwrite their only pointer with it.
	/// </summary>
	[DllImport("MSVCR80.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public static unsafe extern void* realloc(void* p0, ulong p1);

	/// <summary>
	/// strcpy copies up to and including the terminator and trusts the destination size;
	/// DuplicateString sizes its destination as strlen + 1 before calling it.
	/// </summary>
	[DllImport("MSVCR80.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public static unsafe extern sbyte* strcpy(sbyte* p0, sbyte* p1);

	[DllImport("MSVCR80.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public static unsafe extern ulong strlen(sbyte* p0);

	/// <summary>
	/// malloc returns uninitialised memory, or null on failure; AllocateMemory wraps it so the
	/// outcome is recorded in the shared error code.
	/// </summary>
	[DllImport("MSVCR80.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public static unsafe extern void* malloc(ulong p0);

	/// <summary>
	/// strcmp orders by byte value and returns a negative, zero or positive int, not necessarily -1
	/// or 1.
	/// </summary>
	[DllImport("MSVCR80.dll", EntryPoint = "strcmp", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public static unsafe extern int CompareStrings(sbyte* p0, sbyte* p1);

	/// <summary>
	/// _time64, _localtime64 and _ctime64 use 64-bit time values. _localtime64 and _ctime64 return
	/// pointers to storage owned by the CRT, which later calls of the same family overwrite and
	/// which the caller must not free.
	/// </summary>
	[DllImport("MSVCR80.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public static unsafe extern long _time64(long* p0);

	/// <summary>
	/// getc, ungetc, fclose and the other stream calls take _iobuf*, the CRT's FILE structure, so a
	/// stream must come from fopen, _wfopen or _fdopen of this same CRT.
	/// </summary>
	[DllImport("MSVCR80.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public static unsafe extern int getc(_iobuf* p0);

	[DllImport("MSVCR80.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public static unsafe extern int fclose(_iobuf* p0);

	[DllImport("MSVCR80.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public static unsafe extern char* wcscpy(char* p0, char* p1);

	[DllImport("MSVCR80.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public static unsafe extern tm* _localtime64(long* p0);

	/// <summary>
	/// strtoul parses in base p2 and, when p1 is non-null, stores through it the address of the
	/// first unparsed character.
	/// </summary>
	[DllImport("MSVCR80.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public static unsafe extern uint strtoul(sbyte* p0, sbyte** p1, int p2);

	/// <summary>
	/// SHGetFolderPathW returns an HRESULT in which zero means success; GetFolderPath below fills
	/// in the window, token and flag arguments.
	/// </summary>
	[DllImport("SHELL32.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public static unsafe extern int SHGetFolderPathW(HWND__* p0, int p1, void* p2, uint p3, char* p4);

	[DllImport("MSVCR80.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int isalpha(int p0);

	/// <summary>
	/// strtok keeps its position in CRT state between calls, so one tokenisation has to finish
	/// before another is started on the same thread.
	/// </summary>
	[DllImport("MSVCR80.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public static unsafe extern sbyte* strtok(sbyte* p0, sbyte* p1);

	[DllImport("MSVCR80.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int tolower(int p0);

	/// <summary>
	/// _wfopen takes wide-character path and mode strings, while fopen takes narrow ones; both
	/// return null when the file cannot be opened.
	/// </summary>
	[DllImport("MSVCR80.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public static unsafe extern _iobuf* _wfopen(char* p0, char* p1);

	/// <summary>
	/// _wgetenv returns a pointer into the CRT's environment copy, or null for an unset variable;
	/// the result must not be freed.
	/// </summary>
	[DllImport("MSVCR80.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public static unsafe extern char* _wgetenv(char* p0);

	[DllImport("MSVCR80.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public static unsafe extern int ungetc(int p0, _iobuf* p1);

	/// <summary>
	/// The ctype functions (isspace, isalpha, isalnum, isdigit, isprint, tolower) expect an int
	/// holding an unsigned char value or EOF, and their answers depend on the current C locale.
	/// </summary>
	[DllImport("MSVCR80.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int isspace(int p0);

	[DllImport("MSVCR80.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public static unsafe extern char* wcscat(char* p0, char* p1);

	[DllImport("MSVCR80.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int isalnum(int p0);

	[DllImport("MSVCR80.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public static unsafe extern int fflush(_iobuf* p0);

	[DllImport("MSVCR80.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public static unsafe extern int fputs(sbyte* p0, _iobuf* p1);

	[DllImport("MSVCR80.dll", EntryPoint = "fabs", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public static extern double AbsoluteValue(double p0);

	[DllImport("MSVCR80.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public static extern double floor(double p0);

	[DllImport("MSVCR80.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public static extern double ceil(double p0);

	[DllImport("MSVCR80.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public static unsafe extern void* memmove(void* p0, void* p1, ulong p2);

	[DllImport("MSVCR80.dll", EntryPoint = "sqrt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public static extern double SquareRoot(double p0);

	/// <summary>
	/// strtod, like the ctype calls, depends on the current C locale, and setlocale changes that
	/// locale for the whole process.
	/// </summary>
	[DllImport("MSVCR80.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public static unsafe extern double strtod(sbyte* p0, sbyte** p1);

	[DllImport("MSVCR80.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public static unsafe extern _iobuf* fopen(sbyte* p0, sbyte* p1);

	[DllImport("MSVCR80.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int isprint(int p0);

	[DllImport("MSVCR80.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public static unsafe extern _iobuf* _fdopen(int p0, sbyte* p1);

	/// <summary>
	/// fseek and ftell use int offsets, which match the CRT's 32-bit long on Windows, so these
	/// bindings cannot express positions beyond the int range.
	/// </summary>
	[DllImport("MSVCR80.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public static unsafe extern int fseek(_iobuf* p0, int p1, int p2);

	[DllImport("MSVCR80.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public static unsafe extern int ftell(_iobuf* p0);

	/// <summary>
	/// fwrite and fread return the number of complete items transferred, not bytes, so a count
	/// below p2 signals an error or end of file.
	/// </summary>
	[DllImport("MSVCR80.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public static unsafe extern ulong fwrite(void* p0, ulong p1, ulong p2, _iobuf* p3);

	[DllImport("MSVCR80.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public static unsafe extern int ferror(_iobuf* p0);

	[DllImport("MSVCR80.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public static unsafe extern ulong fread(void* p0, ulong p1, ulong p2, _iobuf* p3);

	/// <summary>
	/// _errno returns the address of the calling thread's errno, which is where CRT failures are
	/// reported. SetLastError = true on these imports captures the separate Win32 last-error value.
	/// </summary>
	[DllImport("MSVCR80.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public static unsafe extern int* _errno();

	[DllImport("MSVCR80.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public static unsafe extern int fputc(int p0, _iobuf* p1);

	/// <summary>
	/// setlocale returns a pointer to CRT-owned storage that a later setlocale call may overwrite,
	/// so a locale name that is to be restored later has to be copied first.
	/// </summary>
	[DllImport("MSVCR80.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public static unsafe extern sbyte* setlocale(int p0, sbyte* p1);

	[DllImport("MSVCR80.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public static unsafe extern int memcmp(void* p0, void* p1, ulong p2);

	[DllImport("MSVCR80.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int isdigit(int p0);

	[DllImport("MSVCR80.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public static extern double exp(double p0);

	[DllImport("MSVCR80.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public static extern double sin(double p0);

	[DllImport("MSVCR80.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public static extern double log10(double p0);

	[DllImport("MSVCR80.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public static extern double cosh(double p0);

	[DllImport("MSVCR80.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public static extern double fmod(double p0, double p1);

	[DllImport("MSVCR80.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public static extern double tan(double p0);

	[DllImport("MSVCR80.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public static extern double sinh(double p0);

	[DllImport("MSVCR80.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public static extern double tanh(double p0);

	[DllImport("MSVCR80.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public static extern double cos(double p0);

	[DllImport("MSVCR80.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public static unsafe extern sbyte* _ctime64(long* p0);

	/// <summary>
	/// CreateActCtxW returns a context handle that is released with ReleaseActCtx. ActivateActCtx
	/// writes a cookie through its ulong* argument, and DeactivateActCtx needs that same cookie to
	/// undo the activation.
	/// </summary>
	[DllImport("KERNEL32.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public static unsafe extern void ReleaseActCtx(void* p0);

	[DllImport("KERNEL32.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int DeactivateActCtx(uint p0, ulong p1);

	/// <summary>
	/// clock returns processor time in CRT clock ticks, or -1 when it is unavailable.
	/// </summary>
	[DllImport("MSVCR80.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int clock();

	[DllImport("KERNEL32.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public static unsafe extern int ActivateActCtx(void* p0, ulong* p1);

	[DllImport("KERNEL32.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public static unsafe extern void* CreateActCtxW(tagACTCTXW* p0);

	[DllImport("KERNEL32.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public static unsafe extern HINSTANCE__* GetModuleHandleW(char* p0);

	/// <summary>
	/// The mangled entry names choose overloads in msvcm80.dll: this one takes a message and an
	/// inner exception, and the next one takes the message alone.
	/// </summary>
	[DllImport("msvcm80.dll", EntryPoint = "?ThrowModuleLoadException@<CrtImplementationDetails>@@YAXPE$AAVString@System@@PE$AAVException@3@@Z", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void ThrowModuleLoadException(string p0, Exception p1);

	[DllImport("msvcm80.dll", EntryPoint = "?ThrowModuleLoadException@<CrtImplementationDetails>@@YAXPE$AAVString@System@@@Z", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void ThrowModuleLoadException(string p0);

	[DllImport("msvcm80.dll", EntryPoint = "?DoDllLanguageSupportValidation@<CrtImplementationDetails>@@YAXXZ", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void DoDllLanguageSupportValidation();

	[DllImport("msvcm80.dll", EntryPoint = "?ThrowNestedModuleLoadException@<CrtImplementationDetails>@@YAXPE$AAVException@System@@0@Z", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void ThrowNestedModuleLoadException(Exception p0, Exception p1);

	[DllImport("msvcm80.dll", EntryPoint = "?RegisterModuleUninitializer@<CrtImplementationDetails>@@YAXPE$AAVEventHandler@System@@@Z", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void RegisterModuleUninitializer(EventHandler p0);

	[DllImport("MSVCR80.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public static unsafe extern void _invalid_parameter(char* p0, char* p1, char* p2, uint p3, ulong p4);

	[DllImport("MSVCR80.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public static unsafe extern int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

	/// <summary>
	/// [FixedAddressValueType] keeps each static value-type field at one address for its whole
	/// lifetime, so unmanaged code and the pointer-based methods here may hold that address.
	/// </summary>
	[FixedAddressValueType]
	internal static double ProfileFloorMin;
	/// <summary>
	/// ProfileFloorMinCopy stays at the default 0.0 until CopyProfileFloorMin runs, and it holds
	/// infinity only if InitProfileFloorMin has run before that.
	/// </summary>
	[FixedAddressValueType]
	internal static double ProfileFloorMinCopy;
	/// <summary>
	/// Every InfinityNNN field is set to positive infinity by InitInfinityNNN, and its
	/// InfinityCopyNNN partner is filled from it by CopyInfinityNNN, so each copy is 0.0 unless the
	/// Copy method runs after its Init method.
	/// </summary>
	[FixedAddressValueType]
	internal static double Infinity002;
	[FixedAddressValueType]
	internal static double InfinityCopy002;
	[FixedAddressValueType]
	internal static double Infinity003;
	[FixedAddressValueType]
	internal static double InfinityCopy003;
	[FixedAddressValueType]
	internal static double Infinity004;
	[FixedAddressValueType]
	internal static double InfinityCopy004;
	[FixedAddressValueType]
	internal static double Infinity005;
	[FixedAddressValueType]
	internal static double InfinityCopy005;
	[FixedAddressValueType]
	internal static double Infinity006;
	[FixedAddressValueType]
	internal static double InfinityCopy006;
	[FixedAddressValueType]
	internal static double Infinity007;
	[FixedAddressValueType]
	internal static double InfinityCopy007;
	[FixedAddressValueType]
	internal static double Infinity008;
	[FixedAddressValueType]
	internal static double InfinityCopy008;
	[FixedAddressValueType]
	internal static double Infinity009;
	[FixedAddressValueType]
	internal static double InfinityCopy009;
	[FixedAddressValueType]
	internal static double Infinity010;
	[FixedAddressValueType]
	internal static double InfinityCopy010;
	[FixedAddressValueType]
	internal static double Infinity011;
	[FixedAddressValueType]
	internal static double InfinityCopy011;
	[FixedAddressValueType]
	internal static double Infinity012;
	[FixedAddressValueType]
	internal static double InfinityCopy012;
	[FixedAddressValueType]
	internal static double Infinity013;
	[FixedAddressValueType]
	internal static double InfinityCopy013;
	[FixedAddressValueType]
	internal static double Infinity014;
	[FixedAddressValueType]
	internal static double InfinityCopy014;
	[FixedAddressValueType]
	internal static double Infinity015;
	[FixedAddressValueType]
	internal static double InfinityCopy015;
	/// <summary>
	/// ResetCurrentOwnerHandle sets this pointer back to null.
	/// </summary>
	[FixedAddressValueType]
	internal static unsafe NativeBlock64* CurrentOwnerHandle;
	[FixedAddressValueType]
	internal static double Infinity016;
	[FixedAddressValueType]
	internal static double InfinityCopy016;
	[FixedAddressValueType]
	internal static double Infinity017;
	[FixedAddressValueType]
	internal static double InfinityCopy017;
	[FixedAddressValueType]
	internal static double Infinity018;
	[FixedAddressValueType]
	internal static double InfinityCopy018;
	[FixedAddressValueType]
	internal static double Infinity019;
	[FixedAddressValueType]
	internal static double InfinityCopy019;
	[FixedAddressValueType]
	internal static double Infinity020;
	[FixedAddressValueType]
	internal static double InfinityCopy020;
	[FixedAddressValueType]
	internal static double Infinity021;
	[FixedAddressValueType]
	internal static double InfinityCopy021;
	[FixedAddressValueType]
	internal static double Infinity022;
	[FixedAddressValueType]
	internal static double InfinityCopy022;
	[FixedAddressValueType]
	internal static double Infinity023;
	[FixedAddressValueType]
	internal static double InfinityCopy023;
	[FixedAddressValueType]
	internal static double Infinity024;
	[FixedAddressValueType]
	internal static double InfinityCopy024;
	[FixedAddressValueType]
	internal static double Infinity025;
	[FixedAddressValueType]
	internal static double InfinityCopy025;
	[FixedAddressValueType]
	internal static double Infinity026;
	[FixedAddressValueType]
	internal static double InfinityCopy026;
	[FixedAddressValueType]
	internal static double Infinity027;
	[FixedAddressValueType]
	internal static double InfinityCopy027;
	[FixedAddressValueType]
	internal static double Infinity028;
	[FixedAddressValueType]
	internal static double InfinityCopy028;
	[FixedAddressValueType]
	internal static double Infinity029;
	[FixedAddressValueType]
	internal static double InfinityCopy029;
	[FixedAddressValueType]
	internal static double Infinity030;
	[FixedAddressValueType]
	internal static double InfinityCopy030;
	[FixedAddressValueType]
	internal static double Infinity031;
	[FixedAddressValueType]
	internal static double InfinityCopy031;
	[FixedAddressValueType]
	internal static double Infinity032;
	[FixedAddressValueType]
	internal static double InfinityCopy032;
	[FixedAddressValueType]
	internal static double Infinity033;
	[FixedAddressValueType]
	internal static double InfinityCopy033;
	[FixedAddressValueType]
	internal static double Infinity034;
	[FixedAddressValueType]
	internal static double InfinityCopy034;
	[FixedAddressValueType]
	internal static o.eh StaticTable01;
	[FixedAddressValueType]
	internal static double Infinity035;
	[FixedAddressValueType]
	internal static double InfinityCopy035;
	[FixedAddressValueType]
	internal static double Infinity036;
	[FixedAddressValueType]
	internal static double InfinityCopy036;
	[FixedAddressValueType]
	internal static double Infinity037;
	[FixedAddressValueType]
	internal static double InfinityCopy037;
	[FixedAddressValueType]
	internal static double Infinity038;
	[FixedAddressValueType]
	internal static double InfinityCopy038;
	[FixedAddressValueType]
	internal static double Infinity039;
	[FixedAddressValueType]
	internal static double InfinityCopy039;
	[FixedAddressValueType]
	internal static double Infinity040;
	[FixedAddressValueType]
	internal static double InfinityCopy040;
	[FixedAddressValueType]
	internal static double Infinity041;
	[FixedAddressValueType]
	internal static double InfinityCopy041;
	[FixedAddressValueType]
	internal static double Infinity042;
	[FixedAddressValueType]
	internal static double InfinityCopy042;
	[FixedAddressValueType]
	internal static double Infinity043;
	[FixedAddressValueType]
	internal static double InfinityCopy043;
	[FixedAddressValueType]
	internal static double Infinity044;
	[FixedAddressValueType]
	internal static double InfinityCopy044;
	[FixedAddressValueType]
	internal static double Infinity045;
	[FixedAddressValueType]
	internal static double InfinityCopy045;
	[FixedAddressValueType]
	internal static o.ey StaticTable02;
	[FixedAddressValueType]
	internal static o.ez StaticTable03;
	[FixedAddressValueType]
	internal static o.fa StaticTable04;
	[FixedAddressValueType]
	internal static uint StaticCount01;
	[FixedAddressValueType]
	internal static double Infinity046;
	[FixedAddressValueType]
	internal static double InfinityCopy046;
	[FixedAddressValueType]
	internal static double Infinity047;
	[FixedAddressValueType]
	internal static double InfinityCopy047;
	[FixedAddressValueType]
	internal static double Infinity048;
	[FixedAddressValueType]
	internal static double InfinityCopy048;
	[FixedAddressValueType]
	internal static double Infinity049;
	[FixedAddressValueType]
	internal static double InfinityCopy049;
	[FixedAddressValueType]
	internal static double Infinity050;
	[FixedAddressValueType]
	internal static double InfinityCopy050;
	[FixedAddressValueType]
	internal static double Infinity051;
	[FixedAddressValueType]
	internal static double InfinityCopy051;
	[FixedAddressValueType]
	internal static double Infinity052;
	[FixedAddressValueType]
	internal static double InfinityCopy052;
	[FixedAddressValueType]
	internal static double Infinity053;
	[FixedAddressValueType]
	internal static double InfinityCopy053;
	[FixedAddressValueType]
	internal static double Infinity054;
	[FixedAddressValueType]
	internal static double InfinityCopy054;
	[FixedAddressValueType]
	internal static double Infinity055;
	[FixedAddressValueType]
	internal static double InfinityCopy055;
	[FixedAddressValueType]
	internal static double Infinity056;
	[FixedAddressValueType]
	internal static double InfinityCopy056;
	[FixedAddressValueType]
	internal static double Infinity057;
	[FixedAddressValueType]
	internal static double InfinityCopy057;
	[FixedAddressValueType]
	internal static double Infinity058;
	[FixedAddressValueType]
	internal static double InfinityCopy058;
	[FixedAddressValueType]
	internal static double Infinity059;
	[FixedAddressValueType]
	internal static double InfinityCopy059;
	[FixedAddressValueType]
	internal static double Infinity060;
	[FixedAddressValueType]
	internal static double InfinityCopy060;
	[FixedAddressValueType]
	internal static double Infinity061;
	[FixedAddressValueType]
	internal static double InfinityCopy061;
	[FixedAddressValueType]
	internal static double Infinity062;
	[FixedAddressValueType]
	internal static double InfinityCopy062;
	[FixedAddressValueType]
	internal static double Infinity063;
	[FixedAddressValueType]
	internal static double InfinityCopy063;
	[FixedAddressValueType]
	internal static double Infinity064;
	[FixedAddressValueType]
	internal static double InfinityCopy064;
	[FixedAddressValueType]
	internal static o.jl StaticTable05;
	[FixedAddressValueType]
	internal static double Infinity065;
	[FixedAddressValueType]
	internal static double InfinityCopy065;
	[FixedAddressValueType]
	internal static double Infinity066;
	[FixedAddressValueType]
	internal static double InfinityCopy066;
	[FixedAddressValueType]
	internal static double Infinity067;
	[FixedAddressValueType]
	internal static double InfinityCopy067;
	[FixedAddressValueType]
	internal static o.mb StaticTable06;
	[FixedAddressValueType]
	internal static double Infinity068;
	[FixedAddressValueType]
	internal static double InfinityCopy068;
	[FixedAddressValueType]
	internal static o.md StaticTable07;
	[FixedAddressValueType]
	internal static double Infinity069;
	[FixedAddressValueType]
	internal static double InfinityCopy069;
	[FixedAddressValueType]
	internal static double Infinity070;
	[FixedAddressValueType]
	internal static double InfinityCopy070;
	[FixedAddressValueType]
	internal static double Infinity071;
	[FixedAddressValueType]
	internal static double InfinityCopy071;
	[FixedAddressValueType]
	internal static double Infinity072;
	[FixedAddressValueType]
	internal static double InfinityCopy072;
	[FixedAddressValueType]
	internal static double Infinity073;
	[FixedAddressValueType]
	internal static double InfinityCopy073;
	[FixedAddressValueType]
	internal static double Infinity074;
	[FixedAddressValueType]
	internal static double InfinityCopy074;
	[FixedAddressValueType]
	internal static double Infinity075;
	[FixedAddressValueType]
	internal static double InfinityCopy075;
	[FixedAddressValueType]
	internal static double Infinity076;
	[FixedAddressValueType]
	internal static double InfinityCopy076;
	[FixedAddressValueType]
	internal static double Infinity077;
	[FixedAddressValueType]
	internal static double InfinityCopy077;
	[FixedAddressValueType]
	internal static double Infinity078;
	[FixedAddressValueType]
	internal static double InfinityCopy078;
	[FixedAddressValueType]
	internal static double Infinity079;
	[FixedAddressValueType]
	internal static double InfinityCopy079;
	[FixedAddressValueType]
	internal static double Infinity080;
	[FixedAddressValueType]
	internal static double InfinityCopy080;
	[FixedAddressValueType]
	internal static double Infinity081;
	[FixedAddressValueType]
	internal static double InfinityCopy081;
	[FixedAddressValueType]
	internal static double Infinity082;
	[FixedAddressValueType]
	internal static double InfinityCopy082;
	[FixedAddressValueType]
	internal static double Infinity083;
	[FixedAddressValueType]
	internal static double InfinityCopy083;
	[FixedAddressValueType]
	internal static double Infinity084;
	[FixedAddressValueType]
	internal static double InfinityCopy084;
	[FixedAddressValueType]
	internal static double Infinity085;
	[FixedAddressValueType]
	internal static double InfinityCopy085;
	[FixedAddressValueType]
	internal static double Infinity086;
	[FixedAddressValueType]
	internal static double InfinityCopy086;
	[FixedAddressValueType]
	internal static double Infinity087;
	[FixedAddressValueType]
	internal static double InfinityCopy087;
	[FixedAddressValueType]
	internal static double Infinity088;
	[FixedAddressValueType]
	internal static double InfinityCopy088;
	[FixedAddressValueType]
	internal static double Infinity089;
	[FixedAddressValueType]
	internal static double InfinityCopy089;
	[FixedAddressValueType]
	internal static double Infinity090;
	[FixedAddressValueType]
	internal static double InfinityCopy090;
	[FixedAddressValueType]
	internal static double Infinity091;
	[FixedAddressValueType]
	internal static double InfinityCopy091;
	[FixedAddressValueType]
	internal static double Infinity092;
	[FixedAddressValueType]
	internal static double InfinityCopy092;
	[FixedAddressValueType]
	internal static double Infinity093;
	[FixedAddressValueType]
	internal static double InfinityCopy093;
	[FixedAddressValueType]
	internal static double Infinity094;
	[FixedAddressValueType]
	internal static double InfinityCopy094;
	[FixedAddressValueType]
	internal static double Infinity095;
	[FixedAddressValueType]
	internal static double InfinityCopy095;
	[FixedAddressValueType]
	internal static double Infinity096;
	[FixedAddressValueType]
	internal static double InfinityCopy096;
	[FixedAddressValueType]
	internal static double Infinity097;
	[FixedAddressValueType]
	internal static double InfinityCopy097;
	[FixedAddressValueType]
	internal static double Infinity098;
	[FixedAddressValueType]
	internal static double InfinityCopy098;
	[FixedAddressValueType]
	internal static double Infinity099;
	[FixedAddressValueType]
	internal static double InfinityCopy099;
	[FixedAddressValueType]
	internal static double Infinity100;
	[FixedAddressValueType]
	internal static double InfinityCopy100;
	[FixedAddressValueType]
	internal static double Infinity101;
	[FixedAddressValueType]
	internal static double InfinityCopy101;
	[FixedAddressValueType]
	internal static double Infinity102;
	[FixedAddressValueType]
	internal static double InfinityCopy102;
	[FixedAddressValueType]
	internal static double Infinity103;
	[FixedAddressValueType]
	internal static double InfinityCopy103;
	[FixedAddressValueType]
	internal static double Infinity104;
	[FixedAddressValueType]
	internal static double InfinityCopy104;
	[FixedAddressValueType]
	internal static double Infinity105;
	[FixedAddressValueType]
	internal static double InfinityCopy105;
	[FixedAddressValueType]
	internal static double Infinity106;
	[FixedAddressValueType]
	internal static double InfinityCopy106;
	[FixedAddressValueType]
	internal static double Infinity107;
	[FixedAddressValueType]
	internal static double InfinityCopy107;
	[FixedAddressValueType]
	internal static double Infinity108;
	[FixedAddressValueType]
	internal static double InfinityCopy108;
	[FixedAddressValueType]
	internal static o.mo StaticTable08;
	[FixedAddressValueType]
	internal static double Infinity109;
	[FixedAddressValueType]
	internal static double InfinityCopy109;
	[FixedAddressValueType]
	internal static double Infinity110;
	[FixedAddressValueType]
	internal static double InfinityCopy110;
	[FixedAddressValueType]
	internal static double Infinity111;
	[FixedAddressValueType]
	internal static double InfinityCopy111;
	[FixedAddressValueType]
	internal static o.nf StaticTable09;
	[FixedAddressValueType]
	internal static o.ng StaticTable10;
	[FixedAddressValueType]
	internal static o.nh StaticTable11;
	[FixedAddressValueType]
	internal static uint StaticCount02;
	[FixedAddressValueType]
	internal static uint StaticCount03;
	[FixedAddressValueType]
	internal static o.ns StaticTable12;
	[FixedAddressValueType]
	internal static o.nt StaticTable13;
	[FixedAddressValueType]
	internal static o.nu StaticTable14;
	[FixedAddressValueType]
	internal static o.ns StaticTable15;
	[FixedAddressValueType]
	internal static uint StaticCount04;
	[FixedAddressValueType]
	internal static o.nt StaticTable16;
	[FixedAddressValueType]
	internal static double Infinity112;
	[FixedAddressValueType]
	internal static double InfinityCopy112;
	[FixedAddressValueType]
	internal static double Infinity113;
	[FixedAddressValueType]
	internal static double InfinityCopy113;
	[FixedAddressValueType]
	internal static double Infinity114;
	[FixedAddressValueType]
	internal static double InfinityCopy114;
	[FixedAddressValueType]
	internal static double Infinity115;
	[FixedAddressValueType]
	internal static double InfinityCopy115;
	[FixedAddressValueType]
	internal static double Infinity116;
	[FixedAddressValueType]
	internal static double InfinityCopy116;
	[FixedAddressValueType]
	internal static double Infinity117;
	[FixedAddressValueType]
	internal static double InfinityCopy117;
	[FixedAddressValueType]
	internal static double Infinity118;
	[FixedAddressValueType]
	internal static double InfinityCopy118;
	[FixedAddressValueType]
	internal static double Infinity119;
	[FixedAddressValueType]
	internal static double InfinityCopy119;
	[FixedAddressValueType]
	internal static double Infinity120;
	[FixedAddressValueType]
	internal static double InfinityCopy120;
	[FixedAddressValueType]
	internal static double Infinity121;
	[FixedAddressValueType]
	internal static double InfinityCopy121;
	[FixedAddressValueType]
	internal static double Infinity122;
	[FixedAddressValueType]
	internal static double InfinityCopy122;
	[FixedAddressValueType]
	internal static double Infinity123;
	[FixedAddressValueType]
	internal static double InfinityCopy123;
	[FixedAddressValueType]
	internal static double Infinity124;
	[FixedAddressValueType]
	internal static double InfinityCopy124;
	[FixedAddressValueType]
	internal static double Infinity125;
	[FixedAddressValueType]
	internal static double InfinityCopy125;
	[FixedAddressValueType]
	internal static double Infinity126;
	[FixedAddressValueType]
	internal static double InfinityCopy126;
	[FixedAddressValueType]
	internal static double Infinity127;
	[FixedAddressValueType]
	internal static double InfinityCopy127;
	[FixedAddressValueType]
	internal static double Infinity128;
	[FixedAddressValueType]
	internal static double InfinityCopy128;
	[FixedAddressValueType]
	internal static double Infinity129;
	[FixedAddressValueType]
	internal static double InfinityCopy129;
	[FixedAddressValueType]
	internal static double Infinity130;
	[FixedAddressValueType]
	internal static double InfinityCopy130;
	[FixedAddressValueType]
	internal static double Infinity131;
	[FixedAddressValueType]
	internal static double InfinityCopy131;
	[FixedAddressValueType]
	internal static double Infinity132;
	[FixedAddressValueType]
	internal static double InfinityCopy132;
	[FixedAddressValueType]
	internal static double Infinity133;
	[FixedAddressValueType]
	internal static double InfinityCopy133;
	[FixedAddressValueType]
	internal static double Infinity134;
	[FixedAddressValueType]
	internal static double InfinityCopy134;
	[FixedAddressValueType]
	internal static double Infinity135;
	[FixedAddressValueType]
	internal static double InfinityCopy135;
	[FixedAddressValueType]
	internal static double Infinity136;
	[FixedAddressValueType]
	internal static double InfinityCopy136;
	[FixedAddressValueType]
	internal static double Infinity137;
	[FixedAddressValueType]
	internal static double InfinityCopy137;
	[FixedAddressValueType]
	internal static double Infinity138;
	[FixedAddressValueType]
	internal static double InfinityCopy138;
	[FixedAddressValueType]
	internal static double Infinity139;
	[FixedAddressValueType]
	internal static double InfinityCopy139;
	[FixedAddressValueType]
	internal static double Infinity140;
	[FixedAddressValueType]
	internal static double InfinityCopy140;
	[FixedAddressValueType]
	internal static double Infinity141;
	[FixedAddressValueType]
	internal static double InfinityCopy141;
	[FixedAddressValueType]
	internal static double Infinity142;
	[FixedAddressValueType]
	internal static double InfinityCopy142;
	[FixedAddressValueType]
	internal static double Infinity143;
	[FixedAddressValueType]
	internal static double InfinityCopy143;
	[FixedAddressValueType]
	internal static double Infinity144;
	[FixedAddressValueType]
	internal static double InfinityCopy144;
	[FixedAddressValueType]
	internal static o.md StaticTable17;
	[FixedAddressValueType]
	internal static double Infinity145;
	[FixedAddressValueType]
	internal static double InfinityCopy145;
	[FixedAddressValueType]
	internal static double Infinity146;
	[FixedAddressValueType]
	internal static double InfinityCopy146;
	[FixedAddressValueType]
	internal static double Infinity147;
	[FixedAddressValueType]
	internal static double InfinityCopy147;
	[FixedAddressValueType]
	internal static double Infinity148;
	[FixedAddressValueType]
	internal static double InfinityCopy148;
	[FixedAddressValueType]
	internal static double Infinity149;
	[FixedAddressValueType]
	internal static double InfinityCopy149;
	[FixedAddressValueType]
	internal static double Infinity150;
	[FixedAddressValueType]
	internal static double InfinityCopy150;
	[FixedAddressValueType]
	internal static double Infinity151;
	[FixedAddressValueType]
	internal static double InfinityCopy151;
	[FixedAddressValueType]
	internal static double Infinity152;
	[FixedAddressValueType]
	internal static double InfinityCopy152;
	[FixedAddressValueType]
	internal static double Infinity153;
	[FixedAddressValueType]
	internal static double InfinityCopy153;
	[FixedAddressValueType]
	internal static double Infinity154;
	[FixedAddressValueType]
	internal static double InfinityCopy154;
	[FixedAddressValueType]
	internal static double Infinity155;
	[FixedAddressValueType]
	internal static double InfinityCopy155;
	[FixedAddressValueType]
	internal static double Infinity156;
	[FixedAddressValueType]
	internal static double InfinityCopy156;
	[FixedAddressValueType]
	internal static double Infinity157;
	[FixedAddressValueType]
	internal static double InfinityCopy157;
	[FixedAddressValueType]
	internal static double Infinity158;
	[FixedAddressValueType]
	internal static double InfinityCopy158;
	[FixedAddressValueType]
	internal static double Infinity159;
	[FixedAddressValueType]
	internal static double InfinityCopy159;
	[FixedAddressValueType]
	internal static double Infinity160;
	[FixedAddressValueType]
	internal static double InfinityCopy160;
	[FixedAddressValueType]
	internal static double Infinity161;
	[FixedAddressValueType]
	internal static double InfinityCopy161;
	[FixedAddressValueType]
	internal static double Infinity162;
	[FixedAddressValueType]
	internal static double InfinityCopy162;
	[FixedAddressValueType]
	internal static double Infinity163;
	[FixedAddressValueType]
	internal static double InfinityCopy163;
	[FixedAddressValueType]
	internal static double Infinity164;
	[FixedAddressValueType]
	internal static double InfinityCopy164;
	[FixedAddressValueType]
	internal static double Infinity165;
	[FixedAddressValueType]
	internal static double InfinityCopy165;
	[FixedAddressValueType]
	internal static double Infinity166;
	[FixedAddressValueType]
	internal static double InfinityCopy166;
	[FixedAddressValueType]
	internal static double Infinity167;
	[FixedAddressValueType]
	internal static double InfinityCopy167;
	[FixedAddressValueType]
	internal static double Infinity168;
	[FixedAddressValueType]
	internal static double InfinityCopy168;
	[FixedAddressValueType]
	internal static double Infinity169;
	[FixedAddressValueType]
	internal static double InfinityCopy169;
	[FixedAddressValueType]
	internal static double Infinity170;
	[FixedAddressValueType]
	internal static double InfinityCopy170;
	[FixedAddressValueType]
	internal static double Infinity171;
	[FixedAddressValueType]
	internal static double InfinityCopy171;
	[FixedAddressValueType]
	internal static double Infinity172;
	[FixedAddressValueType]
	internal static double InfinityCopy172;
	[FixedAddressValueType]
	internal static double Infinity173;
	[FixedAddressValueType]
	internal static double InfinityCopy173;
	[FixedAddressValueType]
	internal static double Infinity174;
	[FixedAddressValueType]
	internal static double InfinityCopy174;
	[FixedAddressValueType]
	internal static double Infinity175;
	[FixedAddressValueType]
	internal static double InfinityCopy175;
	[FixedAddressValueType]
	internal static double Infinity176;
	[FixedAddressValueType]
	internal static double InfinityCopy176;
	[FixedAddressValueType]
	internal static double Infinity177;
	[FixedAddressValueType]
	internal static double InfinityCopy177;
	[FixedAddressValueType]
	internal static double Infinity178;
	[FixedAddressValueType]
	internal static double InfinityCopy178;
	[FixedAddressValueType]
	internal static double Infinity179;
	[FixedAddressValueType]
	internal static double InfinityCopy179;
	[FixedAddressValueType]
	internal static double Infinity180;
	[FixedAddressValueType]
	internal static double InfinityCopy180;
	[FixedAddressValueType]
	internal static o.md StaticTable18;
	[FixedAddressValueType]
	internal static double Infinity181;
	[FixedAddressValueType]
	internal static double InfinityCopy181;
	[FixedAddressValueType]
	internal static double Infinity182;
	[FixedAddressValueType]
	internal static double InfinityCopy182;
	[FixedAddressValueType]
	internal static double Infinity183;
	[FixedAddressValueType]
	internal static double InfinityCopy183;
	[FixedAddressValueType]
	internal static double Infinity184;
	[FixedAddressValueType]
	internal static double InfinityCopy184;
	[FixedAddressValueType]
	internal static double Infinity185;
	[FixedAddressValueType]
	internal static double InfinityCopy185;
	[FixedAddressValueType]
	internal static double Infinity186;
	[FixedAddressValueType]
	internal static double InfinityCopy186;
	[FixedAddressValueType]
	internal static double Infinity187;
	[FixedAddressValueType]
	internal static double InfinityCopy187;
	[FixedAddressValueType]
	internal static double Infinity188;
	[FixedAddressValueType]
	internal static double InfinityCopy188;
	[FixedAddressValueType]
	internal static o.aau TreeTableA;
	[FixedAddressValueType]
	internal static o.aav TreeTableB;
	[FixedAddressValueType]
	internal static o.aaw TreeTableC;
	[FixedAddressValueType]
	internal static static_tree_desc_s StaticDistanceTreeDesc;
	[FixedAddressValueType]
	internal static static_tree_desc_s StaticLengthTreeDesc;
	[FixedAddressValueType]
	internal static o.aax TreeTableD;
	[FixedAddressValueType]
	internal static o.aay _dist_code;
	[FixedAddressValueType]
	internal static o.aaz TreeTableE;
	[FixedAddressValueType]
	internal static o.aba TreeTableF;
	[FixedAddressValueType]
	internal static static_tree_desc_s StaticBitLengthTreeDesc;
	[FixedAddressValueType]
	internal static o.aba TreeTableG;
	[FixedAddressValueType]
	internal static o.abb _length_code;
	[FixedAddressValueType]
	internal static o.aaz TreeTableH;
	[FixedAddressValueType]
	internal static double Infinity189;
	[FixedAddressValueType]
	internal static double InfinityCopy189;
	[FixedAddressValueType]
	internal static double Infinity190;
	[FixedAddressValueType]
	internal static double InfinityCopy190;
	[FixedAddressValueType]
	internal static double Infinity191;
	[FixedAddressValueType]
	internal static double InfinityCopy191;
	[FixedAddressValueType]
	internal static double Infinity192;
	[FixedAddressValueType]
	internal static double InfinityCopy192;
	[FixedAddressValueType]
	internal static double Infinity193;
	[FixedAddressValueType]
	internal static double InfinityCopy193;
	[FixedAddressValueType]
	internal static double Infinity194;
	[FixedAddressValueType]
	internal static double InfinityCopy194;
	[FixedAddressValueType]
	internal static o.aff z_errmsg;
	[FixedAddressValueType]
	internal static double Infinity195;
	/// <summary>
	/// ProgressStateA through ProgressStateD are each set back to MODULE_INITIALISING by the
	/// matching ResetProgressState method.
	/// </summary>
	[FixedAddressValueType]
	internal static SupportTypes.Progress.State ProgressStateA;
	[FixedAddressValueType]
	internal static double InfinityCopy195;
	/// <summary>
	/// ResetExitRequested sets this flag back to false.
	/// </summary>
	[FixedAddressValueType]
	internal static bool ExitRequested;
	[FixedAddressValueType]
	internal static SupportTypes.Progress.State ProgressStateD;
	[FixedAddressValueType]
	internal static SupportTypes.Progress.State ProgressStateB;
	/// <summary>
	/// An int rather than a bool, because OnDomainUnload swaps it with Interlocked.Exchange, which
	/// has no bool overload; 0 means no caller has yet claimed the exit callback.
	/// </summary>
	[FixedAddressValueType]
	internal static int ExitCallbackStarted;
	/// <summary>
	/// OnDomainUnload runs the exit callback only while this is non-zero; ResetModuleInitialized
	/// sets it to 0.
	/// </summary>
	[FixedAddressValueType]
	internal static int ModuleInitialized;
	[FixedAddressValueType]
	internal static SupportTypes.Progress.State ProgressStateC;
	/// <summary>
	/// __onexitbegin_app_domain and __onexitend_app_domain are typed as pointers into an array of
	/// parameterless function pointers, and __exit_list_size_app_domain holds a size for that
	/// array.
	/// </summary>
	[FixedAddressValueType]
	internal static ulong __exit_list_size_app_domain;
	[FixedAddressValueType]
	internal static unsafe delegate*<void>* __onexitbegin_app_domain;
	[FixedAddressValueType]
	internal static unsafe delegate*<void>* __onexitend_app_domain;
	[FixedAddressValueType]
	internal static SupportTypes.NativeBlock8 ExitCallbackInfo;
	[FixedAddressValueType]
	internal static __type_info_node __type_info_root_node;

	/// <summary>
	/// Positive infinity compares greater than every finite double and equal only to itself.
	/// </summary>
	internal static void InitProfileFloorMin()
	{
		ProfileFloorMin = double.PositiveInfinity;
	}

	/// <summary>
	/// Has to run after InitProfileFloorMin; run earlier, it copies the default 0.0.
	/// </summary>
	internal static void CopyProfileFloorMin()
	{
		ProfileFloorMinCopy = ProfileFloorMin;
	}

	/// <summary>
	/// Accepts factors from the smallest normal double, 2.2250738585072014E-308, up to but not
	/// including double.MaxValue, and records ErrorNone for them. Example: 5.0 records ErrorNone
	/// and 1e-310 records ErrorUnderflow.
	/// </summary>
	internal static ErrorCode CheckScaleFactor(double factor)
	{
		if (factor >= 2.2250738585072014E-308 && factor < double.MaxValue)
		{
			return SetLastErrorCode(ErrorCode.ErrorNone);
		}
		// A negative factor returns the stored code without writing it, so the caller sees
		// whatever an earlier call left there.
		if (factor < 0.0)
		{
			return GetLastErrorCode();
		}
		// Zero and subnormal factors reach this branch.
		if (factor < 2.2250738585072014E-308)
		{
			return SetLastErrorCode(ErrorCode.ErrorUnderflow);
		}
		// double.MaxValue and positive infinity end here, and so does NaN, because every
		// comparison with NaN is false.
		return SetLastErrorCode(ErrorCode.ErrorOverflow);
	}

	/// <summary>
	/// The same Init and Copy pair as for ProfileFloorMin, here for Infinity002; each later
	/// numbered pair repeats it.
	/// </summary>
	internal static void InitInfinity002()
	{
		Infinity002 = double.PositiveInfinity;
	}

	/// <summary>
	/// Copies infinity only if InitInfinity002 has already run; otherwise the copy receives 0.0.
	/// </summary>
	internal static void CopyInfinity002()
	{
		InfinityCopy002 = Infinity002;
	}

	internal unsafe static ErrorCode DomainDefaultOperation(NativeRecord2112* domain)
	{
		return cob(domain, 0);
	}

	internal static void InitInfinity003()
	{
		Infinity003 = double.PositiveInfinity;
	}

	internal static void CopyInfinity003()
	{
		InfinityCopy003 = Infinity003;
	}

	internal static void InitInfinity004()
	{
		Infinity004 = double.PositiveInfinity;
	}

	internal static void CopyInfinity004()
	{
		InfinityCopy004 = Infinity004;
	}

	internal static void InitInfinity005()
	{
		Infinity005 = double.PositiveInfinity;
	}

	internal static void CopyInfinity005()
	{
		InfinityCopy005 = Infinity005;
	}

	internal static void InitInfinity006()
	{
		Infinity006 = double.PositiveInfinity;
	}

	internal static void CopyInfinity006()
	{
		InfinityCopy006 = Infinity006;
	}

	internal static void InitInfinity007()
	{
		Infinity007 = double.PositiveInfinity;
	}

	internal static void CopyInfinity007()
	{
		InfinityCopy007 = Infinity007;
	}

	/// <summary>
	/// Refuses the all-ones size before malloc is called: CheckedAdd, the CheckedMultiply helpers,
	/// CopyVertexList and CopyNodeList turn an overflowing size into all-ones, so an overflow
	/// arrives here as a refusal and not as a small wrapped allocation. Every path records a code,
	/// including ErrorNone on success, which clears any stale error from an earlier call.
	/// </summary>
	internal unsafe static void* AllocateMemory(ulong size)
	{
		if (size == 18446744073709551615uL)
		{
			SetLastErrorCode(ErrorCode.ErrorNoMemory);
			return null;
		}
		void* ptr = malloc(size);
		if (ptr == null)
		{
			SetLastErrorCode(ErrorCode.ErrorNoMemory);
		}
		else
		{
			SetLastErrorCode(ErrorCode.ErrorNone);
		}
		return ptr;
	}

	/// <summary>
	/// A null pointer makes this a plain AllocateMemory call. For an existing block, the all-ones
	/// size is refused without touching the block. A failed realloc also leaves the old block
	/// allocated and owned by the caller and records ErrorNoMemory. After a success only the
	/// returned pointer may be used.
	/// </summary>
	internal unsafe static void* ReallocateBlock(void* pointer, ulong size)
	{
		if (pointer == null)
		{
			return AllocateMemory(size);
		}
		if (size == 18446744073709551615uL)
		{
			SetLastErrorCode(ErrorCode.ErrorNoMemory);
			return null;
		}
		void* ptr = realloc(pointer, size);
		if (ptr == null)
		{
			SetLastErrorCode(ErrorCode.ErrorNoMemory);
		}
		else
		{
			SetLastErrorCode(ErrorCode.ErrorNone);
		}
		return ptr;
	}

	/// <summary>
	/// Allocates strlen(s) + 1 bytes so that the copy keeps its terminating zero, then copies with
	/// strcpy; example: "abc" takes 4 bytes. The copy belongs to the caller and is released with
	/// FreeMemory or FreeString. On allocation failure null is returned with ErrorNoMemory already
	/// recorded by AllocateMemory.
	/// </summary>
	internal unsafe static sbyte* DuplicateString(sbyte* s)
	{
		ulong num = strlen(s) + 1;
		ulong size;
		if (num <= ulong.MaxValue)
		{
			size = num;
		}
		else
		{
			ulong num2 = ulong.MaxValue;
			size = num2;
		}
		sbyte* ptr = (sbyte*)AllocateMemory(size);
		if (ptr == null)
		{
			return null;
		}
		return strcpy(ptr, s);
	}

	internal unsafe static sbyte* DuplicateFileName(sbyte* file_name)
	{
		return DuplicateString(file_name);
	}

	internal static void InitInfinity008()
	{
		Infinity008 = double.PositiveInfinity;
	}

	internal static void CopyInfinity008()
	{
		InfinityCopy008 = Infinity008;
	}

	/// <summary>
	/// Halves the value at least once, then keeps halving while coq(table, value) is still at least
	/// epsilon, and returns the first halved value for which coq falls below epsilon. Example:
	/// starting from 1.0, the candidates are 0.5, 0.25, 0.125 and so on until coq drops under 1.0.
	/// </summary>
	internal unsafe static double FindMachineEpsilon(NativeBlock128* table, double epsilon)
	{
		double num = epsilon;
		do
		{
			num *= 0.5;
		}
		while (coq(table, num) >= epsilon);
		return num;
	}

	internal static void InitInfinity009()
	{
		Infinity009 = double.PositiveInfinity;
	}

	internal static void CopyInfinity009()
	{
		InfinityCopy009 = Infinity009;
	}

	internal static void InitInfinity010()
	{
		Infinity010 = double.PositiveInfinity;
	}

	internal static void CopyInfinity010()
	{
		InfinityCopy010 = Infinity010;
	}

	internal static void InitInfinity011()
	{
		Infinity011 = double.PositiveInfinity;
	}

	internal static void CopyInfinity011()
	{
		InfinityCopy011 = Infinity011;
	}

	internal static void InitInfinity012()
	{
		Infinity012 = double.PositiveInfinity;
	}

	internal static void CopyInfinity012()
	{
		InfinityCopy012 = Infinity012;
	}

	/// <summary>
	/// Returns s1 * s2, or all-ones when the product would exceed ulong.MaxValue; this is detected
	/// by comparing s2 with ulong.MaxValue / s1 before multiplying. Example: 2^32 times 2^32 fails
	/// because ulong.MaxValue / 2^32 is 4294967295, while 1000 times 8 gives 8000. The all-ones
	/// result is the size AllocateMemory refuses, and the detour through long only reinterprets the
	/// bits.
	/// </summary>
	internal static ulong CheckedMultiplyA(ulong s1, ulong s2)
	{
		long num;
		if (s2 > ulong.MaxValue / s1)
		{
			num = -1L;
		}
		else
		{
			num = (long)(s1 * s2);
		}
		return (ulong)num;
	}

	internal static void InitInfinity013()
	{
		Infinity013 = double.PositiveInfinity;
	}

	internal static void CopyInfinity013()
	{
		InfinityCopy013 = Infinity013;
	}

	/// <summary>
	/// Maps an unordered pair to one index by putting the larger value in the row term: with r =
	/// max(i, j) and c = min(i, j) the result is c + (r + 3) * r / 2 + 1, so (i, j) and (j, i)
	/// agree. Example: (2, 1) and (1, 2) both give 1 + 5 + 1 = 7, (0, 0) gives 1 and (1, 0) gives
	/// 3.
	/// </summary>
	internal unsafe static ulong TriangularIndexA(NativeBlock128* table, ulong i, ulong j)
	{
		if (j <= i)
		{
			return j + ((i + 3) * i >> 1) + 1;
		}
		return i + ((j + 3) * j >> 1) + 1;
	}

	internal static void InitInfinity014()
	{
		Infinity014 = double.PositiveInfinity;
	}

	internal static void CopyInfinity014()
	{
		InfinityCopy014 = Infinity014;
	}

	/// <summary>
	/// Builds a table from first with hhh11693, applies hhh10179 with node, then merges second into
	/// it through CombineTables under control. The table is returned only when both later steps
	/// succeed; otherwise it is released with hhh10945 and null returned, so the caller never owns
	/// a half-built table. If hhh11693 itself fails there is nothing to release.
	/// </summary>
	internal unsafe static NativeBlock128* CreateNodeTable(NativeRecord576* node, NativeBlock128* first, NativeBlock128* second, NativeBlock104* control)
	{
		NativeBlock128* ptr = hhh11693(first, 0);
		if (ptr == null)
		{
			return null;
		}
		if (hhh10179(ptr, node) == hhh13195.Success && CombineTables(ptr, second, control) == ErrorCode.ErrorNone)
		{
			return ptr;
		}
		hhh10945(ptr);
		return null;
	}

	internal static void InitInfinity015()
	{
		Infinity015 = double.PositiveInfinity;
	}

	internal static void CopyInfinity015()
	{
		InfinityCopy015 = Infinity015;
	}

	internal static void InitInfinity016()
	{
		Infinity016 = double.PositiveInfinity;
	}

	internal static void CopyInfinity016()
	{
		InfinityCopy016 = Infinity016;
	}

	/// <summary>
	/// Passes no window, no access token and flag 0 to SHGetFolderPathW; fid selects the folder and
	/// its path is written as a wide string into the caller's buffer. The shell's status comes back
	/// unchanged, zero on success.
	/// </summary>
	internal unsafe static int GetFolderPath(int fid, char* path)
	{
		return SHGetFolderPathW(null, fid, null, 0u, path);
	}

	internal unsafe static void ResetCurrentOwnerHandle()
	{
		CurrentOwnerHandle = null;
	}

	internal static void InitInfinity017()
	{
		Infinity017 = double.PositiveInfinity;
	}

	internal static void CopyInfinity017()
	{
		InfinityCopy017 = Infinity017;
	}

	/// <summary>
	/// SwitchLocale returns the locale to restore. A null means nothing was switched and its error code
	/// stands. The check runs in between, and the locale is restored before the result is examined.
	/// </summary>
	internal unsafe static ErrorCode CheckNameWithLocale(sbyte* name, int kind)
	{
		sbyte* ptr = SwitchLocale();
		if (ptr == null)
		{
			return GetLastErrorCode();
		}
		// cqb's answer is saved so the locale can be restored before it is examined, and the
		// restore therefore happens on both outcomes.
		int num = cqb(name, kind);
		RestoreLocale(ptr);
		if (num == 0)
		{
			return SetLastErrorCode(ErrorCode.ErrorInvalidName);
		}
		return ErrorCode.ErrorNone;
	}

	internal static void InitInfinity018()
	{
		Infinity018 = double.PositiveInfinity;
	}

	internal static void CopyInfinity018()
	{
		InfinityCopy018 = Infinity018;
	}

	internal unsafe static NativeRecord576* NodeLookup(NativeRecord576* node)
	{
		return hhh11792(node);
	}

	internal static void InitInfinity019()
	{
		Infinity019 = double.PositiveInfinity;
	}

	internal static void CopyInfinity019()
	{
		InfinityCopy019 = Infinity019;
	}

	/// <summary>
	/// SetClassData and GetClassData view w_class as a NativeRecord2112, the same record type that
	/// CreateDomain returns, so one pair of hhh routines serves both.
	/// </summary>
	internal unsafe static ErrorCode SetClassData(NativeBlock2112* w_class, void* data)
	{
		return hhh7898((NativeRecord2112*)w_class, data);
	}

	internal unsafe static void* GetClassData(NativeBlock2112* w_class)
	{
		return hhh7426((NativeRecord2112*)w_class);
	}

	internal static void InitInfinity020()
	{
		Infinity020 = double.PositiveInfinity;
	}

	internal static void CopyInfinity020()
	{
		InfinityCopy020 = Infinity020;
	}

	internal static void InitInfinity021()
	{
		Infinity021 = double.PositiveInfinity;
	}

	internal static void CopyInfinity021()
	{
		InfinityCopy021 = Infinity021;
	}

	internal static void InitInfinity022()
	{
		Infinity022 = double.PositiveInfinity;
	}

	internal static void CopyInfinity022()
	{
		InfinityCopy022 = Infinity022;
	}

	internal static void InitInfinity023()
	{
		Infinity023 = double.PositiveInfinity;
	}

	internal static void CopyInfinity023()
	{
		InfinityCopy023 = Infinity023;
	}

	internal static void InitInfinity024()
	{
		Infinity024 = double.PositiveInfinity;
	}

	internal static void CopyInfinity024()
	{
		InfinityCopy024 = Infinity024;
	}

	internal static void InitInfinity025()
	{
		Infinity025 = double.PositiveInfinity;
	}

	internal static void CopyInfinity025()
	{
		InfinityCopy025 = Infinity025;
	}

	/// <summary>
	/// The same saturating product as CheckedMultiplyA. Example: 3 and 5 give 15, and any pair
	/// whose true product exceeds 18446744073709551615 gives exactly that all-ones value.
	/// </summary>
	internal static ulong CheckedMultiplyB(ulong s1, ulong s2)
	{
		long num;
		if (s2 > ulong.MaxValue / s1)
		{
			num = -1L;
		}
		else
		{
			num = (long)(s1 * s2);
		}
		return (ulong)num;
	}

	/// <summary>
	/// Copies VertexListLength(vertices) + 1 pointers. 2305843009213693951 is ulong.MaxValue/8; above it
	/// the byte count would overflow, so the size becomes all-ones and AllocateMemory refuses it.
	/// </summary>
	internal unsafe static NativeRecord32B** CopyVertexList(NativeRecord32B** vertices)
	{
		ulong num = VertexListLength(vertices) + 1;
		long size;
		if (num > 2305843009213693951L)
		{
			size = -1L;
		}
		else
		{
			size = (long)num * 8L;
		}
		NativeRecord32B** ptr = (NativeRecord32B**)AllocateMemory((ulong)size);
		if (ptr == null)
		{
			return null;
		}
		// With 3 vertices, 4 pointers or 32 bytes are allocated and copied. The copy belongs to
		// the caller.
		return (NativeRecord32B**)CopyMemory(ptr, vertices, num * 8);
	}

	internal static void InitInfinity026()
	{
		Infinity026 = double.PositiveInfinity;
	}

	internal static void CopyInfinity026()
	{
		InfinityCopy026 = Infinity026;
	}

	/// <summary>
	/// The same symmetric pair index as TriangularIndexA. Example: (3, 3) gives 3 + 9 + 1 = 13, and
	/// (0, 3) gives 0 + 9 + 1 = 10.
	/// </summary>
	internal unsafe static ulong TriangularIndexB(NativeBlock128* table, ulong i, ulong j)
	{
		if (j <= i)
		{
			return j + ((i + 3) * i >> 1) + 1;
		}
		return i + ((j + 3) * j >> 1) + 1;
	}

	internal static void InitInfinity027()
	{
		Infinity027 = double.PositiveInfinity;
	}

	internal static void CopyInfinity027()
	{
		InfinityCopy027 = Infinity027;
	}

	internal static void InitInfinity028()
	{
		Infinity028 = double.PositiveInfinity;
	}

	internal static void CopyInfinity028()
	{
		InfinityCopy028 = Infinity028;
	}

	internal static void InitInfinity029()
	{
		Infinity029 = double.PositiveInfinity;
	}

	internal static void CopyInfinity029()
	{
		InfinityCopy029 = Infinity029;
	}

	internal static void InitInfinity030()
	{
		Infinity030 = double.PositiveInfinity;
	}

	internal static void CopyInfinity030()
	{
		InfinityCopy030 = Infinity030;
	}

	internal static void InitInfinity031()
	{
		Infinity031 = double.PositiveInfinity;
	}

	internal static void CopyInfinity031()
	{
		InfinityCopy031 = Infinity031;
	}

	internal static void InitInfinity032()
	{
		Infinity032 = double.PositiveInfinity;
	}

	internal static void CopyInfinity032()
	{
		InfinityCopy032 = Infinity032;
	}

	/// <summary>
	/// Splits the rectangle [x1, x2] × [y1, y2] by the line x + y = K and writes to A1 the fraction
	/// of its area where x + y &lt; K, and to A2 the rest; the two sum to 1 in every branch.
	/// Example: x1 = y1 = 0, x2 = y2 = 2 and K = 1 give A1 = 1 · 0.5 · 1 / 4 = 0.125, a triangle of
	/// area 0.5 out of 4, and A2 = 0.875.
	/// </summary>
	internal unsafe static void SplitRectangleByLine(double x1, double y1, double x2, double y2, double K, double* A1, double* A2)
	{
		// A lower edge at or below -MaxValue is replaced by a point just under the upper edge: 10
		// % of |x2| plus 2.2204460492503131E-16 below it, so x2 = 10 gives x1 = 9 - 2.22e-16.
		// Upper edges get the mirrored treatment further down, but only when the quick tests have
		// not already decided the result.
		if (x1 <= -1.7976931348623157E+308)
		{
			x1 = x2 - AbsoluteValue(x2) * 0.1 - 2.2204460492503131E-16;
		}
		if (y1 <= -1.7976931348623157E+308)
		{
			y1 = y2 - AbsoluteValue(y2) * 0.1 - 2.2204460492503131E-16;
		}
		double num = x1 + y1 - K;
		double num2;
		double num3;
		double num4;
		double num5;
		// num is the line's value at the lower-left corner; if that corner already has x + y ≥ K,
		// the whole rectangle is on the A2 side.
		if (num >= 0.0)
		{
			*A1 = 0.0;
			*A2 = 1.0;
		}
		else
		{
			if (x2 >= double.MaxValue)
			{
				x2 = AbsoluteValue(x1) * 0.1 + x1 + 2.2204460492503131E-16;
			}
			if (y2 >= double.MaxValue)
			{
				y2 = AbsoluteValue(y1) * 0.1 + y1 + 2.2204460492503131E-16;
			}
			num5 = x2 + y2 - K;
			// If the upper-right corner has x + y ≤ K, the whole rectangle is on the A1 side.
			if (num5 <= 0.0)
			{
				*A1 = 1.0;
				*A2 = 0.0;
			}
			else
			{
				// num4 and num3 are the line's values at the upper-left and lower-right corners,
				// and their signs tell whether the line cuts off a corner triangle or crosses two
				// opposite sides.
				num4 = x1 + y2 - K;
				num3 = y1 + x2 - K;
				num2 = x2 - x1;
				double num6 = y2 - y1;
				double num7;
				double num8;
				if (num4 >= 0.0)
				{
					if (num3 >= 0.0)
					{
						// Both of those corners are on or above the line, so the A1 side is the
						// triangle at the lower-left corner with legs of length -num; its area
						// num² / 2 is divided by the rectangle's area.
						double num9 = num * 0.5 * num / (num6 * num2);
						*A1 = num9;
						*A2 = 1.0 - num9;
					}
					else
					{
						// The line crosses the left and right sides, so the fractions are average
						// heights over the height num6. Example: x1 = 0, x2 = 1, y1 = 0, y2 = 4, K
						// = 2 give num3 = -1, num4 = 2, A1 = (0.5 + 1) / 4 = 0.375 and A2 = (0.5 +
						// 2) / 4 = 0.625.
						num7 = num2 * 0.5;
						*A1 = (num7 - num3) / num6;
						*A2 = (num7 + num4) / num6;
					}
				}
				else if (num3 <= 0.0)
				{
					// Both of those corners are on or below the line, so the A2 side is the
					// triangle at the upper-right corner with legs of length num5.
					num8 = num5 * 0.5 * num5 / (num6 * num2);
					*A2 = num8;
					*A1 = 1.0 - num8;
				}
				else
				{
					// The line crosses the top and bottom sides, so the fractions are measured
					// against the width num2.
					num7 = num6 * 0.5;
					*A1 = (num7 - num4) / num2;
					*A2 = (num7 + num3) / num2;
				}
			}
		}
	}

	internal static void InitInfinity033()
	{
		Infinity033 = double.PositiveInfinity;
	}

	internal static void CopyInfinity033()
	{
		InfinityCopy033 = Infinity033;
	}

	internal static void InitInfinity034()
	{
		Infinity034 = double.PositiveInfinity;
	}

	internal static void CopyInfinity034()
	{
		InfinityCopy034 = Infinity034;
	}

	/// <summary>
	/// A null buffer returns 0 without calling cuk, whatever crc and len are; otherwise crc, buf
	/// and len go to cuk unchanged.
	/// </summary>
	internal unsafe static uint crc32(uint crc, byte* buf, uint len)
	{
		if (buf == null)
		{
			return 0u;
		}
		return cuk(crc, buf, len);
	}

	internal static void InitInfinity035()
	{
		Infinity035 = double.PositiveInfinity;
	}

	internal static void CopyInfinity035()
	{
		InfinityCopy035 = Infinity035;
	}

	internal unsafe static NativeRecord48A* CreateClassCollection()
	{
		return hhh12223(null);
	}

	internal static void InitInfinity036()
	{
		Infinity036 = double.PositiveInfinity;
	}

	internal static void CopyInfinity036()
	{
		InfinityCopy036 = Infinity036;
	}

	internal static void InitInfinity037()
	{
		Infinity037 = double.PositiveInfinity;
	}

	internal static void CopyInfinity037()
	{
		InfinityCopy037 = Infinity037;
	}

	/// <summary>
	/// Runs cuw, then cva only when use_evidence is non-zero, then cuz, which always comes last.
	/// PrepareControlFull differs only in calling cvb unconditionally as the middle step.
	/// </summary>
	internal unsafe static void PrepareControlWithEvidence(NativeBlock104* control, int use_evidence)
	{
		cuw(control);
		if (use_evidence != 0)
		{
			cva(control);
		}
		cuz(control);
	}

	internal unsafe static void PrepareControlFull(NativeBlock104* control)
	{
		cuw(control);
		cvb(control);
		cuz(control);
	}

	internal static void InitInfinity038()
	{
		Infinity038 = double.PositiveInfinity;
	}

	internal static void CopyInfinity038()
	{
		InfinityCopy038 = Infinity038;
	}

	internal unsafe static NativeRecord2112* CreateDomain()
	{
		return hhh13023(null);
	}

	internal static void InitInfinity039()
	{
		Infinity039 = double.PositiveInfinity;
	}

	internal static void CopyInfinity039()
	{
		InfinityCopy039 = Infinity039;
	}

	internal static void InitInfinity040()
	{
		Infinity040 = double.PositiveInfinity;
	}

	internal static void CopyInfinity040()
	{
		InfinityCopy040 = Infinity040;
	}

	internal static void InitInfinity041()
	{
		Infinity041 = double.PositiveInfinity;
	}

	internal static void CopyInfinity041()
	{
		InfinityCopy041 = Infinity041;
	}

	/// <summary>
	/// Saturating sum: when s1 + s2 would wrap, which is detected as s2 &gt; ulong.MaxValue - s1,
	/// all-ones is returned. Example: ulong.MaxValue - 5 plus 10 gives all-ones, and 7 plus 9 gives
	/// 16.
	/// </summary>
	internal static ulong CheckedAdd(ulong s1, ulong s2)
	{
		long num;
		if (s2 > ulong.MaxValue - s1)
		{
			num = -1L;
		}
		else
		{
			num = (long)(s1 + s2);
		}
		return (ulong)num;
	}

	internal static void InitInfinity042()
	{
		Infinity042 = double.PositiveInfinity;
	}

	internal static void CopyInfinity042()
	{
		InfinityCopy042 = Infinity042;
	}

	internal static void InitInfinity043()
	{
		Infinity043 = double.PositiveInfinity;
	}

	internal static void CopyInfinity043()
	{
		InfinityCopy043 = Infinity043;
	}

	internal static void InitInfinity044()
	{
		Infinity044 = double.PositiveInfinity;
	}

	internal static void CopyInfinity044()
	{
		InfinityCopy044 = Infinity044;
	}

	/// <summary>
	/// Saturating product like CheckedMultiplyA. Example: 4 times 2^62 fails because ulong.MaxValue
	/// / 4 is 2^62 - 1, while 4 times 2^61 gives 2^63.
	/// </summary>
	internal static ulong CheckedMultiplyC(ulong s1, ulong s2)
	{
		long num;
		if (s2 > ulong.MaxValue / s1)
		{
			num = -1L;
		}
		else
		{
			num = (long)(s1 * s2);
		}
		return (ulong)num;
	}

	/// <summary>
	/// Returns 1 for primes and 0 otherwise, by trial division. An even n is settled at once, with
	/// 2 the only even prime, and an odd n is divided by 3, 5, 7 and so on up to the integer part
	/// of its square root, returning 0 at the first exact division. Example: 91 has root 9.5, and
	/// 91 % 7 == 0 gives 0; 97 survives 3, 5, 7 and 9 and gives 1.
	/// </summary>
	internal static int IsPrimeUlong(ulong n)
	{
		if ((n & 1) == 0 || (n & 3) == 0)
		{
			if (n == 2)
			{
				return 1;
			}
			return 0;
		}
		ulong num = (ulong)(long)SquareRoot(n);
		for (ulong num2 = 3uL; num2 <= num; num2 += 2)
		{
			if (n % num2 == 0)
			{
				return 0;
			}
		}
		return 1;
	}

	/// <summary>
	/// Frees only the row array itself, and only when it is non-null; the strings it points to are
	/// not touched here.
	/// </summary>
	internal unsafe static void FreeRow(sbyte** row, ulong size)
	{
		if (row != null)
		{
			FreeMemory(row);
		}
	}

	/// <summary>
	/// On a non-zero status, hhh7903 runs on the affected column first and the status is recorded
	/// afterwards, so the code left behind is hhh5458's even if hhh7903 stores one of its own. A
	/// success returns ErrorNone without writing the stored code.
	/// </summary>
	internal unsafe static ErrorCode SetDataItem(NativeBlock80* data_set, ulong row, ulong column, sbyte* data)
	{
		ErrorCode status = hhh5458(data_set, row, column, data);
		if (status != 0)
		{
			hhh7903(data_set, column);
			return SetLastErrorCode(status);
		}
		return ErrorCode.ErrorNone;
	}

	/// <summary>
	/// cwu reports success with a non-zero result, and zero becomes ErrorInvalidNumber. Both paths
	/// record a code, so a successful parse also clears an older error; ParseDoubleValueAlternate
	/// does the same with cww.
	/// </summary>
	internal unsafe static ErrorCode ParseDoubleValue(sbyte* data, double* result)
	{
		if (cwu(data, result) == 0)
		{
			return SetLastErrorCode(ErrorCode.ErrorInvalidNumber);
		}
		return SetLastErrorCode(ErrorCode.ErrorNone);
	}

	internal unsafe static ErrorCode ParseDoubleValueAlternate(sbyte* data, double* result)
	{
		if (cww(data, result) == 0)
		{
			return SetLastErrorCode(ErrorCode.ErrorInvalidNumber);
		}
		return SetLastErrorCode(ErrorCode.ErrorNone);
	}

	/// <summary>
	/// The first 8 bytes of a data set hold its column count, read here as a long. A null set, or a
	/// column at or past that count, records ErrorUsage and returns -1 without calling cwy.
	/// Example: with 3 columns, column 2 is passed on and column 3 is rejected.
	/// </summary>
	internal unsafe static int GetColumnType(NativeBlock80* data_set, ulong column)
	{
		ErrorCode status;
		if (data_set != null && column < (ulong)(*(long*)data_set))
		{
			status = ErrorCode.ErrorNone;
		}
		else
		{
			status = ErrorCode.ErrorUsage;
		}
		if (SetLastErrorCode(status) != 0)
		{
			return -1;
		}
		return cwy(data_set, column);
	}

	/// <summary>
	/// qsort-style comparator for two doubles, returning -1, 1 or 0 for less, greater and neither.
	/// Because comparisons with NaN are false, a NaN compares equal to every value.
	/// </summary>
	internal unsafe static int CompareDoubles(void* a, void* b)
	{
		double* ptr = (double*)a;
		double num = *(double*)b;
		double num2 = *ptr;
		int result;
		if (num2 < num)
		{
			result = -1;
		}
		else
		{
			int num3;
			if (num2 > num)
			{
				num3 = 1;
			}
			else
			{
				num3 = 0;
			}
			result = num3;
		}
		return result;
	}

	/// <summary>
	/// Scales n from the range N onto bucketCount buckets, rounding half up, and then keeps the
	/// result within 1 to bucketCount - 1. Example: n = 3, N = 10, bucketCount = 4 gives 1.2 + 0.5,
	/// which becomes 1; n = 0 gives 0, raised to 1; n = 10 gives 4.5, which becomes 4, equals
	/// bucketCount and is lowered to 3.
	/// </summary>
	internal static ulong ComputeRoundedCount(ulong n, ulong N, ulong bucketCount)
	{
		ulong num = (ulong)(long)((double)n * (double)bucketCount / (double)N + 0.5);
		ulong result;
		if (num == 0)
		{
			result = 1uL;
		}
		else
		{
			ulong num2;
			if (num == bucketCount)
			{
				num2 = num - 1;
			}
			else
			{
				num2 = num;
			}
			result = num2;
		}
		return result;
	}

	internal unsafe static ErrorCode AddCasesFromDataSet(NativeRecord2112* domain, NativeBlock80* data_set, ulong first_row, ulong rowCount)
	{
		return hhh13835(domain, data_set, first_row, rowCount, 0);
	}

	/// <summary>
	/// A negative state index is refused with ErrorInvalidState before the cast to ulong, which
	/// would otherwise turn -1 into a huge index.
	/// </summary>
	internal unsafe static ErrorCode SetCaseStateChecked(NativeRecord576* node, ulong case_index, long state_index)
	{
		if (state_index < 0)
		{
			return SetLastErrorCode(ErrorCode.ErrorInvalidState);
		}
		return hhh12283(node, case_index, (ulong)state_index);
	}

	internal static void InitInfinity045()
	{
		Infinity045 = double.PositiveInfinity;
	}

	internal static void CopyInfinity045()
	{
		InfinityCopy045 = Infinity045;
	}

	internal static ulong CheckedMultiplyD(ulong s1, ulong s2)
	{
		long num;
		if (s2 > ulong.MaxValue / s1)
		{
			num = -1L;
		}
		else
		{
			num = (long)(s1 * s2);
		}
		return (ulong)num;
	}

	internal unsafe static double GetNodeTimeValueFirst(NativeRecord576* node, ulong time)
	{
		return cxx(node, time, 0uL);
	}

	internal unsafe static double GetNodeTimeValueSecond(NativeRecord576* node, ulong time)
	{
		return cxx(node, time, 1uL);
	}

	/// <summary>
	/// Copies aqg into the fixed-address field, so code holding StaticTable03's address sees the
	/// value from then on.
	/// </summary>
	internal static void InitStaticTable03()
	{
		StaticTable03 = aqg;
	}

	internal static void InitInfinity046()
	{
		Infinity046 = double.PositiveInfinity;
	}

	internal static void CopyInfinity046()
	{
		InfinityCopy046 = Infinity046;
	}

	internal static void InitInfinity047()
	{
		Infinity047 = double.PositiveInfinity;
	}

	internal static void CopyInfinity047()
	{
		InfinityCopy047 = Infinity047;
	}

	internal static void InitInfinity048()
	{
		Infinity048 = double.PositiveInfinity;
	}

	internal static void CopyInfinity048()
	{
		InfinityCopy048 = Infinity048;
	}

	internal static void InitInfinity049()
	{
		Infinity049 = double.PositiveInfinity;
	}

	internal static void CopyInfinity049()
	{
		InfinityCopy049 = Infinity049;
	}

	internal static void InitInfinity050()
	{
		Infinity050 = double.PositiveInfinity;
	}

	internal static void CopyInfinity050()
	{
		InfinityCopy050 = Infinity050;
	}

	internal static void InitInfinity051()
	{
		Infinity051 = double.PositiveInfinity;
	}

	internal static void CopyInfinity051()
	{
		InfinityCopy051 = Infinity051;
	}

	internal static void InitInfinity052()
	{
		Infinity052 = double.PositiveInfinity;
	}

	internal static void CopyInfinity052()
	{
		InfinityCopy052 = Infinity052;
	}

	internal static void InitInfinity053()
	{
		Infinity053 = double.PositiveInfinity;
	}

	internal static void CopyInfinity053()
	{
		InfinityCopy053 = Infinity053;
	}

	internal static void InitInfinity054()
	{
		Infinity054 = double.PositiveInfinity;
	}

	internal static void CopyInfinity054()
	{
		InfinityCopy054 = Infinity054;
	}

	internal static void InitInfinity055()
	{
		Infinity055 = double.PositiveInfinity;
	}

	internal static void CopyInfinity055()
	{
		InfinityCopy055 = Infinity055;
	}

	internal static void InitInfinity056()
	{
		Infinity056 = double.PositiveInfinity;
	}

	internal static void CopyInfinity056()
	{
		InfinityCopy056 = Infinity056;
	}

	/// <summary>
	/// Builds a temporary object from A and B with hhh11351, runs czs on it and releases it with
	/// hhh12185 whatever czs returned. If the object cannot be built, nothing is released and the
	/// stored code is returned; RunTableOperationAlternate follows the same pattern with dqr.
	/// </summary>
	internal unsafe static ErrorCode RunTableOperation(NativeBlock128* A, NativeBlock128* B)
	{
		NativeBlock104* ptr = hhh11351(A, 0L, B, 0L, 0);
		if (ptr == null)
		{
			return GetLastErrorCode();
		}
		ErrorCode result = czs(ptr);
		hhh12185(ptr);
		return result;
	}

	internal static void InitInfinity057()
	{
		Infinity057 = double.PositiveInfinity;
	}

	internal static void CopyInfinity057()
	{
		InfinityCopy057 = Infinity057;
	}

	internal static void InitInfinity058()
	{
		Infinity058 = double.PositiveInfinity;
	}

	internal static void CopyInfinity058()
	{
		InfinityCopy058 = Infinity058;
	}

	internal static void InitInfinity059()
	{
		Infinity059 = double.PositiveInfinity;
	}

	internal static void CopyInfinity059()
	{
		InfinityCopy059 = Infinity059;
	}

	internal static void InitInfinity060()
	{
		Infinity060 = double.PositiveInfinity;
	}

	internal static void CopyInfinity060()
	{
		InfinityCopy060 = Infinity060;
	}

	internal static void InitInfinity061()
	{
		Infinity061 = double.PositiveInfinity;
	}

	internal static void CopyInfinity061()
	{
		InfinityCopy061 = Infinity061;
	}

	/// <summary>
	/// The inclusive and exclusive variants both forward to dam and differ only in the last
	/// argument, 1 here and 0 in CollectNodesExclusive.
	/// </summary>
	internal unsafe static NativeRecord576** CollectNodesInclusive(NativeRecord2112* domain, NativeRecord576** source, NativeRecord576** hard, NativeRecord576** soft)
	{
		return dam(domain, source, hard, soft, 1);
	}

	internal unsafe static NativeRecord576** CollectNodesExclusive(NativeRecord2112* domain, NativeRecord576** source, NativeRecord576** hard, NativeRecord576** soft)
	{
		return dam(domain, source, hard, soft, 0);
	}

	internal static void InitInfinity062()
	{
		Infinity062 = double.PositiveInfinity;
	}

	internal static void CopyInfinity062()
	{
		InfinityCopy062 = Infinity062;
	}

	/// <summary>
	/// The same symmetric pair index as TriangularIndexA. Example: (3, 0) and (0, 3) both give 0 +
	/// 9 + 1 = 10.
	/// </summary>
	internal unsafe static ulong TriangularIndexC(NativeBlock128* table, ulong i, ulong j)
	{
		if (j <= i)
		{
			return j + ((i + 3) * i >> 1) + 1;
		}
		return i + ((j + 3) * j >> 1) + 1;
	}

	/// <summary>
	/// Differs from the TriangularIndex methods when either index is zero: it then returns (n + 3)
	/// * n / 2 for the other index n, one less than TriangularIndexA gives for (n, 0). Example: (2,
	/// 0) and (0, 2) give 5 and (0, 0) gives 0, while (2, 1) still gives 7.
	/// </summary>
	internal unsafe static ulong TriangularOffset(NativeBlock128* table, ulong i, ulong j)
	{
		ulong num2;
		if (i != 0)
		{
			if (j != 0)
			{
				if (j > i)
				{
					return i + ((j + 3) * j >> 1) + 1;
				}
				return j + ((i + 3) * i >> 1) + 1;
			}
			num2 = i;
		}
		else
		{
			num2 = j;
		}
		return (num2 + 3) * num2 >> 1;
	}

	/// <summary>
	/// Returns GetModelLogLikelihood(domain) − dbw(domain). 1.0 is the failure value, so check the stored code.
	/// </summary>
	internal unsafe static double ComputeAicScore(NativeRecord2112* domain)
	{
		double log_likelihood = GetModelLogLikelihood(domain);
		if (GetLastErrorCode() != ErrorCode.ErrorNone)
		{
			return 1.0;
		}
		return log_likelihood - dbw(domain);
	}

	/// <summary>
	/// Returns GetModelLogLikelihood(domain) − ln(das)·dbw/2. das must be positive, otherwise ErrorUsage and 1.0
	/// result. Example: das = 100, dbw = 4, GetModelLogLikelihood = −50 gives about −59.21.
	/// </summary>
	internal unsafe static double ComputeBicScore(NativeRecord2112* domain)
	{
		double num2;
		// A null domain is given the value 0 without calling das, so it ends in ErrorUsage.
		if (domain != null)
		{
			num2 = das(domain);
		}
		else
		{
			num2 = 0.0;
		}
		ErrorCode status;
		if (num2 > 0.0)
		{
			status = ErrorCode.ErrorNone;
		}
		else
		{
			status = ErrorCode.ErrorUsage;
		}
		if (SetLastErrorCode(status) != 0)
		{
			return 1.0;
		}
		double num3 = GetModelLogLikelihood(domain);
		if (GetLastErrorCode() != ErrorCode.ErrorNone)
		{
			return 1.0;
		}
		// Example with the figures above: ln(100) ≈ 4.605, times 4 · 0.5 = 2, gives a penalty of
		// about 9.21.
		return num3 - NaturalLog(num2) * (dbw(domain) * 0.5);
	}

	internal static void InitInfinity063()
	{
		Infinity063 = double.PositiveInfinity;
	}

	internal static void CopyInfinity063()
	{
		InfinityCopy063 = Infinity063;
	}

	internal static void InitInfinity064()
	{
		Infinity064 = double.PositiveInfinity;
	}

	internal static void CopyInfinity064()
	{
		InfinityCopy064 = Infinity064;
	}

	/// <summary>
	/// Writes the code into Callbacks.HandleRegistry.LastErrorCode and returns it, so a method can
	/// record and test in one expression such as SetLastErrorCode(status) != 0, where 0 is treated
	/// as ErrorNone. The methods here that record errors all do it through this one field, so a
	/// later call can overwrite a code before it is read.
	/// </summary>
	internal static ErrorCode SetLastErrorCode(ErrorCode e)
	{
		Callbacks.HandleRegistry.LastErrorCode = (int)e;
		return e;
	}

	/// <summary>
	/// Reads the code last stored through SetLastErrorCode. Callers rely on it to learn why a
	/// method returned null, -1, 1.0 or all-ones.
	/// </summary>
	internal static ErrorCode GetLastErrorCode()
	{
		return (ErrorCode)Callbacks.HandleRegistry.LastErrorCode;
	}

	internal static void InitInfinity065()
	{
		Infinity065 = double.PositiveInfinity;
	}

	internal static void CopyInfinity065()
	{
		InfinityCopy065 = Infinity065;
	}

	internal static void InitInfinity066()
	{
		Infinity066 = double.PositiveInfinity;
	}

	internal static void CopyInfinity066()
	{
		InfinityCopy066 = Infinity066;
	}

	/// <summary>
	/// Saturating product like CheckedMultiplyA. Example: 2^40 times 2^30 fails because the true
	/// product 2^70 is beyond range, while 2^30 times 2^30 gives 2^60.
	/// </summary>
	internal static ulong CheckedMultiplyE(ulong s1, ulong s2)
	{
		long num;
		if (s2 > ulong.MaxValue / s1)
		{
			num = -1L;
		}
		else
		{
			num = (long)(s1 * s2);
		}
		return (ulong)num;
	}

	/// <summary>
	/// Returns the running sum C(n,0) + C(n,1) + ... + C(n,k). num3 steps through the coefficients
	/// by C(n,i) = C(n,i-1) · (n - i + 1) / i, where the integer division is exact, and num5 adds
	/// each one, saturating to all-ones if the sum would wrap. Example: n = 4, k = 2 gives 1 + 4 +
	/// 6 = 11.
	/// </summary>
	internal static ulong ComputeBinomialCoefficient(ulong n, ulong k)
	{
		ulong num5 = 1uL;
		ulong num3 = 1uL;
		for (ulong num2 = 1uL; num2 <= k; num2++)
		{
			num3 = num3 * n / num2;
			long num;
			if (num3 > ulong.MaxValue - num5)
			{
				num = -1L;
			}
			else
			{
				num = (long)(num3 + num5);
			}
			num5 = (ulong)num;
			n--;
		}
		return num5;
	}

	internal unsafe static ErrorCode CompareNodeStates(NativeRecord576* X, ulong x, NativeRecord576* Y, ulong y, ulong count)
	{
		return ddb(X, x, Y, y, count, 0);
	}

	internal static void InitInfinity067()
	{
		Infinity067 = double.PositiveInfinity;
	}

	internal static void CopyInfinity067()
	{
		InfinityCopy067 = Infinity067;
	}

	/// <summary>
	/// Null maps to null. Otherwise strlen gives the byte count and those bytes are decoded as
	/// UTF-8 into a new managed string; the native buffer stays with the caller.
	/// </summary>
	internal unsafe static string ConvertUtf8String(sbyte* str)
	{
		if (str == null)
		{
			return null;
		}
		int byteCount = (int)strlen(str);
		return new string(str, 0, byteCount, Encoding.UTF8);
	}

	/// <summary>
	/// Releases a string from this CRT heap, such as one from DuplicateString; null is ignored.
	/// </summary>
	internal unsafe static void FreeString(sbyte* hstr)
	{
		if (hstr != null)
		{
			FreeMemory(hstr);
		}
	}

	internal static void InitInfinity068()
	{
		Infinity068 = double.PositiveInfinity;
	}

	internal static void CopyInfinity068()
	{
		InfinityCopy068 = Infinity068;
	}

	internal static void InitInfinity069()
	{
		Infinity069 = double.PositiveInfinity;
	}

	internal static void CopyInfinity069()
	{
		InfinityCopy069 = Infinity069;
	}

	internal static void InitInfinity070()
	{
		Infinity070 = double.PositiveInfinity;
	}

	internal static void CopyInfinity070()
	{
		InfinityCopy070 = Infinity070;
	}

	internal static void InitInfinity071()
	{
		Infinity071 = double.PositiveInfinity;
	}

	internal static void CopyInfinity071()
	{
		InfinityCopy071 = Infinity071;
	}

	internal static void InitInfinity072()
	{
		Infinity072 = double.PositiveInfinity;
	}

	internal static void CopyInfinity072()
	{
		InfinityCopy072 = Infinity072;
	}

	internal static void InitInfinity073()
	{
		Infinity073 = double.PositiveInfinity;
	}

	internal static void CopyInfinity073()
	{
		InfinityCopy073 = Infinity073;
	}

	internal static void InitInfinity074()
	{
		Infinity074 = double.PositiveInfinity;
	}

	internal static void CopyInfinity074()
	{
		InfinityCopy074 = Infinity074;
	}

	internal static void InitInfinity075()
	{
		Infinity075 = double.PositiveInfinity;
	}

	internal static void CopyInfinity075()
	{
		InfinityCopy075 = Infinity075;
	}

	internal static void InitInfinity076()
	{
		Infinity076 = double.PositiveInfinity;
	}

	internal static void CopyInfinity076()
	{
		InfinityCopy076 = Infinity076;
	}

	/// <summary>
	/// Both the collection and the name must be non-null, else ErrorUsage and null. With valid
	/// arguments ErrorNone is stored before dep runs, so any code dep records replaces it.
	/// </summary>
	internal unsafe static NativeBlock2112* GetClassByName(NativeRecord48A* cc, sbyte* name)
	{
		ErrorCode status;
		if (cc != null && name != null)
		{
			status = ErrorCode.ErrorNone;
		}
		else
		{
			status = ErrorCode.ErrorUsage;
		}
		if (SetLastErrorCode(status) != 0)
		{
			return null;
		}
		return dep(cc, name);
	}

	internal static void InitInfinity077()
	{
		Infinity077 = double.PositiveInfinity;
	}

	internal static void CopyInfinity077()
	{
		InfinityCopy077 = Infinity077;
	}

	internal static void InitInfinity078()
	{
		Infinity078 = double.PositiveInfinity;
	}

	internal static void CopyInfinity078()
	{
		InfinityCopy078 = Infinity078;
	}

	internal static void InitInfinity079()
	{
		Infinity079 = double.PositiveInfinity;
	}

	internal static void CopyInfinity079()
	{
		InfinityCopy079 = Infinity079;
	}

	internal static void InitInfinity080()
	{
		Infinity080 = double.PositiveInfinity;
	}

	internal static void CopyInfinity080()
	{
		InfinityCopy080 = Infinity080;
	}

	internal static void InitInfinity081()
	{
		Infinity081 = double.PositiveInfinity;
	}

	internal static void CopyInfinity081()
	{
		InfinityCopy081 = Infinity081;
	}

	internal static void InitInfinity082()
	{
		Infinity082 = double.PositiveInfinity;
	}

	internal static void CopyInfinity082()
	{
		InfinityCopy082 = Infinity082;
	}

	internal static void InitInfinity083()
	{
		Infinity083 = double.PositiveInfinity;
	}

	internal static void CopyInfinity083()
	{
		InfinityCopy083 = Infinity083;
	}

	internal static void InitInfinity084()
	{
		Infinity084 = double.PositiveInfinity;
	}

	internal static void CopyInfinity084()
	{
		InfinityCopy084 = Infinity084;
	}

	internal static void InitInfinity085()
	{
		Infinity085 = double.PositiveInfinity;
	}

	internal static void CopyInfinity085()
	{
		InfinityCopy085 = Infinity085;
	}

	internal static void InitInfinity086()
	{
		Infinity086 = double.PositiveInfinity;
	}

	internal static void CopyInfinity086()
	{
		InfinityCopy086 = Infinity086;
	}

	internal static void InitInfinity087()
	{
		Infinity087 = double.PositiveInfinity;
	}

	internal static void CopyInfinity087()
	{
		InfinityCopy087 = Infinity087;
	}

	internal static void InitInfinity088()
	{
		Infinity088 = double.PositiveInfinity;
	}

	internal static void CopyInfinity088()
	{
		InfinityCopy088 = Infinity088;
	}

	internal static void InitInfinity089()
	{
		Infinity089 = double.PositiveInfinity;
	}

	internal static void CopyInfinity089()
	{
		InfinityCopy089 = Infinity089;
	}

	internal static void InitInfinity090()
	{
		Infinity090 = double.PositiveInfinity;
	}

	internal static void CopyInfinity090()
	{
		InfinityCopy090 = Infinity090;
	}

	internal static void InitInfinity091()
	{
		Infinity091 = double.PositiveInfinity;
	}

	internal static void CopyInfinity091()
	{
		InfinityCopy091 = Infinity091;
	}

	internal static void InitInfinity092()
	{
		Infinity092 = double.PositiveInfinity;
	}

	internal static void CopyInfinity092()
	{
		InfinityCopy092 = Infinity092;
	}

	internal static void InitInfinity093()
	{
		Infinity093 = double.PositiveInfinity;
	}

	internal static void CopyInfinity093()
	{
		InfinityCopy093 = Infinity093;
	}

	internal static void InitInfinity094()
	{
		Infinity094 = double.PositiveInfinity;
	}

	internal static void CopyInfinity094()
	{
		InfinityCopy094 = Infinity094;
	}

	internal static void InitInfinity095()
	{
		Infinity095 = double.PositiveInfinity;
	}

	internal static void CopyInfinity095()
	{
		InfinityCopy095 = Infinity095;
	}

	internal static void InitInfinity096()
	{
		Infinity096 = double.PositiveInfinity;
	}

	internal static void CopyInfinity096()
	{
		InfinityCopy096 = Infinity096;
	}

	/// <summary>
	/// The same trial division as IsPrimeUlong. Example: 25 has root 5, so 3 and then 5 are tried,
	/// and 25 % 5 == 0 gives 0.
	/// </summary>
	internal static int IsPrimeCandidate(ulong n)
	{
		if ((n & 1) == 0 || (n & 3) == 0)
		{
			if (n == 2)
			{
				return 1;
			}
			return 0;
		}
		ulong num = (ulong)(long)SquareRoot(n);
		for (ulong num2 = 3uL; num2 <= num; num2 += 2)
		{
			if (n % num2 == 0)
			{
				return 0;
			}
		}
		return 1;
	}

	internal unsafe static NativeRecord576* GetClassNodeByName(NativeBlock2112* w_class, sbyte* name)
	{
		return hhh5738((NativeRecord2112*)w_class, name);
	}

	internal static void InitInfinity097()
	{
		Infinity097 = double.PositiveInfinity;
	}

	internal static void CopyInfinity097()
	{
		InfinityCopy097 = Infinity097;
	}

	internal static void InitInfinity098()
	{
		Infinity098 = double.PositiveInfinity;
	}

	internal static void CopyInfinity098()
	{
		InfinityCopy098 = Infinity098;
	}

	internal static void InitInfinity099()
	{
		Infinity099 = double.PositiveInfinity;
	}

	internal static void CopyInfinity099()
	{
		InfinityCopy099 = Infinity099;
	}

	internal static void InitInfinity100()
	{
		Infinity100 = double.PositiveInfinity;
	}

	internal static void CopyInfinity100()
	{
		InfinityCopy100 = Infinity100;
	}

	internal static void InitInfinity101()
	{
		Infinity101 = double.PositiveInfinity;
	}

	internal static void CopyInfinity101()
	{
		InfinityCopy101 = Infinity101;
	}

	internal static void InitInfinity102()
	{
		Infinity102 = double.PositiveInfinity;
	}

	internal static void CopyInfinity102()
	{
		InfinityCopy102 = Infinity102;
	}

	internal static void InitInfinity103()
	{
		Infinity103 = double.PositiveInfinity;
	}

	internal static void CopyInfinity103()
	{
		InfinityCopy103 = Infinity103;
	}

	internal static void InitInfinity104()
	{
		Infinity104 = double.PositiveInfinity;
	}

	internal static void CopyInfinity104()
	{
		InfinityCopy104 = Infinity104;
	}

	internal static void InitInfinity105()
	{
		Infinity105 = double.PositiveInfinity;
	}

	internal static void CopyInfinity105()
	{
		InfinityCopy105 = Infinity105;
	}

	internal static void InitInfinity106()
	{
		Infinity106 = double.PositiveInfinity;
	}

	internal static void CopyInfinity106()
	{
		InfinityCopy106 = Infinity106;
	}

	internal static void InitInfinity107()
	{
		Infinity107 = double.PositiveInfinity;
	}

	internal static void CopyInfinity107()
	{
		InfinityCopy107 = Infinity107;
	}

	internal static void InitInfinity108()
	{
		Infinity108 = double.PositiveInfinity;
	}

	internal static void CopyInfinity108()
	{
		InfinityCopy108 = Infinity108;
	}

	internal unsafe static void* gzopen(sbyte* path, sbyte* mode)
	{
		return dhq(path, mode, -1, null);
	}

	internal static void InitInfinity109()
	{
		Infinity109 = double.PositiveInfinity;
	}

	internal static void CopyInfinity109()
	{
		InfinityCopy109 = Infinity109;
	}

	internal static void InitInfinity110()
	{
		Infinity110 = double.PositiveInfinity;
	}

	internal static void CopyInfinity110()
	{
		InfinityCopy110 = Infinity110;
	}

	internal static ulong CheckedMultiplyF(ulong s1, ulong s2)
	{
		long num;
		if (s2 > ulong.MaxValue / s1)
		{
			num = -1L;
		}
		else
		{
			num = (long)(s1 * s2);
		}
		return (ulong)num;
	}

	/// <summary>
	/// The record's first field holds the stream handle passed to gzgetc. The value read is stored
	/// in *c before it is classified, so after an error *c holds -1 or the out-of-range value. -1
	/// records ErrorIo, 0 to 255 records ErrorNone and anything else ErrorFileFormat.
	/// </summary>
	internal unsafe static ErrorCode ReadByteFromStream(NativeRecord136* P, int* c)
	{
		int num = gzgetc(*(void**)P);
		*c = num;
		ErrorCode result;
		if (num == -1)
		{
			result = SetLastErrorCode(ErrorCode.ErrorIo);
		}
		else if (num >= 0 && num <= 255)
		{
			result = SetLastErrorCode(ErrorCode.ErrorNone);
		}
		else
		{
			result = SetLastErrorCode(ErrorCode.ErrorFileFormat);
		}
		return result;
	}

	/// <summary>
	/// Rewrites a stored ErrorUsage as ErrorFileFormat and passes every other code through
	/// unchanged, without writing it again.
	/// </summary>
	internal static ErrorCode MapUsageErrorToFormat()
	{
		ErrorCode status = GetLastErrorCode();
		ErrorCode result;
		if (status != ErrorCode.ErrorUsage)
		{
			result = status;
		}
		else
		{
			result = SetLastErrorCode(ErrorCode.ErrorFileFormat);
		}
		return result;
	}

	internal unsafe static NativeRecord2112* OpenDomainFile(sbyte* file_name, sbyte* password)
	{
		return hhh5108(file_name, password, null);
	}

	internal unsafe static NativeRecord48A* OpenClassCollectionFile(sbyte* file_name, sbyte* password)
	{
		return hhh12933(file_name, password, null);
	}

	internal static void InitInfinity111()
	{
		Infinity111 = double.PositiveInfinity;
	}

	internal static void CopyInfinity111()
	{
		InfinityCopy111 = Infinity111;
	}

	/// <summary>
	/// Saturating product like CheckedMultiplyA. Example: 6 and 7 give 42.
	/// </summary>
	internal static ulong CheckedMultiplyG(ulong s1, ulong s2)
	{
		long num;
		if (s2 > ulong.MaxValue / s1)
		{
			num = -1L;
		}
		else
		{
			num = (long)(s1 * s2);
		}
		return (ulong)num;
	}

	/// <summary>
	/// Success means gzputc returned c itself; any other return records ErrorIo.
	/// </summary>
	internal unsafe static ErrorCode WriteByte(void* file, int c)
	{
		ErrorCode result;
		if (gzputc(file, c) != c)
		{
			result = SetLastErrorCode(ErrorCode.ErrorIo);
		}
		else
		{
			result = SetLastErrorCode(ErrorCode.ErrorNone);
		}
		return result;
	}

	internal unsafe static ErrorCode WriteIdentifier(void* file, ulong identifier)
	{
		return djf(file, identifier);
	}

	/// <summary>
	/// Writes a length that counts the terminator, then the characters without it: "ab" writes 3
	/// and then 2 characters, "" writes 1 and nothing else, and null writes 0, so the three cases
	/// stay distinguishable when read back. If writing the length fails, the stored code is
	/// returned and no characters are written.
	/// </summary>
	internal unsafe static ErrorCode WriteString(void* file, sbyte* s)
	{
		ulong num;
		if (s != null)
		{
			num = strlen(s) + 1;
		}
		else
		{
			num = 0uL;
		}
		if (djf(file, num) != 0)
		{
			return GetLastErrorCode();
		}
		if (num > 1)
		{
			return djd(file, s, 1uL, num - 1);
		}
		return ErrorCode.ErrorNone;
	}

	internal unsafe static ErrorCode SaveDomain(NativeRecord2112* domain, sbyte* file_name, sbyte* password)
	{
		return djr(domain, file_name, password);
	}

	internal static void InitStaticTable14()
	{
		StaticTable14 = biw;
	}

	internal static void InitInfinity112()
	{
		Infinity112 = double.PositiveInfinity;
	}

	internal static void CopyInfinity112()
	{
		InfinityCopy112 = Infinity112;
	}

	/// <summary>
	/// hhh15724 runs only after hhh9000 has returned 0; any other result returns the stored code
	/// and skips it.
	/// </summary>
	internal unsafe static ErrorCode ResetDomain(NativeRecord2112* domain)
	{
		if (hhh9000(domain) != 0)
		{
			return GetLastErrorCode();
		}
		hhh15724(domain);
		return ErrorCode.ErrorNone;
	}

	internal static void InitInfinity113()
	{
		Infinity113 = double.PositiveInfinity;
	}

	internal static void CopyInfinity113()
	{
		InfinityCopy113 = Infinity113;
	}

	internal static void InitInfinity114()
	{
		Infinity114 = double.PositiveInfinity;
	}

	internal static void CopyInfinity114()
	{
		InfinityCopy114 = Infinity114;
	}

	internal static void InitInfinity115()
	{
		Infinity115 = double.PositiveInfinity;
	}

	internal static void CopyInfinity115()
	{
		InfinityCopy115 = Infinity115;
	}

	internal static void InitInfinity116()
	{
		Infinity116 = double.PositiveInfinity;
	}

	internal static void CopyInfinity116()
	{
		InfinityCopy116 = Infinity116;
	}

	internal static void InitInfinity117()
	{
		Infinity117 = double.PositiveInfinity;
	}

	internal static void CopyInfinity117()
	{
		InfinityCopy117 = Infinity117;
	}

	internal static void InitInfinity118()
	{
		Infinity118 = double.PositiveInfinity;
	}

	internal static void CopyInfinity118()
	{
		InfinityCopy118 = Infinity118;
	}

	internal static void InitInfinity119()
	{
		Infinity119 = double.PositiveInfinity;
	}

	internal static void CopyInfinity119()
	{
		InfinityCopy119 = Infinity119;
	}

	/// <summary>
	/// setlocale category 0 is LC_ALL. The string is freed here, so it must come from this CRT heap
	/// and must not be used afterwards. Each successful SwitchLocale call in this file is paired with
	/// exactly one RestoreLocale.
	/// </summary>
	internal unsafe static void RestoreLocale(sbyte* locale)
	{
		setlocale(0, locale);
		FreeMemory(locale);
	}

	internal static void InitInfinity120()
	{
		Infinity120 = double.PositiveInfinity;
	}

	internal static void CopyInfinity120()
	{
		InfinityCopy120 = Infinity120;
	}

	internal static void InitInfinity121()
	{
		Infinity121 = double.PositiveInfinity;
	}

	internal static void CopyInfinity121()
	{
		InfinityCopy121 = Infinity121;
	}

	/// <summary>
	/// Saturating product like CheckedMultiplyA. Example: 2^63 times 2 fails because ulong.MaxValue
	/// / 2^63 is 1.
	/// </summary>
	internal static ulong CheckedMultiplyH(ulong s1, ulong s2)
	{
		long num;
		if (s2 > ulong.MaxValue / s1)
		{
			num = -1L;
		}
		else
		{
			num = (long)(s1 * s2);
		}
		return (ulong)num;
	}

	/// <summary>
	/// The same symmetric pair index as TriangularIndexA. Example: (1, 1) gives 1 + 2 + 1 = 4.
	/// </summary>
	internal unsafe static ulong TriangularIndexD(NativeBlock128* table, ulong i, ulong j)
	{
		if (j <= i)
		{
			return j + ((i + 3) * i >> 1) + 1;
		}
		return i + ((j + 3) * j >> 1) + 1;
	}

	/// <summary>
	/// The control is prepared exactly as PrepareControlWithEvidence does before hhh14579 receives
	/// it together with the address of dmn, d_buffer and two zeros; the preparation has to come
	/// first.
	/// </summary>
	internal unsafe static ErrorCode PropagateWithBuffer(NativeBlock104* control, double* d_buffer, int use_evidence)
	{
		PrepareControlWithEvidence(control, use_evidence);
		return hhh14579(control, &dmn, null, d_buffer, 0uL, 0uL);
	}

	internal static void InitInfinity122()
	{
		Infinity122 = double.PositiveInfinity;
	}

	internal static void CopyInfinity122()
	{
		InfinityCopy122 = Infinity122;
	}

	internal unsafe static double GetPrimaryNodeValue(NativeRecord576* node)
	{
		return hhh7498(node, 0);
	}

	internal unsafe static double GetSecondaryNodeValue(NativeRecord576* node)
	{
		return hhh10829(node, 0);
	}

	internal static void InitInfinity123()
	{
		Infinity123 = double.PositiveInfinity;
	}

	internal static void CopyInfinity123()
	{
		InfinityCopy123 = Infinity123;
	}

	/// <summary>
	/// A zero is written into the location dnz returns for the NodeList entry, and it is in place
	/// before dny runs on the node.
	/// </summary>
	internal unsafe static void ClearNodeList(NativeRecord576* node, NativeRecord576** list)
	{
		*(long*)dnz(node, hhh14451.NodeList, list) = 0L;
		dny(node);
	}

	internal static void InitInfinity124()
	{
		Infinity124 = double.PositiveInfinity;
	}

	internal static void CopyInfinity124()
	{
		InfinityCopy124 = Infinity124;
	}

	internal static void InitInfinity125()
	{
		Infinity125 = double.PositiveInfinity;
	}

	internal static void CopyInfinity125()
	{
		InfinityCopy125 = Infinity125;
	}

	internal static void InitInfinity126()
	{
		Infinity126 = double.PositiveInfinity;
	}

	internal static void CopyInfinity126()
	{
		InfinityCopy126 = Infinity126;
	}

	internal static void InitInfinity127()
	{
		Infinity127 = double.PositiveInfinity;
	}

	internal static void CopyInfinity127()
	{
		InfinityCopy127 = Infinity127;
	}

	internal static void InitInfinity128()
	{
		Infinity128 = double.PositiveInfinity;
	}

	internal static void CopyInfinity128()
	{
		InfinityCopy128 = Infinity128;
	}

	/// <summary>
	/// The same trial division as IsPrimeUlong. Example: 49 has root 7, and 3, 5 and 7 are tried,
	/// with 49 % 7 == 0 giving 0.
	/// </summary>
	internal static int IsPrimeCheck(ulong n)
	{
		if ((n & 1) == 0 || (n & 3) == 0)
		{
			if (n == 2)
			{
				return 1;
			}
			return 0;
		}
		ulong num = (ulong)(long)SquareRoot(n);
		for (ulong num2 = 3uL; num2 <= num; num2 += 2)
		{
			if (n % num2 == 0)
			{
				return 0;
			}
		}
		return 1;
	}

	internal static void InitInfinity129()
	{
		Infinity129 = double.PositiveInfinity;
	}

	internal static void CopyInfinity129()
	{
		InfinityCopy129 = Infinity129;
	}

	/// <summary>
	/// The same symmetric pair index as TriangularIndexA. Example: (4, 2) gives 2 + 14 + 1 = 17.
	/// </summary>
	internal unsafe static ulong TriangularIndexE(NativeBlock128* table, ulong i, ulong j)
	{
		if (j <= i)
		{
			return j + ((i + 3) * i >> 1) + 1;
		}
		return i + ((j + 3) * j >> 1) + 1;
	}

	internal unsafe static ErrorCode RunTableOperationAlternate(NativeBlock128* A, NativeBlock128* B)
	{
		NativeBlock104* ptr = hhh11351(A, 0L, B, 0L, 0);
		if (ptr == null)
		{
			return GetLastErrorCode();
		}
		ErrorCode result = dqr(ptr);
		hhh12185(ptr);
		return result;
	}

	/// <summary>
	/// hhh10143 builds a helper from c, A and B, hhh7866 runs on it with 0, and its result is
	/// returned after hhh7857 has released the helper. If the helper cannot be built, the stored
	/// code is returned. CreateNodeTable discards its table whenever this returns anything but
	/// ErrorNone.
	/// </summary>
	internal unsafe static ErrorCode CombineTables(NativeBlock128* A, NativeBlock128* B, NativeBlock104* c)
	{
		NativeBlock104* ptr = hhh10143(c, A, B);
		if (ptr == null)
		{
			return GetLastErrorCode();
		}
		ErrorCode result = hhh7866(ptr, 0);
		hhh7857(ptr);
		return result;
	}

	internal unsafe static ErrorCode CombineTablesAlternate(NativeBlock128* A, NativeBlock128* B, NativeBlock104* c)
	{
		NativeBlock104* ptr = hhh10143(c, A, B);
		if (ptr == null)
		{
			return GetLastErrorCode();
		}
		ErrorCode result = dqr(ptr);
		hhh7857(ptr);
		return result;
	}

	internal static void InitInfinity130()
	{
		Infinity130 = double.PositiveInfinity;
	}

	internal static void CopyInfinity130()
	{
		InfinityCopy130 = Infinity130;
	}

	internal static void InitInfinity131()
	{
		Infinity131 = double.PositiveInfinity;
	}

	internal static void CopyInfinity131()
	{
		InfinityCopy131 = Infinity131;
	}

	internal static void InitInfinity132()
	{
		Infinity132 = double.PositiveInfinity;
	}

	internal static void CopyInfinity132()
	{
		InfinityCopy132 = Infinity132;
	}

	internal static void InitInfinity133()
	{
		Infinity133 = double.PositiveInfinity;
	}

	internal static void CopyInfinity133()
	{
		InfinityCopy133 = Infinity133;
	}

	internal static void InitInfinity134()
	{
		Infinity134 = double.PositiveInfinity;
	}

	internal static void CopyInfinity134()
	{
		InfinityCopy134 = Infinity134;
	}

	/// <summary>
	/// IndexOfNode gives a non-negative index when the node is present.
	/// </summary>
	internal unsafe static int ContainsNode(NativeRecord576* node, NativeRecord576** nodes)
	{
		int result;
		if (IndexOfNode(node, nodes) >= 0)
		{
			result = 1;
		}
		else
		{
			result = 0;
		}
		return result;
	}

	internal static void InitInfinity135()
	{
		Infinity135 = double.PositiveInfinity;
	}

	internal static void CopyInfinity135()
	{
		InfinityCopy135 = Infinity135;
	}

	internal static void InitInfinity136()
	{
		Infinity136 = double.PositiveInfinity;
	}

	internal static void CopyInfinity136()
	{
		InfinityCopy136 = Infinity136;
	}

	internal static void InitInfinity137()
	{
		Infinity137 = double.PositiveInfinity;
	}

	internal static void CopyInfinity137()
	{
		InfinityCopy137 = Infinity137;
	}

	/// <summary>
	/// Null input yields a fresh empty list, so a null result means allocation failure only. Copies
	/// NodeListLength(nodes) + 1 pointers with the same overflow guard as CopyVertexList.
	/// </summary>
	internal unsafe static NativeRecord576** CopyNodeList(NativeRecord576** nodes)
	{
		if (nodes == null)
		{
			return CreateEmptyNodeList();
		}
		ulong num = NodeListLength(nodes);
		ulong num2 = num + 1;
		long size;
		if (num2 > 2305843009213693951L)
		{
			size = -1L;
		}
		else
		{
			size = (long)num2 * 8L;
		}
		NativeRecord576** ptr = (NativeRecord576**)AllocateMemory((ulong)size);
		if (ptr == null)
		{
			return null;
		}
		return (NativeRecord576**)CopyMemory(ptr, nodes, (num + 1) * 8);
	}

	/// <summary>
	/// A node list is an array of 8-byte pointers ended by a zero entry, and the empty list is that
	/// zero alone. If allocation fails, null is returned with ErrorNoMemory recorded.
	/// </summary>
	internal unsafe static NativeRecord576** CreateEmptyNodeList()
	{
		NativeRecord576** ptr = (NativeRecord576**)AllocateMemory(8uL);
		if (ptr != null)
		{
			*(long*)ptr = 0L;
		}
		return ptr;
	}

	internal static void InitInfinity138()
	{
		Infinity138 = double.PositiveInfinity;
	}

	internal static void CopyInfinity138()
	{
		InfinityCopy138 = Infinity138;
	}

	internal static void InitInfinity139()
	{
		Infinity139 = double.PositiveInfinity;
	}

	internal static void CopyInfinity139()
	{
		InfinityCopy139 = Infinity139;
	}

	/// <summary>
	/// Returns 0 at once when drs(u, v, …, 0) is non-zero. Otherwise it returns 1 when drs with
	/// flag 1 is non-zero in either direction, u to v or v to u, and 0 when both are zero. The
	/// reverse direction is tried only when the forward test with flag 1 gave zero.
	/// </summary>
	internal unsafe static int CanConnectNodes(NativeRecord576* u, NativeRecord576* v)
	{
		int result;
		if (drs(u, v, null, null, 0) != 0)
		{
			result = 0;
		}
		else if (drs(u, v, null, null, 1) == 0 && drs(v, u, null, null, 1) == 0)
		{
			result = 0;
		}
		else
		{
			result = 1;
		}
		return result;
	}

	internal unsafe static ErrorCode LinkNodes(NativeRecord576* u, NativeRecord576* v)
	{
		return hhh17209(u, v, null);
	}

	internal static void InitInfinity140()
	{
		Infinity140 = double.PositiveInfinity;
	}

	internal static void CopyInfinity140()
	{
		InfinityCopy140 = Infinity140;
	}

	internal static void InitInfinity141()
	{
		Infinity141 = double.PositiveInfinity;
	}

	internal static void CopyInfinity141()
	{
		InfinityCopy141 = Infinity141;
	}

	internal static void InitInfinity142()
	{
		Infinity142 = double.PositiveInfinity;
	}

	internal static void CopyInfinity142()
	{
		InfinityCopy142 = Infinity142;
	}

	internal static void InitInfinity143()
	{
		Infinity143 = double.PositiveInfinity;
	}

	internal static void CopyInfinity143()
	{
		InfinityCopy143 = Infinity143;
	}

	internal static void InitInfinity144()
	{
		Infinity144 = double.PositiveInfinity;
	}

	internal static void CopyInfinity144()
	{
		InfinityCopy144 = Infinity144;
	}

	/// <summary>
	/// Saturating product like CheckedMultiplyA. Example: 12 and 12 give 144.
	/// </summary>
	internal static ulong CheckedMultiplyI(ulong s1, ulong s2)
	{
		long num;
		if (s2 > ulong.MaxValue / s1)
		{
			num = -1L;
		}
		else
		{
			num = (long)(s1 * s2);
		}
		return (ulong)num;
	}

	/// <summary>
	/// Maps a character code to its hexadecimal value by its offset from '0' (48): offsets 0 to 9
	/// are kept, 17 to 22 ('A' to 'F') and 49 to 54 ('a' to 'f') give 10 to 15, and anything else
	/// gives -1. Example: 'c' is 99, offset 51, value 12; 'G' is 71, offset 23, value -1.
	/// </summary>
	internal static int HexDigitValue(int c)
	{
		int num = c - 48;
		switch (num)
		{
		case 0:
		case 1:
		case 2:
		case 3:
		case 4:
		case 5:
		case 6:
		case 7:
		case 8:
		case 9:
			return num;
		case 17:
		case 49:
			return 10;
		case 18:
		case 50:
			return 11;
		case 19:
		case 51:
			return 12;
		case 20:
		case 52:
			return 13;
		case 21:
		case 53:
			return 14;
		case 22:
		case 54:
			return 15;
		default:
			return -1;
		}
	}

	/// <summary>
	/// Parsing runs between SwitchLocale and RestoreLocale. If SwitchLocale fails, nothing was switched and
	/// null is returned.
	/// </summary>
	internal unsafe static NativeRecord2112* ParseDomainFromFile(_iobuf* file, sbyte* fileName, delegate*<ulong, sbyte*, void*, void> error_handler, void* data, NativeBlock64* license)
	{
		sbyte* ptr = SwitchLocale();
		if (ptr == null)
		{
			return null;
		}
		NativeRecord2112* result = dtv(file, fileName, error_handler, data, license);
		RestoreLocale(ptr);
		return result;
	}

	internal unsafe static NativeRecord2112* ParseDomainFromName(sbyte* fileName, delegate*<ulong, sbyte*, void*, void> error_handler, void* data)
	{
		return hhh15622(fileName, error_handler, data, null);
	}

	/// <summary>
	/// A negative case index selects hhh9031, which takes no case index; zero or more goes to
	/// hhh12283 with the index as ulong.
	/// </summary>
	internal unsafe static ErrorCode SetStateForCase(NativeRecord576* node, long case_index, ulong state)
	{
		ErrorCode result;
		if (case_index < 0)
		{
			result = hhh9031(node, state);
		}
		else
		{
			result = hhh12283(node, (ulong)case_index, state);
		}
		return result;
	}

	/// <summary>
	/// The same locale bracket as ParseDomainFromFile, with dug reading under the given delimiter;
	/// if SwitchLocale fails, null is returned without calling dug.
	/// </summary>
	internal unsafe static NativeBlock80* ParseDataSetFromFile(_iobuf* file, sbyte* fileName, int delimiter, delegate*<ulong, sbyte*, void*, void> error_handler, void* data)
	{
		sbyte* ptr = SwitchLocale();
		if (ptr == null)
		{
			return null;
		}
		NativeBlock80* result = dug(file, fileName, delimiter, error_handler, data);
		RestoreLocale(ptr);
		return result;
	}

	/// <summary>
	/// The arguments are checked before SwitchLocale, so a null domain or expression returns null
	/// with ErrorUsage and never touches the locale.
	/// </summary>
	internal unsafe static NativeRecord24C* ParseExpression(NativeRecord2112* domain, sbyte* expr, delegate*<ulong, sbyte*, void*, void> error_handler, void* data)
	{
		ErrorCode status;
		if (domain != null && expr != null)
		{
			status = ErrorCode.ErrorNone;
		}
		else
		{
			status = ErrorCode.ErrorUsage;
		}
		if (SetLastErrorCode(status) != 0)
		{
			return null;
		}
		sbyte* ptr = SwitchLocale();
		if (ptr == null)
		{
			return null;
		}
		NativeRecord24C* result = dus(domain, expr, error_handler, data);
		RestoreLocale(ptr);
		return result;
	}

	/// <summary>
	/// Usage errors return ErrorUsage directly. hhh15102 classifies the file name: a negative
	/// result returns the stored code, zero is passed on as flag 1, and any positive value as 0.
	/// </summary>
	internal unsafe static ErrorCode ParseClasses(sbyte* fileName, NativeRecord48A* cc, delegate*<sbyte*, NativeRecord48A*, void*, void> get_class, delegate*<ulong, sbyte*, void*, void> error_handler, void* data)
	{
		ErrorCode status;
		if (fileName != null && cc != null)
		{
			status = ErrorCode.ErrorNone;
		}
		else
		{
			status = ErrorCode.ErrorUsage;
		}
		if (SetLastErrorCode(status) != 0)
		{
			return ErrorCode.ErrorUsage;
		}
		int num = hhh15102(fileName);
		if (num < 0)
		{
			return GetLastErrorCode();
		}
		return hhh15488((num == 0) ? 1 : 0, fileName, cc, get_class, error_handler, data);
	}

	internal static void InitInfinity145()
	{
		Infinity145 = double.PositiveInfinity;
	}

	internal static void CopyInfinity145()
	{
		InfinityCopy145 = Infinity145;
	}

	internal static void InitInfinity146()
	{
		Infinity146 = double.PositiveInfinity;
	}

	internal static void CopyInfinity146()
	{
		InfinityCopy146 = Infinity146;
	}

	/// <summary>
	/// Sums the table through hhh5268. A sum of at least the smallest normal double goes to hhh8427
	/// and is returned; example: a sum of 4.0 is passed on and 4.0 returned. From 0 up to below
	/// that threshold, ErrorNormalization is recorded and -1 returned; a negative or NaN sum also
	/// returns -1 but leaves the stored code as it was.
	/// </summary>
	internal unsafe static double NormalizeTable(NativeBlock128* table, hhh16613 equilibrium)
	{
		double num = hhh5268(table, equilibrium, hhh14602.Sum, 0);
		if (num >= 2.2250738585072014E-308)
		{
			hhh8427(table, num);
			return num;
		}
		if (num >= 0.0)
		{
			SetLastErrorCode(ErrorCode.ErrorNormalization);
		}
		return -1.0;
	}

	internal static void InitInfinity147()
	{
		Infinity147 = double.PositiveInfinity;
	}

	internal static void CopyInfinity147()
	{
		InfinityCopy147 = Infinity147;
	}

	internal static void InitInfinity148()
	{
		Infinity148 = double.PositiveInfinity;
	}

	internal static void CopyInfinity148()
	{
		InfinityCopy148 = Infinity148;
	}

	internal static void InitInfinity149()
	{
		Infinity149 = double.PositiveInfinity;
	}

	internal static void CopyInfinity149()
	{
		InfinityCopy149 = Infinity149;
	}

	internal static void InitInfinity150()
	{
		Infinity150 = double.PositiveInfinity;
	}

	internal static void CopyInfinity150()
	{
		InfinityCopy150 = Infinity150;
	}

	internal static void InitInfinity151()
	{
		Infinity151 = double.PositiveInfinity;
	}

	internal static void CopyInfinity151()
	{
		InfinityCopy151 = Infinity151;
	}

	internal static void InitInfinity152()
	{
		Infinity152 = double.PositiveInfinity;
	}

	internal static void CopyInfinity152()
	{
		InfinityCopy152 = Infinity152;
	}

	/// <summary>
	/// Only a node that is present, with a non-negative index, is removed, by hhh14124 at that
	/// index; an absent node leaves the list as it was.
	/// </summary>
	internal unsafe static void RemoveNodeFromList(NativeRecord576** nodes, NativeRecord576* node)
	{
		long index = IndexOfNode(node, nodes);
		if (index >= 0)
		{
			hhh14124(nodes, (ulong)index);
		}
	}

	internal static void InitInfinity153()
	{
		Infinity153 = double.PositiveInfinity;
	}

	internal static void CopyInfinity153()
	{
		InfinityCopy153 = Infinity153;
	}

	internal static void InitInfinity154()
	{
		Infinity154 = double.PositiveInfinity;
	}

	internal static void CopyInfinity154()
	{
		InfinityCopy154 = Infinity154;
	}

	internal static void InitInfinity155()
	{
		Infinity155 = double.PositiveInfinity;
	}

	internal static void CopyInfinity155()
	{
		InfinityCopy155 = Infinity155;
	}

	internal static void InitInfinity156()
	{
		Infinity156 = double.PositiveInfinity;
	}

	internal static void CopyInfinity156()
	{
		InfinityCopy156 = Infinity156;
	}

	internal static void InitInfinity157()
	{
		Infinity157 = double.PositiveInfinity;
	}

	internal static void CopyInfinity157()
	{
		InfinityCopy157 = Infinity157;
	}

	internal static void InitInfinity158()
	{
		Infinity158 = double.PositiveInfinity;
	}

	internal static void CopyInfinity158()
	{
		InfinityCopy158 = Infinity158;
	}

	internal static void InitInfinity159()
	{
		Infinity159 = double.PositiveInfinity;
	}

	internal static void CopyInfinity159()
	{
		InfinityCopy159 = Infinity159;
	}

	internal static void InitInfinity160()
	{
		Infinity160 = double.PositiveInfinity;
	}

	internal static void CopyInfinity160()
	{
		InfinityCopy160 = Infinity160;
	}

	internal static void InitInfinity161()
	{
		Infinity161 = double.PositiveInfinity;
	}

	internal static void CopyInfinity161()
	{
		InfinityCopy161 = Infinity161;
	}

	internal unsafe static NativeRecord576** GetDomainNodes(NativeRecord2112* domain)
	{
		return hhh13283(domain, 0uL);
	}

	internal unsafe static ErrorCode GetNodeDistributionParameters(NativeRecord576* node, ulong input, double* alpha, double* beta, double* gamma, double* delta)
	{
		return hhh16219(node, input, 0uL, alpha, beta, gamma, delta);
	}

	internal static void InitInfinity162()
	{
		Infinity162 = double.PositiveInfinity;
	}

	internal static void CopyInfinity162()
	{
		InfinityCopy162 = Infinity162;
	}

	internal static void InitInfinity163()
	{
		Infinity163 = double.PositiveInfinity;
	}

	internal static void CopyInfinity163()
	{
		InfinityCopy163 = Infinity163;
	}

	internal static void InitInfinity164()
	{
		Infinity164 = double.PositiveInfinity;
	}

	internal static void CopyInfinity164()
	{
		InfinityCopy164 = Infinity164;
	}

	internal static void InitInfinity165()
	{
		Infinity165 = double.PositiveInfinity;
	}

	internal static void CopyInfinity165()
	{
		InfinityCopy165 = Infinity165;
	}

	internal static void InitInfinity166()
	{
		Infinity166 = double.PositiveInfinity;
	}

	internal static void CopyInfinity166()
	{
		InfinityCopy166 = Infinity166;
	}

	internal static void InitInfinity167()
	{
		Infinity167 = double.PositiveInfinity;
	}

	internal static void CopyInfinity167()
	{
		InfinityCopy167 = Infinity167;
	}

	/// <summary>
	/// On failure, dzf is applied again with the old count to put the node back. The failure code
	/// is saved first and recorded again afterwards because that restoring call may overwrite it;
	/// the restore's own outcome is not reported.
	/// </summary>
	internal unsafe static ErrorCode ResizeNodeStates(NativeRecord576* node, ulong old_count, ulong new_count)
	{
		if (dzf(node, new_count) != ErrorCode.ErrorNone)
		{
			ErrorCode status = GetLastErrorCode();
			dzf(node, old_count);
			return SetLastErrorCode(status);
		}
		return ErrorCode.ErrorNone;
	}

	internal static void InitInfinity168()
	{
		Infinity168 = double.PositiveInfinity;
	}

	internal static void CopyInfinity168()
	{
		InfinityCopy168 = Infinity168;
	}

	internal static void InitInfinity169()
	{
		Infinity169 = double.PositiveInfinity;
	}

	internal static void CopyInfinity169()
	{
		InfinityCopy169 = Infinity169;
	}

	/// <summary>
	/// Zero variance returns mu without drawing anything. Otherwise an accept–reject loop runs: num
	/// comes from dzr(domain) and must be positive, a second dzr value gives x2 = (value - 0.5) ·
	/// 1.7155277699214135 / num, and x2 is accepted when x2² ≤ -4 · ln(num). The accepted x2 is
	/// scaled by the square root of the variance and shifted by mu, so variance 4, mu 1 and x2 =
	/// 0.3 give 1.6.
	/// </summary>
	internal unsafe static double SampleNormal(NativeRecord2112* domain, double mu, double variance)
	{
		if (variance == 0.0)
		{
			return mu;
		}
		double x = SquareRoot(variance);
		double num;
		double x2;
		do
		{
			num = dzr(domain);
		}
		while (num <= 0.0 || (x2 = (dzr(domain) - 0.5) * 1.7155277699214135 / num) * x2 > NaturalLog(num) * -4.0);
		return x2 * x + mu;
	}

	/// <summary>
	/// A null domain or a negative variance records ErrorUsage and returns -1, which is also a
	/// possible sample, so callers must read the stored code to tell them apart.
	/// </summary>
	internal unsafe static double SampleNormalChecked(NativeRecord2112* domain, double mean, double variance)
	{
		ErrorCode status;
		if (domain != null && variance >= 0.0)
		{
			status = ErrorCode.ErrorNone;
		}
		else
		{
			status = ErrorCode.ErrorUsage;
		}
		if (SetLastErrorCode(status) != 0)
		{
			return -1.0;
		}
		return SampleNormal(domain, mean, variance);
	}

	internal static void InitInfinity170()
	{
		Infinity170 = double.PositiveInfinity;
	}

	internal static void CopyInfinity170()
	{
		InfinityCopy170 = Infinity170;
	}

	internal static void InitInfinity171()
	{
		Infinity171 = double.PositiveInfinity;
	}

	internal static void CopyInfinity171()
	{
		InfinityCopy171 = Infinity171;
	}

	/// <summary>
	/// eal must accept the state index s; otherwise ErrorUsage is recorded and -1 returned without
	/// calling hhh8318.
	/// </summary>
	internal unsafe static double GetStateValueChecked(NativeRecord576* node, ulong s)
	{
		ErrorCode status;
		if (eal(node, s) == 0)
		{
			status = ErrorCode.ErrorUsage;
		}
		else
		{
			status = ErrorCode.ErrorNone;
		}
		if (SetLastErrorCode(status) != 0)
		{
			return -1.0;
		}
		return hhh8318(node, s);
	}

	internal static void InitInfinity172()
	{
		Infinity172 = double.PositiveInfinity;
	}

	internal static void CopyInfinity172()
	{
		InfinityCopy172 = Infinity172;
	}

	/// <summary>
	/// Saturating product like CheckedMultiplyA. Example: 2^32 and 2^31 give 2^63.
	/// </summary>
	internal static ulong CheckedMultiplyJ(ulong s1, ulong s2)
	{
		long num;
		if (s2 > ulong.MaxValue / s1)
		{
			num = -1L;
		}
		else
		{
			num = (long)(s1 * s2);
		}
		return (ulong)num;
	}

	/// <summary>
	/// The same trial division as IsPrimeUlong. Example: 2 is even but returns 1 at once, and 9
	/// tries 3 and returns 0.
	/// </summary>
	internal static int IsPrimeTest(ulong n)
	{
		if ((n & 1) == 0 || (n & 3) == 0)
		{
			if (n == 2)
			{
				return 1;
			}
			return 0;
		}
		ulong num = (ulong)(long)SquareRoot(n);
		for (ulong num2 = 3uL; num2 <= num; num2 += 2)
		{
			if (n % num2 == 0)
			{
				return 0;
			}
		}
		return 1;
	}

	internal unsafe static ErrorCode ClearResults(hash_table_t* pc_results)
	{
		return ecb(pc_results, null);
	}

	/// <summary>
	/// Forwards the edges together with the address of ecg and the caller's mutex to ebz.
	/// </summary>
	internal unsafe static ErrorCode InsertEdgeResults(hash_table_t* pc_results, NativeBlock56** edges, ulong edgeCount, void* mutex)
	{
		return ebz(pc_results, edges, edgeCount, &ecg, mutex);
	}

	/// <summary>
	/// Returns 1 when the ecq results for X and for Y against the set sum to more than 0, and 0
	/// otherwise.
	/// </summary>
	internal unsafe static int HasConditioningOverlap(NativeRecord576* X, NativeRecord576* Y, NativeRecord576** conditioning_set)
	{
		if (ecq(X, conditioning_set) + ecq(Y, conditioning_set) <= 0)
		{
			return 0;
		}
		return 1;
	}

	/// <summary>
	/// eeu covers the whole domain only when both root and target are null; when either is given,
	/// eet receives both, one of which may still be null.
	/// </summary>
	internal unsafe static ErrorCode PropagateFromRoot(NativeRecord2112* domain, NativeRecord576* root, NativeRecord576* target)
	{
		ErrorCode result;
		if (root == null && target == null)
		{
			result = eeu(domain);
		}
		else
		{
			result = eet(domain, root, target);
		}
		return result;
	}

	internal static void InitInfinity173()
	{
		Infinity173 = double.PositiveInfinity;
	}

	internal static void CopyInfinity173()
	{
		InfinityCopy173 = Infinity173;
	}

	internal static void InitInfinity174()
	{
		Infinity174 = double.PositiveInfinity;
	}

	internal static void CopyInfinity174()
	{
		InfinityCopy174 = Infinity174;
	}

	internal static void InitInfinity175()
	{
		Infinity175 = double.PositiveInfinity;
	}

	internal static void CopyInfinity175()
	{
		InfinityCopy175 = Infinity175;
	}

	internal static void InitInfinity176()
	{
		Infinity176 = double.PositiveInfinity;
	}

	internal static void CopyInfinity176()
	{
		InfinityCopy176 = Infinity176;
	}

	internal static void InitInfinity177()
	{
		Infinity177 = double.PositiveInfinity;
	}

	internal static void CopyInfinity177()
	{
		InfinityCopy177 = Infinity177;
	}

	/// <summary>
	/// All-ones is the failure value both coming in and going out: a null argument, or an all-ones
	/// result from hhh11479, records ErrorUsage and returns all-ones, while any other index records
	/// ErrorNone.
	/// </summary>
	internal unsafe static ulong GetConfigurationIndex(NativeBlock128* table, ulong* configuration)
	{
		ulong result = 0uL;
		ErrorCode status = ErrorCode.ErrorUsage;
		if (table != null && configuration != null)
		{
			result = hhh11479(table, configuration);
			if (result != ulong.MaxValue)
			{
				status = ErrorCode.ErrorNone;
			}
		}
		if (SetLastErrorCode(status) != ErrorCode.ErrorNone)
		{
			return ulong.MaxValue;
		}
		return result;
	}

	internal static void InitInfinity178()
	{
		Infinity178 = double.PositiveInfinity;
	}

	internal static void CopyInfinity178()
	{
		InfinityCopy178 = Infinity178;
	}

	internal static void InitInfinity179()
	{
		Infinity179 = double.PositiveInfinity;
	}

	internal static void CopyInfinity179()
	{
		InfinityCopy179 = Infinity179;
	}

	internal static void InitInfinity180()
	{
		Infinity180 = double.PositiveInfinity;
	}

	internal static void CopyInfinity180()
	{
		InfinityCopy180 = Infinity180;
	}

	/// <summary>
	/// Ties return a, and a NaN argument makes the comparison false, so a is returned; MinimumOf
	/// returns b in those cases.
	/// </summary>
	internal static double MaximumOf(double a, double b)
	{
		double result;
		if (a < b)
		{
			result = b;
		}
		else
		{
			result = a;
		}
		return result;
	}

	internal static double MinimumOf(double a, double b)
	{
		double result;
		if (a < b)
		{
			result = a;
		}
		else
		{
			result = b;
		}
		return result;
	}

	/// <summary>
	/// Subtracts delta only from values strictly between -MaxValue and MaxValue, so infinities and
	/// the two extreme finite values stay unchanged. Example: 5 with delta 2 gives 3, and +∞ stays
	/// +∞.
	/// </summary>
	internal static double ShiftFinite(double x, double delta)
	{
		double result;
		if (-1.7976931348623157E+308 < x && x < double.MaxValue)
		{
			result = x - delta;
		}
		else
		{
			result = x;
		}
		return result;
	}

	/// <summary>
	/// Returns P(x &lt; X &lt; y) for a normal distribution with the given mean and variance, or 0
	/// when x ≥ y. The bounds are standardised by √(2 · variance) so they become erf arguments;
	/// ComputeErfcApprox with 0 gives erf and with 1 gives erfc. Example: mean 0, variance 1, x = 0
	/// and y = MaxValue reach the last branch, where erfc(0) - erfc(huge) = 1 - 0, halved to 0.5.
	/// </summary>
	internal static double NormalIntervalProbability(double x, double y, double mean, double variance)
	{
		if (x >= y)
		{
			return 0.0;
		}
		double num = SquareRoot(variance * 2.0);
		double num2 = (x - mean) / num;
		double num3 = (y - mean) / num;
		double num4 = AbsoluteValue(num2);
		// If the lower argument has the larger magnitude, the interval is mirrored about 0 to (-y,
		// -x), which keeps the probability by symmetry and makes num2 the smaller in magnitude.
		// Example: x = -3, y = 1 under N(0, 1) give -2.121 and 0.707, which become -0.707 and
		// 2.121.
		if (num4 > AbsoluteValue(num3))
		{
			double num5 = num2;
			num2 = 0.0 - num3;
			num3 = 0.0 - num5;
		}
		double num6;
		double num7;
		double num8;
		double num9;
		double num10;
		double num11;
		double num12;
		// Both arguments are above 0.46875, so the erfc difference is used. Each branch also
		// clamps a difference that rounding made non-positive to 0.
		if (num2 >= 0.46875)
		{
			num9 = ComputeErfcApprox(num2, 1);
			num12 = num9 - ComputeErfcApprox(num3, 1);
			if (num12 > 0.0)
			{
				num11 = num12 * 0.5;
			}
			else
			{
				num11 = 0.0;
			}
			return num11;
		}
		// Both arguments lie within ±0.46875, so erf values are subtracted.
		if (num3 <= 0.46875)
		{
			num8 = ComputeErfcApprox(num2, 0);
			num10 = ComputeErfcApprox(num3, 0) - num8;
			if (num10 > 0.0)
			{
				num7 = num10 * 0.5;
			}
			else
			{
				num7 = 0.0;
			}
			return num7;
		}
		// The arguments lie on opposite sides beyond ±0.46875, and 2 - erfc(-num2) - erfc(num3)
		// expresses the erf difference through tails only.
		if (num2 < -0.46875)
		{
			num6 = ComputeErfcApprox(0.0 - num2, 1);
			num4 = 2.0 - (ComputeErfcApprox(num3, 1) + num6);
			if (num4 > 0.0)
			{
				num4 *= 0.5;
			}
			else
			{
				num4 = 0.0;
			}
			return num4;
		}
		// Remaining case: num2 lies between -0.46875 and 0.46875 and num3 above 0.46875.
		num4 = ComputeErfcApprox(num2, 1);
		num12 = num4 - ComputeErfcApprox(num3, 1);
		if (num12 > 0.0)
		{
			num12 *= 0.5;
		}
		else
		{
			num12 = 0.0;
		}
		return num12;
	}

	/// <summary>
	/// Probability that a log-normal variable lies in (x, y): an empty interval or y ≤ 0 gives 0,
	/// and a non-positive x becomes -MaxValue on the log scale. The logarithms of the bounds go to
	/// NormalIntervalProbability with the same mean and variance. Example: x = 0, y = 1, mean 0 and
	/// variance 1 give an upper bound of ln 1 = 0 and the result 0.5.
	/// </summary>
	internal static double LogNormalIntegral(double x, double y, double mean, double variance)
	{
		if (y <= x || y <= 0.0)
		{
			return 0.0;
		}
		double x2;
		if (x > 0.0)
		{
			x2 = NaturalLog(x);
		}
		else
		{
			x2 = -1.7976931348623157E+308;
		}
		return NormalIntervalProbability(x2, NaturalLog(y), mean, variance);
	}

	/// <summary>
	/// j_int selects the function: 0 gives erf(x), 1 gives erfc(x) and 2 gives exp(x²) · erfc(x).
	/// Separate rational approximations cover |x| up to 0.46875, up to 4, and beyond. Example:
	/// ComputeErfcApprox(0, 1) uses the first range with x² = 0, computes 0 and returns 1 - 0 = 1.
	/// </summary>
	internal static double ComputeErfcApprox(double x, int j_int)
	{
		double num = AbsoluteValue(x);
		double result;
		if (num <= 0.46875)
		{
			double num3;
			// For |x| at or below 1.1102230246251565E-16, x² is taken as 0.
			if (num > 1.1102230246251565E-16)
			{
				num3 = num * num;
			}
			else
			{
				num3 = 0.0;
			}
			double num7 = num3 * 0.18577770618460315;
			num7 = (((num7 + 3.1611237438705655) * num3 + 113.86415415105016) * num3 + 377.485237685302) * num3;
			double num2 = (((num3 + 23.601290952344122) * num3 + 244.02463793444417) * num3 + 1282.6165260773723) * num3;
			result = (num7 + 3209.3775891384694) * x / (num2 + 2844.236833439171);
			if (j_int != 0)
			{
				result = 1.0 - result;
			}
			if (j_int == 2)
			{
				result = exp(num3) * result;
			}
		}
		else
		{
			double num4;
			if (num <= 4.0)
			{
				double num8 = num * 2.1531153547440383E-08;
				num8 = (((((((num8 + 0.5641884969886701) * num + 8.883149794388377) * num + 66.11919063714163) * num + 298.6351381974001) * num + 881.952221241769) * num + 1712.0476126340707) * num + 2051.0783778260716) * num;
				double num9 = (((((((num + 15.744926110709835) * num + 117.6939508913125) * num + 537.1811018620099) * num + 1621.3895745666903) * num + 3290.7992357334597) * num + 4362.619090143247) * num + 3439.3676741437216) * num;
				num4 = (num8 + 1230.3393547979972) / (num9 + 1230.3393548037495);
				if (j_int != 2)
				{
					// exp(-x²) is split into exp(-(|x| - x2)(|x| + x2)) · exp(-x2²), where x2 is
					// |x| rounded down to a multiple of 1/16; the exponents add up to -x², and the
					// split keeps the rounding error of squaring out of the larger factor.
					// Example: |x| = 1.3 gives x2 = 1.25.
					double x2 = (int)(num * 16.0) * 0.0625;
					num4 = exp(0.0 - (num - x2) * (x2 + num)) * exp(0.0 - x2 * x2) * num4;
				}
			}
			else
			{
				num4 = 0.0;
				bool useSeries = true;
				// Beyond 26.543 the unscaled tail stays at 0. Only the scaled form (j_int 2) below
				// 2.53E+307 goes on, using leading constant / |x| from 6.71E+07 upwards and the
				// series below that.
				if (num >= 26.543)
				{
					if (j_int != 2 || num >= 2.53E+307)
					{
						useSeries = false;
					}
					else if (num >= 6.71E+07)
					{
						num4 = 0.5641895835477563 / num;
						useSeries = false;
					}
				}
				if (useSeries)
				{
					double num5 = 1.0 / (num * num);
					double num6 = num5 * 0.016315387137302097;
					num6 = ((((num6 + 0.30532663496123236) * num5 + 0.36034489994980445) * num5 + 0.12578172611122926) * num5 + 0.016083785148742275) * num5;
					double num10 = ((((num5 + 2.568520192289822) * num5 + 1.8729528499234604) * num5 + 0.5279051029514285) * num5 + 0.06051834131244132) * num5;
					num4 = (0.5641895835477563 - (num6 + 0.0006587491615298378) * num5 / (num10 + 0.0023352049762686918)) / num;
					if (j_int != 2)
					{
						double x3 = (int)(num * 16.0) * 0.0625;
						num4 = exp(0.0 - (num - x3) * (x3 + num)) * exp(0.0 - x3 * x3) * num4;
					}
				}
			}
			switch (j_int)
			{
			// For erf, 0.5 - num4 + 0.5 is 1 - erfc(|x|), negated for negative x because erf is
			// odd.
			case 0:
				result = 0.5 - num4 + 0.5;
				if (x < 0.0)
				{
					result = 0.0 - result;
				}
				break;
			// For negative x, erfc(x) = 2 - erfc(|x|).
			case 1:
				result = num4;
				if (x < 0.0)
				{
					result = 2.0 - result;
				}
				break;
			// For the scaled form at negative x, the result is 2 · exp(x²) - num4, using the same
			// 1/16 split for exp(x²); below -26.628 it is capped at 1.79E+308.
			default:
				result = num4;
				if (x < 0.0)
				{
					if (x < -26.628)
					{
						result = 1.79E+308;
					}
					else
					{
						double x4 = (int)(x * 16.0) * 0.0625;
						double num11 = exp((x - x4) * (x4 + x)) * exp(x4 * x4);
						result = num11 + num11 - num4;
					}
				}
				break;
			}
		}
		return result;
	}

	/// <summary>
	/// Passes x, double.MaxValue, degreesOfFreedom × 0.5 and 2.0 to egt; for 3 degrees of freedom
	/// the third argument is 1.5.
	/// </summary>
	internal static double ChiSquareTail(double x, ulong degreesOfFreedom)
	{
		return egt(x, double.MaxValue, (double)degreesOfFreedom * 0.5, 2.0);
	}

	/// <summary>
	/// Upper bound double.MaxValue, mean 0, variance 1; x = 0 gives 0.5 as traced in
	/// NormalIntervalProbability.
	/// </summary>
	internal static double StandardNormalTail(double x)
	{
		return NormalIntervalProbability(x, double.MaxValue, 0.0, 1.0);
	}

	/// <summary>
	/// A non-positive nu2 returns 0, and so does an x large enough that nu1 · x + nu2 would
	/// overflow. Otherwise x2 = nu1 · x, and egs receives x2 / (x2 + nu2), 1.0, nu1 / 2, nu2 / 2, 0
	/// and 1. Example: nu1 = 2, x = 3, nu2 = 4 give 6 / 10 = 0.6 together with 1 and 2.
	/// </summary>
	internal static double FDistributionTail(double x, ulong nu1, double nu2)
	{
		if (nu2 <= 0.0)
		{
			return 0.0;
		}
		double num = nu1;
		if (x >= (1.7976931348623157E+308 - nu2) / num)
		{
			return 0.0;
		}
		double x2 = num * x;
		return egs(x2 / (x2 + nu2), 1.0, num * 0.5, nu2 * 0.5, 0.0, 1.0);
	}

	/// <summary>
	/// With S(t) = exp(-(t / b)^a), returns S(x) - S(y) clamped at 0, after clipping negative
	/// bounds to 0; a y at or above MaxValue gives S(x) alone. a = 1 skips pow. Example: a = 2, b =
	/// 1, x = 0, y = 1 give 1 - e⁻¹ ≈ 0.632.
	/// </summary>
	internal static double WeibullIntervalProbability(double x, double y, double a, double b)
	{
		if (x < 0.0)
		{
			x = 0.0;
		}
		if (y < 0.0)
		{
			y = 0.0;
		}
		double num3;
		double num4;
		if (a == 1.0)
		{
			if (y >= double.MaxValue)
			{
				return exp(0.0 - x / b);
			}
			double num2 = exp(0.0 - x / b) - exp(0.0 - y / b);
			if (num2 > 0.0)
			{
				num4 = num2;
			}
			else
			{
				num4 = 0.0;
			}
			return num4;
		}
		if (y >= double.MaxValue)
		{
			return exp(0.0 - Power(x / b, a));
		}
		num3 = exp(0.0 - Power(x / b, a)) - exp(0.0 - Power(y / b, a));
		if (num3 > 0.0)
		{
			num3 = num3;
		}
		else
		{
			num3 = 0.0;
		}
		return num3;
	}

	/// <summary>
	/// Weibull with a = 1, that is exp(-x / b) - exp(-y / b). Example: b = 2, x = 0, y = 2 give 1 -
	/// e⁻¹ ≈ 0.632.
	/// </summary>
	internal static double ExponentialIntervalProbability(double x, double y, double b)
	{
		return WeibullIntervalProbability(x, y, 1.0, b);
	}

	/// <summary>
	/// Clips (x, y) to (a, b) and divides the clipped length by b - a. Example: a = 0, b = 10, x =
	/// -5, y = 3 give 3 / 10.
	/// </summary>
	internal static double UniformIntervalProbability(double x, double y, double a, double b)
	{
		if (x < a)
		{
			x = a;
		}
		if (y > b)
		{
			y = b;
		}
		if (x >= y)
		{
			return 0.0;
		}
		return (y - x) / (b - a);
	}

	/// <summary>
	/// Clips to (a, b), then integrates the triangular density with mode m piecewise: all left of
	/// m, all right of m, or split at m. Example: a = 0, m = 1, b = 2 with x = 0, y = 1 give (0 +
	/// 1) · 1 / (1 · 2) = 0.5, and x = 0, y = 2 take the split branch, 0.5 + 0.5 = 1.
	/// </summary>
	internal static double TriangularIntervalProbability(double x, double y, double a, double m, double b)
	{
		if (x < a)
		{
			x = a;
		}
		if (y > b)
		{
			y = b;
		}
		if (x >= y)
		{
			return 0.0;
		}
		if (y <= m)
		{
			return (x - a + (y - a)) * (y - x) / ((m - a) * (b - a));
		}
		if (x >= m)
		{
			return (x - b + (y - b)) * (x - y) / ((a - b) * (m - b));
		}
		double num = m - a;
		double num2 = m - b;
		return (y - b + num2) * (m - y) / ((a - b) * num2) + (x - a + num) * (m - x) / ((b - a) * num);
	}

	/// <summary>
	/// Returns C(n, k) · p^k · (1 - p)^(n - k) with n = nn, which must be a whole number that
	/// round-trips through uint; p must lie in [0, 1]. Otherwise ErrorInvalidParameter is recorded
	/// and -1 returned, and k above n gives 0. With m = max(k, n - k), the coefficient and the
	/// shared powers are built together as the product of i / (i - m) · p(1 - p) for i = m + 1 ..
	/// n, and the remaining 2m - n factors of p or of 1 - p are multiplied in afterwards.
	/// </summary>
	internal static double BinomialProbability(ulong k, double nn, double p)
	{
		if ((double)(uint)nn != nn || p < 0.0 || p > 1.0)
		{
			SetLastErrorCode(ErrorCode.ErrorInvalidParameter);
			return -1.0;
		}
		double num;
		double num2;
		ulong num3;
		ulong num4;
		ulong num5;
		ulong num6;
		ulong num7;
		ulong num8;
		ulong num9;
		ulong num10;
		double num11;
		double num12;
		double num14;
		ulong num15;
		double num16;
		ulong num17;
		num17 = (ulong)nn;
		if (k > num17)
		{
			return 0.0;
		}
		num12 = 1.0 - p;
		num2 = num12 * p;
		num = 1.0;
		num6 = num17 - k;
		ulong num13;
		if (k > num6)
		{
			num13 = k;
		}
		else
		{
			num13 = num6;
		}
		num9 = num13;
		num10 = num9 + 1;
		num3 = num10;
		num7 = num17;
		// The first loop is that product unrolled eight factors at a time; the second loop
		// finishes the leftover factors.
		if ((long)(num7 - num10 + 1) >= 8L)
		{
			num8 = num7 - 7;
			num5 = num3 + 3;
			num4 = num3 - num9 + 2;
			do
			{
				num = (double)num3 * num2 / (double)(num4 - 2) * num * ((double)(num5 - 2) * num2 / (double)(num4 - 1)) * ((double)(num4 + num9) * num2 / (double)num4) * ((double)num5 * num2 / (double)(num4 + 1)) * ((double)(num5 + 1) * num2 / (double)(num4 + 2)) * ((double)(num5 + 2) * num2 / (double)(num4 + 3)) * ((double)(num5 + 3) * num2 / (double)(num4 + 4)) * ((double)(num5 + 4) * num2 / (double)(num4 + 5));
				num3 += 8;
				num5 += 8;
				num4 += 8;
			}
			while (num3 <= num8);
		}
		if (num3 <= num7)
		{
			num15 = num3 - num9;
			do
			{
				num = (double)num3 / (double)num15 * num2 * num;
				num3++;
				num15++;
			}
			while (num3 <= num7);
		}
		// Example: n = 3, k = 1, p = 0.5 give m = 2 and one factor 3 / 1 · 0.25 = 0.75; then 2m -
		// n = 1 extra factor of 1 - p gives 0.375.
		if (k > num6)
		{
			num16 = num9 * 2 - num17;
			if (num16 > 0.0)
			{
				num14 = num16;
				do
				{
					num *= p;
					num14 -= 1.0;
				}
				while (num14 > 0.0);
			}
		}
		else
		{
			num11 = num9 * 2 - num17;
			if (num11 > 0.0)
			{
				num14 = num11;
				do
				{
					num *= num12;
					num14 -= 1.0;
				}
				while (num14 > 0.0);
			}
		}
		// A product above 1 is reported as ErrorComputation with -1.
		if (num > 1.0)
		{
			SetLastErrorCode(ErrorCode.ErrorComputation);
			return -1.0;
		}
		return num;
	}

	internal static double BetaIntervalProbability(double x, double y, double p, double q)
	{
		return egz(x, y, 1.0, p, q);
	}

	/// <summary>
	/// Computes the regularized incomplete beta value w = I_x(a, b) and its complement w1 = 1 - w,
	/// where y has to equal 1 - x within 6.661338147750939E-16. Degenerate parameters get exact
	/// answers, and the rest picks a method by the sizes of a, b and x, sometimes after exchanging
	/// (a, x) with (b, y). Such an exchange is undone at the end by swapping w and w1, since I_y(b,
	/// a) = 1 - I_x(a, b).
	/// </summary>
	internal unsafe static ErrorCode IncompleteBetaPair(double a, double b, double x, double y, double* w, double* w1)
	{
		ErrorCode status;
		if (a >= 0.0 && b >= 0.0 && x >= 0.0 && x <= 1.0 && y >= 0.0 && y <= 1.0 && AbsoluteValue(x + y - 0.5 - 0.5) <= 6.661338147750939E-16)
		{
			status = ErrorCode.ErrorNone;
		}
		else
		{
			status = ErrorCode.ErrorUsage;
		}
		if (SetLastErrorCode(status) != 0)
		{
			return ErrorCode.ErrorUsage;
		}
		// a = 0 or y = 0 gives w = 1, and needs b > 0.
		if (a == 0.0 || y == 0.0)
		{
			if (SetLastErrorCode((b > 0.0) ? ErrorCode.ErrorNone : ErrorCode.ErrorUsage) != 0)
			{
				return ErrorCode.ErrorUsage;
			}
			*w = 1.0;
			*w1 = 0.0;
			return ErrorCode.ErrorNone;
		}
		// b = 0 or x = 0 gives w = 0, and needs a > 0.
		if (b == 0.0 || x == 0.0)
		{
			if (SetLastErrorCode((a > 0.0) ? ErrorCode.ErrorNone : ErrorCode.ErrorUsage) != 0)
			{
				return ErrorCode.ErrorUsage;
			}
			*w = 0.0;
			*w1 = 1.0;
			return ErrorCode.ErrorNone;
		}
		double largest = (a < b) ? b : a;
		// When both parameters are below 1e-18, w = b / (a + b); example: a = 1e-20 and b = 3e-20
		// give w = 0.75.
		if (largest < 1E-18)
		{
			double sum = a + b;
			*w = b / sum;
			*w1 = a / sum;
			return ErrorCode.ErrorNone;
		}
		double smallest = (a < b) ? a : b;
		int swapped = 0;
		// Both parameters above 1: the sign of lambda decides whether to exchange the roles, so
		// that lambda is non-negative afterwards.
		if (smallest > 1.0)
		{
			double lambda;
			if (a <= b)
			{
				lambda = a - (a + b) * x;
			}
			else
			{
				lambda = (a + b) * y - b;
			}
			if (lambda < 0.0)
			{
				swapped = 1;
				double temp = a;
				a = b;
				b = temp;
				temp = x;
				x = y;
				y = temp;
				lambda = 0.0 - lambda;
			}
			// For b ≥ 40, eia is used when the smaller parameter exceeds 100 and lambda is at most
			// 3 % of it, and IncompleteBetaDerivativeSeries otherwise; for smaller b with b · x ≤
			// 0.7 a single IncompleteBetaContinuedFraction call suffices.
			if (b >= 40.0)
			{
				if (smallest > 100.0 && lambda <= smallest * 0.03)
				{
					*w = eia(a, b, lambda, 1E-13);
				}
				else
				{
					*w = IncompleteBetaDerivativeSeries(a, b, x, y, lambda, 1.5000000000000002E-14);
				}
			}
			else if (b * x <= 0.7)
			{
				*w = IncompleteBetaContinuedFraction(a, b, x, 1E-15);
			}
			else
			{
				// b is split into a whole count and a remainder in (0, 1]: 3.25 gives count 3 and
				// b = 0.25, while 3 gives count 2 and b = 1.
				int count = (int)b;
				b -= count;
				if (b == 0.0)
				{
					count--;
					b = 1.0;
				}
				*w = IncompleteBetaUpSeries(b, a, y, x, count, 1E-15);
				if (x <= 0.7)
				{
					*w = IncompleteBetaContinuedFraction(a, b, x, 1E-15) + *w;
				}
				else
				{
					// When a ≤ 15, twenty more terms of IncompleteBetaUpSeries are added and a is
					// raised by 20 before eht continues from the accumulated *w.
					if (a <= 15.0)
					{
						*w = IncompleteBetaUpSeries(a, b, x, y, 20, 1E-15) + *w;
						a += 20.0;
					}
					if (eht(a, b, x, y, w, 1.5000000000000002E-14) != ErrorCode.ErrorNone)
					{
						return GetLastErrorCode();
					}
				}
			}
			*w1 = 0.5 - *w + 0.5;
		}
		else
		{
			// Smaller parameter at most 1: an x above 0.5 is exchanged with y, so the work is done
			// with x ≤ 0.5.
			if (x > 0.5)
			{
				swapped = 1;
				double temp = a;
				a = b;
				b = temp;
				temp = x;
				x = y;
				y = temp;
			}
			double limitA = a * 1E-15;
			double thresholdA = (1E-15 < limitA) ? 1E-15 : limitA;
			// A b below both 1e-15 and a · 1e-15 uses IncompleteBetaSeries; otherwise, a tiny a
			// with b · x ≤ 1 gets its complement from IncompleteBetaSmallA.
			if (b < thresholdA)
			{
				double value = IncompleteBetaSeries(a, b, x, 1E-15);
				*w = value;
				*w1 = 0.5 - value + 0.5;
			}
			else
			{
				double limitB = b * 1E-15;
				double thresholdB = (1E-15 < limitB) ? 1E-15 : limitB;
				if (a < thresholdB && b * x <= 1.0)
				{
					double value = IncompleteBetaSmallA(a, b, x, 1E-15);
					*w1 = value;
					*w = 0.5 - value + 0.5;
				}
				else
				{
					int bothSmall;
					bool useSeries;
					// useSeries selects the direct series in x. Otherwise x ≥ 0.3 uses the same
					// routine for the complement with (b, a, y), and below 0.3 the complement is
					// built from IncompleteBetaUpSeries and eht.
					if (a <= 1.0 && b <= 1.0)
					{
						bothSmall = 1;
						double limit = (0.2 < b) ? 0.2 : b;
						useSeries = a >= limit || Power(x, a) <= 0.9;
					}
					else
					{
						bothSmall = 0;
						useSeries = b <= 1.0 || (x < 0.1 && Power(b * x, a) <= 0.7);
					}
					if (useSeries)
					{
						double value = IncompleteBetaContinuedFraction(a, b, x, 1E-15);
						*w = value;
						*w1 = 0.5 - value + 0.5;
					}
					else if (x >= 0.3)
					{
						double value = IncompleteBetaContinuedFraction(b, a, y, 1E-15);
						*w1 = value;
						*w = 0.5 - value + 0.5;
					}
					else
					{
						// When the parameters are not both at most 1 and b exceeds 15, the
						// up-series step is skipped and eht starts from 0.
						if (bothSmall == 0 && !(b <= 15.0))
						{
							*w1 = 0.0;
						}
						else
						{
							*w1 = IncompleteBetaUpSeries(b, a, y, x, 20, 1E-15);
							b += 20.0;
						}
						if (eht(b, a, y, x, w1, 1.5000000000000002E-14) != ErrorCode.ErrorNone)
						{
							return GetLastErrorCode();
						}
						*w = 0.5 - *w1 + 0.5;
					}
				}
			}
		}
		if (swapped != 0)
		{
			double temp = *w;
			*w = *w1;
			*w1 = temp;
		}
		return ErrorCode.ErrorNone;
	}

	/// <summary>
	/// Series for a tiny b: x^a, taken as 1 when a ≤ epsilon / 1000, times b / a, times 1 + a · Σ
	/// xⁿ / (a + n) from n = 1, summed until a term is at most epsilon / a. If a · ln x is below
	/// ExponentLimit(1), about -708.389, x^a would underflow and 0 is returned.
	/// </summary>
	internal static double IncompleteBetaSeries(double a, double b, double x, double epsilon)
	{
		double num = 1.0;
		if (a > epsilon * 0.001)
		{
			double x2 = NaturalLog(x) * a;
			if (x2 < ExponentLimit(1))
			{
				return 0.0;
			}
			num = exp(x2);
		}
		num = b / a * num;
		double num2 = epsilon / a;
		double num3 = a + 1.0;
		double num4 = x;
		double num5 = x / num3;
		double num6;
		do
		{
			num3 += 1.0;
			num4 *= x;
			num6 = num4 / num3;
			num5 = num6 + num5;
		}
		while (AbsoluteValue(num6) > num2);
		return (num5 * a + 1.0) * num;
	}

	/// <summary>
	/// Complement for a tiny a, returned as -a · (c + Σ terms). c starts from ln(b · x), or from
	/// eie(b) + ln x when b · epsilon ≤ 0.02, plus a constant and x - b·x. Each term follows tₙ =
	/// (x - b·x / n) · tₙ₋₁ and is divided by n, until a term is at most 5 · epsilon · |c|.
	/// </summary>
	internal static double IncompleteBetaSmallA(double a, double b, double x, double epsilon)
	{
		double num = b * x;
		double num2 = x - num;
		double num4;
		if (b * epsilon <= 0.02)
		{
			num4 = eie(b) + NaturalLog(x) + 0.577215664901533 + num2;
		}
		else
		{
			num4 = NaturalLog(num) + 0.577215664901533 + num2;
		}
		double num5 = AbsoluteValue(num4) * (epsilon * 5.0);
		double num6 = 1.0;
		double num7 = 0.0;
		double num9;
		do
		{
			num6 += 1.0;
			num2 = (x - num / num6) * num2;
			num9 = num2 / num6;
			num7 = num9 + num7;
		}
		while (AbsoluteValue(num9) > num5);
		double num8 = (num7 + num4) * a;
		return 0.0 - num8;
	}

	/// <summary>
	/// Power series for I_x(a, b): a prefactor, which the first branch computes as x^a / (a · B(a,
	/// b)) and the others by rearranging the beta factor by parameter size, times 1 + a · Σ tₙ / (n
	/// + a) with tₙ = (1 - b / n) · x · tₙ₋₁. x = 0 returns 0, and a zero prefactor or a ≤ epsilon
	/// / 10 returns the prefactor alone.
	/// </summary>
	internal static double IncompleteBetaContinuedFraction(double a, double b, double x, double epsilon)
	{
		if (x == 0.0)
		{
			return 0.0;
		}
		double num;
		if (a < b)
		{
			num = a;
		}
		else
		{
			num = b;
		}
		double num5;
		double num3;
		if (num >= 1.0)
		{
			double y = NaturalLog(x) * a;
			num5 = exp(y - LogBeta(a, b)) / a;
		}
		else
		{
			double num2;
			num3 = ((!(a < b)) ? a : b);
			if (num3 >= 8.0)
			{
				double y2 = LogGammaRatioCorrection(num, num3) + ComputeLogGammaSeries(num);
				num5 = exp(NaturalLog(x) * a - y2) * (num / a);
			}
			else if (num3 <= 1.0)
			{
				num5 = Power(x, a);
				if (num5 == 0.0)
				{
					return 0.0;
				}
				double num8 = a + b;
				double num7 = num8;
				if (num7 <= 1.0)
				{
					num2 = ComputeDigamma(num7) + 1.0;
				}
				else
				{
					num2 = (ComputeDigamma(num8 - 1.0) + 1.0) / num7;
				}
				num5 = (ComputeDigamma(a) + 1.0) * (ComputeDigamma(b) + 1.0) / num2 * (b / num7) * num5;
			}
			else
			{
				double num13 = ComputeLogGammaSeries(num);
				// The larger parameter is reduced by 1 repeatedly, and the ratios are collected in
				// num10 so their logarithm is added once. Example: 5.5 goes to 1.5 in four steps,
				// and the final decrement below makes it 0.5.
				int num11 = (int)num3 - 1;
				int num9 = num11;
				if (num9 > 0)
				{
					double num10 = 1.0;
					if (num11 >= 8)
					{
						// num4 counts passes of eight steps, (num9 - 8) / 8 + 1; example: num9 =
						// 19 gives 2 passes and leaves 3 single steps. Adding uint.MaxValue wraps
						// around, which subtracts 1.
						uint num4 = (uint)(((num9 - 8) >> 3) + 1);
						num9 = (int)((long)num9 + (long)num4 * -8L);
						do
						{
							num3 -= 1.0;
							num10 = num3 / (num + num3) * num10;
							num3 -= 1.0;
							num10 = num3 / (num + num3) * num10;
							num3 -= 1.0;
							num10 = num3 / (num + num3) * num10;
							num3 -= 1.0;
							num10 = num3 / (num + num3) * num10;
							num3 -= 1.0;
							num10 = num3 / (num + num3) * num10;
							num3 -= 1.0;
							num10 = num3 / (num + num3) * num10;
							num3 -= 1.0;
							num10 = num3 / (num + num3) * num10;
							num3 -= 1.0;
							num10 = num3 / (num + num3) * num10;
							num4 += uint.MaxValue;
						}
						while (num4 > 0);
					}
					if (num9 > 0)
					{
						do
						{
							num3 -= 1.0;
							num10 = num3 / (num + num3) * num10;
							num9--;
						}
						while (num9 > 0);
					}
					num13 = NaturalLog(num10) + num13;
				}
				num3 -= 1.0;
				double num14 = num + num3;
				double num16 = num14;
				double num15;
				if (num16 <= 1.0)
				{
					num15 = ComputeDigamma(num16) + 1.0;
				}
				else
				{
					num15 = (ComputeDigamma(num14 - 1.0) + 1.0) / num16;
				}
				num5 = exp(NaturalLog(x) * a - num13) * (num / a) * (ComputeDigamma(num3) + 1.0) / num15;
			}
		}
		if (num5 == 0.0 || a <= epsilon * 0.1)
		{
			return num5;
		}
		double num18 = 0.0;
		double num19 = 0.0;
		double num17 = 1.0;
		double num21 = epsilon / a;
		double num20;
		double num12;
		do
		{
			num19 += 1.0;
			num17 = (0.5 - b / num19 + 0.5) * x * num17;
			num20 = num17 / (num19 + a);
			num18 = num20 + num18;
		}
		while (AbsoluteValue(num20) > num21);
		num12 = (num18 * a + 1.0) * num5;
		return num12;
	}

	/// <summary>
	/// Sums up to n terms whose first is BetaRatioCore(mu, a, b, x, y) / a; each next term is the
	/// previous one times (d + a + b) / (d + a + 1) · x. n = 1, or a prefactor of 0, returns the
	/// prefactor alone.
	/// </summary>
	internal static double IncompleteBetaUpSeries(double a, double b, double x, double y, int n, double epsilon)
	{
		double sumAB = a + b;
		double aPlusOne = a + 1.0;
		double term = 1.0;
		int mu = 0;
		// When scaling applies, mu = min(709, 708) = 708 from the truncated exponent limits; the
		// prefactor is then computed multiplied by e^mu, and the terms start at e^-mu, which
		// cancels it.
		if (n != 1 && a >= 1.0 && sumAB >= aPlusOne * 1.1)
		{
			int upper = (int)ExponentLimit(0);
			mu = (int)AbsoluteValue(ExponentLimit(1));
			if (upper < mu)
			{
				mu = upper;
			}
			term = exp(-mu);
		}
		double scale = BetaRatioCore(mu, a, b, x, y) / a;
		if (scale == 0.0 || n == 1)
		{
			return scale;
		}
		ulong last = (ulong)(n - 1);
		ulong start = 0uL;
		double sum = term;
		// With b > 1 the terms can grow at first, so no stopping test is made below start: start
		// is all n - 1 terms when y ≤ 1e-4, and otherwise the integer part of (b - 1) · x / y - a
		// when that is at least 1, capped at n - 1. Example: a = 1, b = 5, x = y = 0.5 and n = 20
		// give 4 - 1 = 3.
		if (b > 1.0)
		{
			if (y <= 0.0001)
			{
				start = last;
			}
			else
			{
				double r = (b - 1.0) * x / y - a;
				if (r >= 1.0)
				{
					long limited = (r < last) ? ((long)r) : ((long)last);
					start = (ulong)limited;
				}
			}
			for (ulong index = 0uL; index < start; index++)
			{
				double d = index;
				term = (d + sumAB) / (d + aPlusOne) * x * term;
				sum += term;
			}
		}
		for (ulong index = start; index < last; index++)
		{
			double d = index;
			term = (d + sumAB) / (d + aPlusOne) * x * term;
			sum += term;
			// Stops once a term is at most epsilon times the running sum.
			if (term <= sum * epsilon)
			{
				break;
			}
		}
		return sum * scale;
	}

	/// <summary>
	/// Evaluates a continued fraction by forward recurrence and multiplies it by BetaRatio(a, b, x,
	/// y), returning 0 at once when that prefactor is 0. Each pass builds the new numerator and
	/// denominator from alpha and beta, and the next pass divides the carried values by the
	/// denominator to keep them in range. Iteration stops when two successive results agree to
	/// epsilon relative to the result.
	/// </summary>
	internal static double IncompleteBetaDerivativeSeries(double a, double b, double x, double y, double lambda, double epsilon)
	{
		double front = BetaRatio(a, b, x, y);
		if (front == 0.0)
		{
			return 0.0;
		}
		double lambdaPlusOne = lambda + 1.0;
		double bOverA = b / a;
		double e0 = 1.0 / a + 1.0;
		double yPlusOne = y + 1.0;
		double aPlusTerm = a + 1.0;
		double initialDenominator = lambdaPlusOne / e0;
		double n = 0.0 + 1.0;
		double c = n / a;
		double t = (b - n) * n * x;
		double ratio = a / aPlusTerm;
		double alpha = (bOverA + 1.0) * ratio * ratio * (t * x);
		double cPlusOne = c + 1.0;
		double beta = cPlusOne / (c + e0 + c) * (n * yPlusOne + lambdaPlusOne) + (t / aPlusTerm + n);
		double previousC = cPlusOne;
		aPlusTerm += 2.0;
		double previousNumerator = 1.0;
		double previousDenominator = initialDenominator;
		double denominator = beta * initialDenominator + alpha;
		double result = (alpha * 0.0 + beta) / denominator;
		if (!(AbsoluteValue(result - e0 / lambdaPlusOne) <= result * epsilon))
		{
			double previous;
			do
			{
				previousNumerator /= denominator;
				previousDenominator /= denominator;
				n += 1.0;
				c = n / a;
				t = (b - n) * n * x;
				ratio = a / aPlusTerm;
				alpha = (previousC + bOverA) * previousC * ratio * ratio * (t * x);
				cPlusOne = c + 1.0;
				beta = cPlusOne / (c + e0 + c) * (n * yPlusOne + lambdaPlusOne) + (t / aPlusTerm + n);
				previousC = cPlusOne;
				aPlusTerm += 2.0;
				double numerator = beta * result + alpha * previousNumerator;
				previousNumerator = result;
				denominator = alpha * previousDenominator + beta;
				previousDenominator = 1.0;
				previous = result;
				result = numerator / denominator;
			}
			while (!(AbsoluteValue(result - previous) <= result * epsilon));
		}
		return result * front;
	}

	/// <summary>
	/// Computes ln B(a0, b0) by branching on the smaller and larger parameter. Whole units are
	/// peeled off with B(a, b) = B(a - 1, b) · (a - 1) / (a - 1 + b), so log-gamma is needed only
	/// near [1, 2]. Example: LogBeta(1, 1) takes the branch where both are at most 2 and gives 0 +
	/// 0 - LogGammaSum(1, 1) = 0, matching B(1, 1) = 1.
	/// </summary>
	internal static double LogBeta(double a0, double b0)
	{
		double smallest = (a0 < b0) ? a0 : b0;
		double largest = (a0 < b0) ? b0 : a0;
		double small = smallest;
		double big = largest;
		if (smallest < 1.0)
		{
			double correction;
			if (largest >= 8.0)
			{
				correction = LogGammaRatioCorrection(smallest, largest);
			}
			else
			{
				correction = ComputeLogGamma(largest) - ComputeLogGamma(largest + smallest);
			}
			return ComputeLogGamma(smallest) + correction;
		}
		if (smallest >= 8.0)
		{
			// With both parameters at least 8, w holds the constant and LogBetaCorrection, and u
			// and v are subtracted with the smaller one first.
			double h = smallest / largest;
			double u = 0.0 - NaturalLog(h / (h + 1.0)) * (smallest - 0.5);
			double v = LogOnePlus(h) * largest;
			double w = 0.9189385332046728 - NaturalLog(largest) * 0.5 + LogBetaCorrection(smallest, largest);
			if (u <= v)
			{
				return w - u - v;
			}
			return w - v - u;
		}
		double logFactor;
		if (smallest <= 2.0)
		{
			if (largest <= 2.0)
			{
				double sum = ComputeLogGamma(largest) + ComputeLogGamma(smallest);
				return sum - LogGammaSum(smallest, largest);
			}
			if (largest >= 8.0)
			{
				return LogGammaRatioCorrection(smallest, largest) + ComputeLogGamma(smallest);
			}
			logFactor = 0.0;
		}
		else
		{
			if (largest > 1000.0)
			{
				// For a larger parameter above 1000, each factor is divided by largest as it is
				// formed, and count · ln(largest) is removed at the end, which keeps the product
				// in range.
				ulong count = (ulong)((long)smallest - 1L);
				double product = 1.0;
				for (ulong remaining = count; remaining > 0; remaining--)
				{
					small -= 1.0;
					product = small / (small / largest + 1.0) * product;
				}
				double adjustment = NaturalLog(product) - NaturalLog(largest) * count;
				return LogGammaRatioCorrection(small, largest) + ComputeLogGamma(small) + adjustment;
			}
			logFactor = 1.0;
			for (ulong remaining = (ulong)((long)smallest - 1L); remaining > 0; remaining--)
			{
				small -= 1.0;
				double h = small / largest;
				logFactor = h / (h + 1.0) * logFactor;
			}
			logFactor = NaturalLog(logFactor);
			if (largest >= 8.0)
			{
				double partial = ComputeLogGamma(small) + logFactor;
				return LogGammaRatioCorrection(small, largest) + partial;
			}
		}
		double factor = 1.0;
		for (int remaining = (int)largest - 1; remaining > 0; remaining--)
		{
			big -= 1.0;
			factor = big / (big + small) * factor;
		}
		double first = ComputeLogGamma(big) - LogGammaSum(small, big);
		double second = first + ComputeLogGamma(small);
		return NaturalLog(factor) + logFactor + second;
	}

	/// <summary>
	/// Rational approximations in t, where t = a for a ≤ 0.5 and t = a - 1 above that, with
	/// separate fits for negative and positive t; t = 0, that is a = 0 or a = 1, returns 0. Every
	/// caller uses the result plus 1 as a factor.
	/// </summary>
	internal static double ComputeDigamma(double a)
	{
		double t = a;
		double d = a - 0.5;
		if (d > 0.0)
		{
			t = d - 0.5;
		}
		if (t == 0.0)
		{
			return 0.0;
		}
		if (t < 0.0)
		{
			double top = ((((((((0.000266505979058923 - t * 0.000132674909766242) * t + 0.00223047661158249) * t - 0.0118290993445146) * t + 0.000930357293360349) * t + 0.118378989872749) * t - 0.244757765222226) * t - 0.771330383816272) * t - 0.422784335098468) / ((t * 0.0559398236957378 + 0.273076135303957) * t + 1.0);
			if (d > 0.0)
			{
				return top * t / a;
			}
			return (top + 0.5 + 0.5) * a;
		}
		double w = ((((((t * 0.000589597428611429 - 0.00514889771323592) * t + 0.0076696818164949) * t + 0.0597275330452234) * t - 0.230975380857675) * t - 0.409078193005776) * t + 0.577215664901533) / ((((t * 0.00423244297896961 + 0.0261132021441447) * t + 0.158451672430138) * t + 0.427569613095214) * t + 1.0);
		if (d > 0.0)
		{
			return (w - 0.5 - 0.5) * (t / a);
		}
		return w * a;
	}

	/// <summary>
	/// Correction used by LogBeta when both parameters are at least 8: the first term is a
	/// polynomial in 1 / larger² weighted by factors built from the ratio smaller / larger, and the
	/// second is the same polynomial in 1 / smaller² divided by the smaller.
	/// </summary>
	internal static double LogBetaCorrection(double a0, double b0)
	{
		double num2 = ((!(a0 < b0)) ? a0 : b0);
		double num = ((!(a0 < b0)) ? b0 : a0);
		double num3 = num / num2;
		double num29 = num3 + 1.0;
		double num9 = 1.0 / num29;
		double num18 = num9 * num9;
		double num19 = num18 + num9 + 1.0;
		double num20 = num19 * num18 + num9 + 1.0;
		double num21 = num20 * num18 + num9 + 1.0;
		double num22 = num21 * num18 + num9 + 1.0;
		double num4 = 1.0 / num2;
		double num13 = num4 * num4;
		double num5 = 1.0 / num;
		double num14 = num5 * num5;
		return (((((num22 * 0.000837308034031215 - (num22 * num18 + num9 + 1.0) * 0.00165322962780713 * num13) * num13 - num21 * 0.00059520293135187) * num13 + num20 * 0.00079365066682539) * num13 - num19 * 0.00277777777760991) * num13 + 0.0833333333333333) * (num3 / num29 / num2) + (((((0.000837308034031215 - num14 * 0.00165322962780713) * num14 - 0.00059520293135187) * num14 + 0.00079365066682539) * num14 - 0.00277777777760991) * num14 + 0.0833333333333333) / num;
	}

	/// <summary>
	/// Replaces lnΓ(b) - lnΓ(a + b) in LogBeta when b ≥ 8, the role its sibling branch computes
	/// directly. It combines a polynomial in 1 / b² with a · (ln b - 1) and (a + b - 0.5) · ln(1 +
	/// a / b), subtracting the smaller of those two first.
	/// </summary>
	internal static double LogGammaRatioCorrection(double a, double b)
	{
		double num15;
		double num14;
		double num13;
		if (a > b)
		{
			double num = b / a;
			double num2 = num + 1.0;
			num15 = 1.0 / num2;
			num14 = num / num2;
			num13 = b - 0.5 + a;
		}
		else
		{
			double num3 = a / b;
			double num4 = num3 + 1.0;
			num15 = num3 / num4;
			num14 = 1.0 / num4;
			num13 = a - 0.5 + b;
		}
		double num5 = num14 * num14;
		double num16 = num5 + num14 + 1.0;
		double num17 = num16 * num5 + num14 + 1.0;
		double num18 = num17 * num5 + num14 + 1.0;
		double num19 = num18 * num5 + num14 + 1.0;
		double num6 = 1.0 / b;
		double num7 = num6 * num6;
		double num20 = (((((num19 * 0.000837308034031215 - (num19 * num5 + num14 + 1.0) * 0.00165322962780713 * num7) * num7 - num18 * 0.00059520293135187) * num7 + num17 * 0.00079365066682539) * num7 - num16 * 0.00277777777760991) * num7 + 0.0833333333333333) * (num15 / b);
		double num8 = LogOnePlus(a / b);
		double num9 = num8 * num13;
		double num10 = (NaturalLog(b) - 1.0) * a;
		double num21;
		if (num9 <= num10)
		{
			num21 = num20 - num9 - num10;
		}
		else
		{
			num21 = num20 - num10 - num9;
		}
		return num21;
	}

	/// <summary>
	/// lnΓ(a) for positive a by range: up to 0.8 as lnΓ(1 + a) - ln a, up to 2.25 through
	/// ComputeLogGammaSeries at a - 1, from 10 upwards by an asymptotic series, and in between by
	/// removing whole factors. Example: a = 5 removes 4, 3 and 2, giving ln 24 + lnΓ(2) = ln 24.
	/// </summary>
	internal static double ComputeLogGamma(double a)
	{
		if (a <= 0.8)
		{
			return ComputeLogGammaSeries(a) - NaturalLog(a);
		}
		if (a <= 2.25)
		{
			return ComputeLogGammaSeries(a - 0.5 - 0.5);
		}
		if (a >= 10.0)
		{
			double num = 1.0 / a;
			double num2 = num * num;
			return (NaturalLog(a) - 1.0) * (a - 0.5) + ((((((0.000837308034031215 - num2 * 0.00165322962780713) * num2 - 0.00059520293135187) * num2 + 0.00079365066682539) * num2 - 0.00277777777760991) * num2 + 0.0833333333333333) / a + 0.4189385332046727);
		}
		double num3 = a;
		double num4 = 1.0;
		ulong num5 = (ulong)(long)(a - 1.25);
		if (num5 > 0)
		{
			do
			{
				num3 -= 1.0;
				num4 *= num3;
				num5--;
			}
			while (num5 > 0);
		}
		return ComputeLogGammaSeries(num3 - 1.0) + NaturalLog(num4);
	}

	/// <summary>
	/// Returns lnΓ(1 + a), with one rational fit below 0.6 and another in a - 1 from there on; a =
	/// 0 and a = 1 both give 0.
	/// </summary>
	internal static double ComputeLogGammaSeries(double a)
	{
		if (a < 0.6)
		{
			return 0.0 - (((((((-0.0673562214325671 - a * 0.00271935708322958) * a - 0.402055799310489) * a - 0.780427615533591) * a - 0.168860593646662) * a + 0.844203922187225) * a + 0.577215664901533) / ((((((a * 0.000667465618796164 + 0.0325038868253937) * a + 0.361951990101499) * a + 1.56875193295039) * a + 3.12755088914843) * a + 2.88743195473681) * a + 1.0) * a);
		}
		double num = a - 0.5 - 0.5;
		return (((((num * 0.000497958207639485 + 0.017050248402265) * num + 0.156513060486551) * num + 0.565221050691933) * num + 0.848044614534529) * num + 0.422784335098467) / (((((num * 0.000116165475989616 + 0.00713309612391) * num + 0.10155218743983) * num + 0.548042109832463) * num + 1.24313399877507) * num + 1.0) * num;
	}

	/// <summary>
	/// eˣ - 1, by a rational fit for |x| ≤ 0.15, where subtracting 1 from eˣ would cancel digits.
	/// Above that, (1 - e⁻ˣ) · eˣ is used for positive x and eˣ - 1 for negative x.
	/// </summary>
	internal static double ExpMinusOne(double x)
	{
		if (AbsoluteValue(x) <= 0.15)
		{
			return ((x * 0.0238082361044469 + 9.14041914819518E-10) * x + 1.0) / ((((x * 0.000595130811860248 - 0.0119041179760821) * x + 0.107141568980644) * x - 0.499999999085958) * x + 1.0) * x;
		}
		double num = exp(x);
		double result;
		if (x > 0.0)
		{
			result = (0.5 - 1.0 / num + 0.5) * num;
		}
		else
		{
			result = num - 0.5 - 0.5;
		}
		return result;
	}

	/// <summary>
	/// Computes x - 1 - ln x directly outside [0.61, 1.57] and by a series in u / (u + 2) inside
	/// that range, where u is shifted per sub-range and num2 adds back the shift's contribution.
	/// Example: x = 2 uses the direct form, 1 - ln 2 ≈ 0.307.
	/// </summary>
	internal static double LogDeviation(double x)
	{
		if (x < 0.61 || x > 1.57)
		{
			return x - 0.5 - 0.5 - NaturalLog(x);
		}
		double num;
		double num2;
		if (x < 0.82)
		{
			num = (x - 0.7) / 0.7;
			num2 = 0.0566749439387324 - num * 0.3;
		}
		else
		{
			if (x > 1.18)
			{
				num = x * 0.75 - 1.0;
				num2 = num / 3.0 + 0.0456512608815524;
			}
			else
			{
				num = x - 0.5 - 0.5;
				num2 = 0.0;
			}
		}
		double num3 = num / (num + 2.0);
		double num4 = num3 * num3;
		return (1.0 / (1.0 - num3) - ((num4 * 0.00620886815375787 - 0.224696413112536) * num4 + 0.333333333333333) / ((num4 * 0.354508718369557 - 1.27408923933623) * num4 + 1.0) * num3) * (num4 * 2.0) + num2;
	}

	/// <summary>
	/// The same quantity at 1 + x, that is x - ln(1 + x), computed directly outside [-0.39, 0.57];
	/// BetaRatioCore uses it for small relative deviations.
	/// </summary>
	internal static double LogDeviationShifted(double x)
	{
		if (x < -0.39 || x > 0.57)
		{
			return x - NaturalLog(x + 0.5 + 0.5);
		}
		double num;
		double num2;
		if (x < -0.18)
		{
			num = (x + 0.3) / 0.7;
			num2 = 0.0566749439387324 - num * 0.3;
		}
		else
		{
			if (x > 0.18)
			{
				num = x * 0.75 - 0.25;
				num2 = num / 3.0 + 0.0456512608815524;
			}
			else
			{
				num = x;
				num2 = 0.0;
			}
		}
		double num3 = num / (num + 2.0);
		double num4 = num3 * num3;
		return (1.0 / (1.0 - num3) - ((num4 * 0.00620886815375787 - 0.224696413112536) * num4 + 0.333333333333333) / ((num4 * 0.354508718369557 - 1.27408923933623) * num4 + 1.0) * num3) * (num4 * 2.0) + num2;
	}

	/// <summary>
	/// erf(x) by ranges of |x|: a rational fit in x² up to 0.5, 1 - exp(-x²) · R(|x|) up to 4, an
	/// asymptotic form up to 5.8, and ±1 from 5.8 upwards, with the sign of x applied in the last
	/// three ranges.
	/// </summary>
	internal static double ComputeErfApprox(double x)
	{
		double num = AbsoluteValue(x);
		double num6;
		if (num <= 0.5)
		{
			num6 = x * x;
			return ((((num6 * 7.7105849500132E-05 - 0.00133733772997339) * num6 + 0.0323076579225834) * num6 + 0.0479137145607681) * num6 + 0.128379167095513 + 1.0) / (((num6 * 0.00301048631703895 + 0.0538971687740286) * num6 + 0.375795757275549) * num6 + 1.0) * x;
		}
		if (num <= 4.0)
		{
			double num8 = 0.5 - exp(0.0 - x * x) * (((((((0.564195517478974 - num * 1.36864857382717E-07) * num + 7.21175825088309) * num + 43.1622272220567) * num + 152.98928504694) * num + 339.320816734344) * num + 451.918953711873) * num + 300.459261020162) / (((((((num + 12.7827273196294) * num + 77.0001529352295) * num + 277.585444743988) * num + 638.980264465631) * num + 931.35409485061) * num + 790.950925327898) * num + 300.459260956983) + 0.5;
			double num12;
			if (x < 0.0)
			{
				num12 = 0.0 - num8;
			}
			else
			{
				num12 = num8;
			}
			return num12;
		}
		if (num >= 5.8)
		{
			double result = 1.0;
			if (x < 0.0)
			{
				result = -1.0;
			}
			return result;
		}
		num6 = x * x;
		double num2 = 1.0 / num6;
		double num9 = 0.5 - exp(0.0 - num6) * ((0.5641895835477563 - ((((num2 * 2.10144126479064 + 26.2370141675169) * num2 + 21.3688200555087) * num2 + 4.6580782871847) * num2 + 0.282094791773523) / (((((num2 * 94.153775055546 + 187.11481179959) * num2 + 99.0191814623914) * num2 + 18.0124575948747) * num2 + 1.0) * num6)) / num) + 0.5;
		double num15;
		if (x < 0.0)
		{
			num15 = 0.0 - num9;
		}
		else
		{
			num15 = num9;
		}
		return num15;
	}

	/// <summary>
	/// erfc(x), or exp(x²) · erfc(x) when ind is non-zero. x ≤ -5.6 returns 2, or 2 · exp(x²) when
	/// scaled. The unscaled value is 0 once x &gt; 100 or x² exceeds -ExponentLimit(1), about
	/// 708.389, where exp(-x²) would underflow. Negative x uses erfc(-|x|) = 2 - erfc(|x|).
	/// </summary>
	internal static double ComplementaryErf(int ind, double x)
	{
		double num2 = AbsoluteValue(x);
		double num;
		if (num2 <= 0.5)
		{
			double num6 = x * x;
			num = 0.5 - ((((num6 * 7.7105849500132E-05 - 0.00133733772997339) * num6 + 0.0323076579225834) * num6 + 0.0479137145607681) * num6 + 0.128379167095513 + 1.0) / (((num6 * 0.00301048631703895 + 0.0538971687740286) * num6 + 0.375795757275549) * num6 + 1.0) * x + 0.5;
			if (ind != 0)
			{
				num = exp(num6) * num;
			}
			return num;
		}
		double num3;
		if (num2 <= 4.0)
		{
			num3 = (((((((0.564195517478974 - num2 * 1.36864857382717E-07) * num2 + 7.21175825088309) * num2 + 43.1622272220567) * num2 + 152.98928504694) * num2 + 339.320816734344) * num2 + 451.918953711873) * num2 + 300.459261020162) / (((((((num2 + 12.7827273196294) * num2 + 77.0001529352295) * num2 + 277.585444743988) * num2 + 638.980264465631) * num2 + 931.35409485061) * num2 + 790.950925327898) * num2 + 300.459260956983);
		}
		else
		{
			if (x <= -5.6)
			{
				double result = 2.0;
				if (ind != 0)
				{
					result = exp(x * x) * 2.0;
				}
				return result;
			}
			if (ind == 0 && (x > 100.0 || x * x > -ExponentLimit(1)))
			{
				return 0.0;
			}
			double num4 = 1.0 / (x * x);
			num3 = (0.5641895835477563 - ((((num4 * 2.10144126479064 + 26.2370141675169) * num4 + 21.3688200555087) * num4 + 4.6580782871847) * num4 + 0.282094791773523) * num4 / ((((num4 * 94.153775055546 + 187.11481179959) * num4 + 99.0191814623914) * num4 + 18.0124575948747) * num4 + 1.0)) / num2;
		}
		double num5;
		if (ind == 0)
		{
			num5 = x * x;
			num3 = exp(0.0 - num5) * (0.5 - (num5 - num5) + 0.5) * num3;
			double result2;
			if (x < 0.0)
			{
				result2 = 2.0 - num3;
			}
			else
			{
				result2 = num3;
			}
			return result2;
		}
		double num7;
		if (x < 0.0)
		{
			num7 = exp(x * x) * 2.0 - num3;
		}
		else
		{
			num7 = num3;
		}
		return num7;
	}

	/// <summary>
	/// 0 gives 1024 · 0.69314718055995 · 0.99999 ≈ 709.776, and any other value gives -1022 ·
	/// 0.69314718055995 · 0.99999 ≈ -708.389, just inside the range where exp of the result stays
	/// finite and normal.
	/// </summary>
	internal static double ExponentLimit(int l)
	{
		int num;
		if (l == 0)
		{
			num = 1024;
		}
		else
		{
			num = -1022;
		}
		return (double)num * 0.69314718055995 * 0.99999;
	}

	/// <summary>
	/// Returns e^(mu + x). The sum is exponentiated directly only when mu and x have opposite signs
	/// (mu = 0 counts as opposite) and the sum has x's sign or is zero; otherwise exp(mu) · exp(x)
	/// is used. Example: mu = 708, x = -710 give exp(-2), while mu = 708, x = -3 give exp(708) ·
	/// exp(-3).
	/// </summary>
	internal static double ScaledExp(int mu, double x)
	{
		if (x <= 0.0)
		{
			if (mu < 0)
			{
				return exp(mu) * exp(x);
			}
			double num = mu;
			double num2 = num + x;
			double result;
			if (num2 > 0.0)
			{
				result = exp(num) * exp(x);
			}
			else
			{
				result = exp(num2);
			}
			return result;
		}
		if (mu > 0)
		{
			return exp(mu) * exp(x);
		}
		double num3 = mu;
		double num4 = num3 + x;
		double result2;
		if (num4 < 0.0)
		{
			result2 = exp(num3) * exp(x);
		}
		else
		{
			result2 = exp(num4);
		}
		return result2;
	}

	/// <summary>
	/// In the min(a, b) ≥ 1 branch the result is ScaledExp(mu, a · ln x + b · ln y - ln B(a, b)),
	/// that is e^mu · x^a · y^b / B(a, b). ln x is formed as ln(1 - y) when y ≤ 0.375, and ln y
	/// likewise, to keep precision. Smaller parameters rearrange the beta factor as
	/// IncompleteBetaContinuedFraction does, and both parameters at least 8 use LogDeviationShifted
	/// and LogBetaCorrection.
	/// </summary>
	internal static double BetaRatioCore(int mu, double a, double b, double x, double y)
	{
		double num2;
		if (a < b)
		{
			num2 = a;
		}
		else
		{
			num2 = b;
		}
		if (num2 < 8.0)
		{
			double num24;
			double num23;
			if (y <= 0.375)
			{
				num23 = LogOnePlus(0.0 - y);
			}
			else
			{
				num23 = NaturalLog(x);
			}
			if (x <= 0.375)
			{
				num24 = LogOnePlus(0.0 - x);
			}
			else
			{
				num24 = NaturalLog(y);
			}
			double num15 = num23 * a + num24 * b;
			if (num2 >= 1.0)
			{
				return ScaledExp(mu, num15 - LogBeta(a, b));
			}
			double num3;
			if (a < b)
			{
				num3 = b;
			}
			else
			{
				num3 = a;
			}
			if (num3 >= 8.0)
			{
				double num29 = LogGammaRatioCorrection(num2, num3) + ComputeLogGammaSeries(num2);
				return ScaledExp(mu, num15 - num29) * num2;
			}
			if (num3 <= 1.0)
			{
				double num21 = ScaledExp(mu, num15);
				if (num21 == 0.0)
				{
					return 0.0;
				}
				double num17 = a + b;
				double num16 = num17;
				double num12;
				if (num16 <= 1.0)
				{
					num12 = ComputeDigamma(num16) + 1.0;
				}
				else
				{
					num12 = (ComputeDigamma(num17 - 1.0) + 1.0) / num16;
				}
				return (ComputeDigamma(a) + 1.0) * (ComputeDigamma(b) + 1.0) / num12 * num2 * num21 / (num2 / num3 + 1.0);
			}
			double num27 = ComputeLogGammaSeries(num2);
			double num4 = num3;
			ulong num5;
			if ((num5 = (ulong)((long)num3 - 1L)) > 0)
			{
				double num10 = 1.0;
				do
				{
					num4 -= 1.0;
					num10 = num4 / (num2 + num4) * num10;
					num5--;
				}
				while (num5 > 0);
				num27 = NaturalLog(num10) + num27;
			}
			num15 -= num27;
			num4 -= 1.0;
			double num18 = num2 + num4;
			double num19 = num18;
			double num20;
			if (num19 <= 1.0)
			{
				num20 = ComputeDigamma(num19) + 1.0;
			}
			else
			{
				num20 = (ComputeDigamma(num18 - 1.0) + 1.0) / num19;
			}
			return ScaledExp(mu, num15) * num2 * (ComputeDigamma(num4) + 1.0) / num20;
		}
		double num25;
		double num14;
		double num7;
		double num28;
		double num30;
		if (a <= b)
		{
			num28 = a / b;
			num25 = num28 + 1.0;
			num14 = num28 / num25;
			num30 = 1.0 / num25;
			num7 = a - (a + b) * x;
		}
		else
		{
			double num13 = b / a;
			double num6 = num13 + 1.0;
			num14 = 1.0 / num6;
			num30 = num13 / num6;
			num7 = (a + b) * y - b;
		}
		double num8 = 0.0 - (num7 / a);
		double num26;
		if (AbsoluteValue(num8) <= 0.6)
		{
			num26 = LogDeviationShifted(num8);
		}
		else
		{
			num26 = num8 - NaturalLog(x / num14);
		}
		double num9 = num7 / b;
		double num22;
		if (AbsoluteValue(num9) <= 0.6)
		{
			num22 = LogDeviationShifted(num9);
		}
		else
		{
			num22 = num9 - NaturalLog(y / num30);
		}
		return exp(0.0 - LogBetaCorrection(a, b)) * (ScaledExp(mu, 0.0 - (num22 * b + num26 * a)) * (SquareRoot(num14 * b) * 0.3989422804014327));
	}

	/// <summary>
	/// Unscaled BetaRatioCore; either variable at 0 gives 0 without taking a logarithm of 0.
	/// </summary>
	internal static double BetaRatio(double a, double b, double x, double y)
	{
		if (x != 0.0 && y != 0.0)
		{
			return BetaRatioCore(0, a, b, x, y);
		}
		return 0.0;
	}

	/// <summary>
	/// ln(1 + a). For |a| ≤ 0.375 a rational fit in t = a / (a + 2) avoids the rounding of forming
	/// 1 + a. Example: a = 1 takes the direct path and gives ln 2.
	/// </summary>
	internal static double LogOnePlus(double a)
	{
		if (AbsoluteValue(a) > 0.375)
		{
			return NaturalLog(a + 1.0);
		}
		double num = a / (a + 2.0);
		double num2 = num * num;
		return (((0.405303492862024 - num2 * 0.0178874546012214) * num2 - 1.29418923021993) * num2 + 1.0) / (((0.747811014037616 - num2 * 0.0845104217945565) * num2 - 1.62752256355323) * num2 + 1.0) * (num * 2.0);
	}

	/// <summary>
	/// Returns lnΓ(a + b); LogBeta calls it with both values in [1, 2]. With s = a + b - 2 it uses
	/// lnΓ(1 + (s + 1)), or ln(1 + s) + lnΓ(1 + s), or ln((s + 1) · s) + lnΓ(1 + (s - 1)), so
	/// ComputeLogGammaSeries gets an argument near its own range. Example: a = b = 1.5 give s = 1
	/// and ln 2 + 0 = lnΓ(3).
	/// </summary>
	internal static double LogGammaSum(double a, double b)
	{
		double num = a + b - 2.0;
		if (num <= 0.25)
		{
			return ComputeLogGammaSeries(num + 1.0);
		}
		if (num <= 1.25)
		{
			return LogOnePlus(num) + ComputeLogGammaSeries(num);
		}
		return NaturalLog((num + 1.0) * num) + ComputeLogGammaSeries(num - 1.0);
	}

	/// <summary>
	/// Computes the regularized incomplete gamma pair P and Q = 1 - P. a · x = 0 gives a step, with
	/// P = 0 and Q = 1 when x ≤ a. a = 0.5 uses P = erf(√x), through ComplementaryErf for x ≥ 0.25.
	/// x &lt; 1.1 uses a power series, and larger x a continued fraction whose value is multiplied
	/// by the caller's R. Every path returns ErrorNone.
	/// </summary>
	internal unsafe static ErrorCode IncompleteGammaPair(double a, double x, double R, double* P, double* Q, double eps)
	{
		double ax = a * x;
		if (ax == 0.0)
		{
			if (x <= a)
			{
				*P = 0.0;
				*Q = 1.0;
			}
			else
			{
				*P = 1.0;
				*Q = 0.0;
			}
			return ErrorCode.ErrorNone;
		}
		if (a == 0.5)
		{
			if (x >= 0.25)
			{
				double complement = ComplementaryErf(0, SquareRoot(x));
				*Q = complement;
				*P = 0.5 - complement + 0.5;
			}
			else
			{
				double value = ComputeErfApprox(SquareRoot(x));
				*P = value;
				*Q = 0.5 - value + 0.5;
			}
			return ErrorCode.ErrorNone;
		}
		if (x < 1.1)
		{
			double sum = x / (a + 3.0);
			double aPlusOne = a + 1.0;
			double tolerance = eps / 30.0 * 3.0 / aPlusOne;
			double index = 3.0;
			double term = x;
			double increment;
			do
			{
				index += 1.0;
				term = 0.0 - x / index * term;
				increment = term / (index + a);
				sum = increment + sum;
			}
			while (AbsoluteValue(increment) > tolerance);
			double series = ((sum / 6.0 - 0.5 / (a + 2.0)) * x + 1.0 / aPlusOne) * ax;
			double logPower = NaturalLog(x) * a;
			double gammaTerm = ComputeDigamma(a);
			double gammaPlusOne = gammaTerm + 1.0;
			bool direct;
			// direct decides whether P is formed first (x < 0.25 with a · ln x ≤ -0.13394, or a ≥
			// x / 2.59 otherwise) or Q first through ExpMinusOne; a negative Q from rounding is
			// replaced by P = 1 and Q = 0.
			if (x < 0.25)
			{
				direct = logPower <= -0.13394;
			}
			else
			{
				direct = a >= x / 2.59;
			}
			if (direct)
			{
				double lower = exp(logPower) * gammaPlusOne * (0.5 - series + 0.5);
				*P = lower;
				*Q = 0.5 - lower + 0.5;
			}
			else
			{
				double expTerm = ExpMinusOne(logPower);
				double upper = ((expTerm + 0.5 + 0.5) * series - expTerm) * gammaPlusOne - gammaTerm;
				*Q = upper;
				if (upper >= 0.0)
				{
					*P = 0.5 - upper + 0.5;
				}
				else
				{
					*P = 1.0;
					*Q = 0.0;
				}
			}
			return ErrorCode.ErrorNone;
		}
		// threshold is eps · 0.2 · 5, that is eps, floored at 0; iteration continues until two
		// successive convergents a2n / b2n agree to that relative tolerance.
		double limit = eps * 0.2 * 5.0;
		double threshold = (limit < 0.0) ? 0.0 : limit;
		double a2nm1 = 1.0;
		double a2n = 1.0;
		double b2nm1 = x;
		double b2n = 1.0 - a + x;
		double step = 1.0;
		double fraction;
		do
		{
			a2nm1 = step * a2nm1 + a2n * x;
			b2nm1 = step * b2nm1 + b2n * x;
			step += 1.0;
			double shifted = step - a;
			a2n = shifted * a2n + a2nm1;
			b2n = shifted * b2n + b2nm1;
			fraction = a2n / b2n;
		}
		while (AbsoluteValue(fraction - a2nm1 / b2nm1) >= threshold * fraction);
		double q = fraction * R;
		*Q = q;
		*P = 0.5 - q + 0.5;
		return ErrorCode.ErrorNone;
	}

	/// <summary>
	/// Γ(a), with 0 returned for |a| ≥ 1000, for poles and for overflow. Below 15 in magnitude, a
	/// is reduced into [0, 1) with Γ(a) = (a - 1) · Γ(a - 1), multiplying or dividing by the
	/// removed factors, and a rational fit in the reduced value is applied. Example: a = 3 gives
	/// the factors 2 and 1, the reduced value 0, fit value 1 and result 2.
	/// </summary>
	internal static double ComputeGammaFunction(double a)
	{
		double num = AbsoluteValue(a);
		if (num >= 1000.0)
		{
			return 0.0;
		}
		if (num < 15.0)
		{
			double x = 1.0;
			double num7 = a;
			int num5 = (int)a - 1;
			if (num5 >= 0)
			{
				ulong num4 = (ulong)num5;
				if (num4 > 0)
				{
					do
					{
						num7 -= 1.0;
						x = num7 * x;
						num4--;
					}
					while (num4 > 0);
				}
				num7 -= 1.0;
			}
			else
			{
				x = a;
				if (a <= 0.0)
				{
					ulong num3 = (ulong)(-1 - num5);
					if (num3 > 0)
					{
						do
						{
							num7 += 1.0;
							x = num7 * x;
							num3--;
						}
						while (num3 > 0);
					}
					num7 += 0.5 + 0.5;
					x = num7 * x;
					if (x == 0.0)
					{
						return 0.0;
					}
				}
				// A product below 1e-30 means a is close to a pole: 1 / x is returned unless it
				// would exceed MaxValue, in which case 0 is returned.
				if (AbsoluteValue(x) < 1E-30)
				{
					if (AbsoluteValue(x) * double.MaxValue <= 1.0001)
					{
						return 0.0;
					}
					return 1.0 / x;
				}
			}
			double result;
			if (a >= 1.0)
			{
				result = ((((((num7 * 0.000539637273585445 + 0.0026193926004269) * num7 + 0.020449366759492) * num7 + 0.0730981088720487) * num7 + 0.279648642639792) * num7 + 0.553413866010467) * num7 + 1.0) / ((((((0.00470059485860584 - num7 * 0.000832979206704073) * num7 + 0.022521113103534) * num7 - 0.17045896931336) * num7 - 0.056790276197494) * num7 + 1.13062953091122) * num7 + 1.0) * x;
			}
			else
			{
				double num8 = ((((((num7 * 0.000539637273585445 + 0.0026193926004269) * num7 + 0.020449366759492) * num7 + 0.0730981088720487) * num7 + 0.279648642639792) * num7 + 0.553413866010467) * num7 + 1.0) / ((((((0.00470059485860584 - num7 * 0.000832979206704073) * num7 + 0.022521113103534) * num7 - 0.17045896931336) * num7 - 0.056790276197494) * num7 + 1.13062953091122) * num7 + 1.0);
				result = num8 / x;
			}
			return result;
		}
		double num9 = a;
		double num14 = 0.0;
		// Large negative a uses reflection: num14 = ±sin(π · frac) / π, which is zero at integers,
		// and the result becomes 1 / (Γ(|a|) · num14 · |a|).
		if (a <= 0.0)
		{
			num9 = 0.0 - a;
			int num5 = (int)num9;
			double num11 = num9 - (double)num5;
			if (num11 > 0.9)
			{
				num11 = 1.0 - num11;
			}
			num14 = sin(num11 * 3.1415926535897931) / 3.1415926535897931;
			if (num5 % 2 == 0)
			{
				num14 = 0.0 - num14;
			}
			if (num14 == 0.0)
			{
				return 0.0;
			}
		}
		double y = 1.0 / (num9 * num9);
		double num6 = (eiq(num9) - 1.0) * (num9 - 0.5) + (((((y * 0.000820756370353826 - 0.000595156336428591) * y + 0.000793650663183693) * y - 0.00277777777770481) * y + 0.0833333333333333) / num9 + 0.4189385332046727);
		// A logarithm above ExponentLimit(0) · 0.99999, about 709.77, would overflow exp, and 0 is
		// returned instead.
		if (num6 > ExponentLimit(0) * 0.99999)
		{
			return 0.0;
		}
		double num13 = exp(num6) * (num6 - num6 + 1.0);
		double num12;
		if (a < 0.0)
		{
			num12 = 1.0 / (num13 * num14) / num9;
		}
		else
		{
			num12 = num13;
		}
		return num12;
	}

	/// <summary>
	/// ErrorUsage from eja is rewritten as ErrorComputation and recorded; every other code is
	/// returned as eja gave it, without being recorded again.
	/// </summary>
	internal unsafe static ErrorCode SetNodeFlag(NativeRecord576* node, int flag)
	{
		ErrorCode status = eja(node, flag);
		ErrorCode result;
		if (status != ErrorCode.ErrorUsage)
		{
			result = status;
		}
		else
		{
			result = SetLastErrorCode(ErrorCode.ErrorComputation);
		}
		return result;
	}

	internal static void InitInfinity181()
	{
		Infinity181 = double.PositiveInfinity;
	}

	internal static void CopyInfinity181()
	{
		InfinityCopy181 = Infinity181;
	}

	internal static void InitInfinity182()
	{
		Infinity182 = double.PositiveInfinity;
	}

	internal static void CopyInfinity182()
	{
		InfinityCopy182 = Infinity182;
	}

	internal unsafe static double GetTableEntry(NativeBlock128* table, ulong i, NativeRecord576* node)
	{
		return hhh14627(table, i, node, node);
	}

	internal static void InitInfinity183()
	{
		Infinity183 = double.PositiveInfinity;
	}

	internal static void CopyInfinity183()
	{
		InfinityCopy183 = Infinity183;
	}

	internal static void InitInfinity184()
	{
		Infinity184 = double.PositiveInfinity;
	}

	internal static void CopyInfinity184()
	{
		InfinityCopy184 = Infinity184;
	}

	internal static void InitInfinity185()
	{
		Infinity185 = double.PositiveInfinity;
	}

	internal static void CopyInfinity185()
	{
		InfinityCopy185 = Infinity185;
	}

	internal static void InitInfinity186()
	{
		Infinity186 = double.PositiveInfinity;
	}

	internal static void CopyInfinity186()
	{
		InfinityCopy186 = Infinity186;
	}

	internal static void InitInfinity187()
	{
		Infinity187 = double.PositiveInfinity;
	}

	internal static void CopyInfinity187()
	{
		InfinityCopy187 = Infinity187;
	}

	internal static void InitInfinity188()
	{
		Infinity188 = double.PositiveInfinity;
	}

	internal static void CopyInfinity188()
	{
		InfinityCopy188 = Infinity188;
	}

	internal static void InitInfinity189()
	{
		Infinity189 = double.PositiveInfinity;
	}

	internal static void CopyInfinity189()
	{
		InfinityCopy189 = Infinity189;
	}

	/// <summary>
	/// Saturating product like CheckedMultiplyA. Example: 9 and 11 give 99.
	/// </summary>
	internal static ulong CheckedMultiplyK(ulong s1, ulong s2)
	{
		long num;
		if (s2 > ulong.MaxValue / s1)
		{
			num = -1L;
		}
		else
		{
			num = (long)(s1 * s2);
		}
		return (ulong)num;
	}

	/// <summary>
	/// Multiplies w by (n + 3) · n / 2 + 1. Example: n = 2 gives 6 · w, and n = 0 returns w, which
	/// the formula would give too.
	/// </summary>
	internal static double ScaleByTriangularSize(double w, ulong n)
	{
		if (n == 0)
		{
			return w;
		}
		return (double)(((n + 3) * n >> 1) + 1) * w;
	}

	/// <summary>
	/// The same trial division as IsPrimeUlong. Example: 21 has root 4.58, so only 3 is tried, and
	/// 21 % 3 == 0 gives 0.
	/// </summary>
	internal static int IsPrimeNumber(ulong n)
	{
		if ((n & 1) == 0 || (n & 3) == 0)
		{
			if (n == 2)
			{
				return 1;
			}
			return 0;
		}
		ulong num = (ulong)(long)SquareRoot(n);
		for (ulong num2 = 3uL; num2 <= num; num2 += 2)
		{
			if (n % num2 == 0)
			{
				return 0;
			}
		}
		return 1;
	}

	/// <summary>
	/// Returns 1 for 0 and for 4, 8, 16 and so on: i starts at 4 and doubles until it reaches
	/// current_length. Lengths 1, 2 and 3 give 0 because the first candidate is already 4, and 12
	/// gives 0 after i passes from 8 to 16.
	/// </summary>
	internal static int IsPowerOfTwoLength(ulong current_length)
	{
		if (current_length == 0)
		{
			return 1;
		}
		ulong i;
		for (i = 4uL; i < current_length; i *= 2)
		{
		}
		if (i != current_length)
		{
			return 0;
		}
		return 1;
	}

	/// <summary>
	/// eoy runs before eoz, both with the same vertex and tm.
	/// </summary>
	internal unsafe static void UpdateHeap(NativeRecord16H* heap, NativeRecord32B* vertex, hhh16899 tm)
	{
		eoy(heap, vertex, tm);
		eoz(heap, vertex, tm);
	}

	/// <summary>
	/// The heap's first field points to its vertex array, which is freed before the heap record
	/// itself; a null heap is ignored.
	/// </summary>
	internal unsafe static void FreeHeap(NativeRecord16H* heap)
	{
		if (heap != null)
		{
			FreeMemory(*(NativeRecord32B***)heap);
			FreeMemory(heap);
		}
	}

	internal static void InitInfinity190()
	{
		Infinity190 = double.PositiveInfinity;
	}

	internal static void CopyInfinity190()
	{
		InfinityCopy190 = Infinity190;
	}

	/// <summary>
	/// Creates a working structure with hhh9949, obtains ptr2 from it with hhh14005 and runs
	/// hhh14679. On every path after their creation, ptr2 is released with hhh13801 before the
	/// structure is released with hhh6776. A failure of either creation step returns the stored
	/// code.
	/// </summary>
	internal unsafe static ErrorCode TriangulateDomain(NativeRecord2112* domain)
	{
		fragment_structure* ptr = hhh9949(domain, null);
		if (ptr == null)
		{
			return GetLastErrorCode();
		}
		NativeRecord32B*** ptr2 = hhh14005(ptr);
		if (ptr2 == null)
		{
			hhh6776(ptr);
			return GetLastErrorCode();
		}
		ErrorCode result = hhh14679(ptr, ptr2, 0);
		if (result != 0)
		{
			hhh13801(ptr2);
			hhh6776(ptr);
			return result;
		}
		hhh13801(ptr2);
		hhh6776(ptr);
		return ErrorCode.ErrorNone;
	}

	internal static void InitInfinity191()
	{
		Infinity191 = double.PositiveInfinity;
	}

	internal static void CopyInfinity191()
	{
		InfinityCopy191 = Infinity191;
	}

	internal static void InitInfinity192()
	{
		Infinity192 = double.PositiveInfinity;
	}

	internal static void CopyInfinity192()
	{
		InfinityCopy192 = Infinity192;
	}

	internal static void InitInfinity193()
	{
		Infinity193 = double.PositiveInfinity;
	}

	internal static void CopyInfinity193()
	{
		InfinityCopy193 = Infinity193;
	}

	internal static void InitInfinity194()
	{
		Infinity194 = double.PositiveInfinity;
	}

	internal static void CopyInfinity194()
	{
		InfinityCopy194 = Infinity194;
	}

	/// <summary>
	/// The same locale bracket as ParseDomainFromFile, returning eqy's status after the restore;
	/// WriteClassesWithLocale does the same with erp.
	/// </summary>
	internal unsafe static ErrorCode WriteDomainWithLocale(NativeRecord2112* domain, NativeRecord32A* W)
	{
		sbyte* ptr = SwitchLocale();
		if (ptr == null)
		{
			return GetLastErrorCode();
		}
		ErrorCode result = eqy(domain, W);
		RestoreLocale(ptr);
		return result;
	}

	internal unsafe static ErrorCode WriteClassesWithLocale(NativeRecord48A* cc, NativeRecord32A* W)
	{
		sbyte* ptr = SwitchLocale();
		if (ptr == null)
		{
			return GetLastErrorCode();
		}
		ErrorCode result = erp(cc, W);
		RestoreLocale(ptr);
		return result;
	}

	internal unsafe static ErrorCode SaveDomainToFile(NativeRecord2112* domain, sbyte* file_name)
	{
		return erq(domain, file_name);
	}

	/// <summary>
	/// Allocates items · size bytes with malloc, the product computed in uint arithmetic. The block
	/// is uninitialised and is released by zcfree through the same CRT free.
	/// </summary>
	internal unsafe static void* zcalloc(void* opaque, uint items, uint size)
	{
		return malloc(items * size);
	}

	internal unsafe static void zcfree(void* opaque, void* ptr)
	{
		FreeMemory(ptr);
	}

	internal static void InitInfinity195()
	{
		Infinity195 = double.PositiveInfinity;
	}

	internal static void CopyInfinity195()
	{
		InfinityCopy195 = Infinity195;
	}

	/// <summary>
	/// These reset methods put module start-up state back to its initial values: ModuleInitialized
	/// and ExitCallbackStarted to 0, ExitRequested to false, and each progress state to
	/// MODULE_INITIALISING.
	/// </summary>
	internal static void ResetModuleInitialized()
	{
		ModuleInitialized = 0;
	}

	internal static void ResetExitCallbackStarted()
	{
		ExitCallbackStarted = 0;
	}

	internal static void ResetExitRequested()
	{
		ExitRequested = false;
	}

	internal static void ResetProgressStateA()
	{
		ProgressStateA = SupportTypes.Progress.State.MODULE_INITIALISING;
	}

	internal static void ResetProgressStateB()
	{
		ProgressStateB = SupportTypes.Progress.State.MODULE_INITIALISING;
	}

	internal static void ResetProgressStateC()
	{
		ProgressStateC = SupportTypes.Progress.State.MODULE_INITIALISING;
	}

	internal static void ResetProgressStateD()
	{
		ProgressStateD = SupportTypes.Progress.State.MODULE_INITIALISING;
	}

	/// <summary>
	/// Calls _app_exit_callback directly, without the ExitCallbackStarted check that OnDomainUnload
	/// makes.
	/// </summary>
	internal static void RunExitCallback()
	{
		_app_exit_callback();
	}

	/// <summary>
	/// Runs _app_exit_callback only when the module has finished initialising and this caller is
	/// the first to swap ExitCallbackStarted from 0 to 1. Interlocked.Exchange makes that
	/// test-and-set atomic, so repeated or concurrent unload events run the callback only once
	/// through this path. PrePrepareMethod and the reliability contract let the handler be prepared
	/// ahead of time for constrained execution.
	/// </summary>
	[PrePrepareMethod]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	internal static void OnDomainUnload(object source, EventArgs arguments)
	{
		if (ModuleInitialized != 0 && Interlocked.Exchange(ref ExitCallbackStarted, 1) == 0)
		{
			_app_exit_callback();
		}
	}

	/// <summary>
	/// Runs the exit callback after a failed load. If it throws, the original innerException and
	/// the new one go together to ThrowNestedModuleLoadException; the bare catch covers thrown
	/// objects that are not System.Exception and passes null as the second exception.
	/// </summary>
	[DebuggerStepThrough]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	internal unsafe static void CleanupAfterFailure(SupportTypes.LanguageSupport* support, Exception innerException)
	{
		try
		{
			RunExitCallback();
		}
		catch (Exception moduleLoadException)
		{
			ThrowNestedModuleLoadException(innerException, moduleLoadException);
		}
		catch
		{
			ThrowNestedModuleLoadException(innerException, null);
		}
	}

	/// <summary>
	/// Stores the load-failure message in the string handle held by support, then calls
	/// ese(support). If ese throws, CleanupAfterFailure runs the exit callback first, and only then
	/// is a module-load exception thrown with the stored message.
	/// </summary>
	[DebuggerStepThrough]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	internal unsafe static void HandleInitializationFailure(SupportTypes.LanguageSupport* support)
	{
		try
		{
			// support is reinterpreted as afi*, so its first field is the same GCHandle slot that
			// SetStringHandleTarget and GetStringHandleTarget use.
			SetStringHandleTarget((afi*)(void*)support, "The C++ module failed to load.\n");
			ese(support);
		}
		catch (Exception moduleLoadException)
		{
			CleanupAfterFailure(support, moduleLoadException);
			ThrowModuleLoadException(GetStringHandleTarget((afi*)(void*)support), moduleLoadException);
		}
		catch
		{
			CleanupAfterFailure(support, null);
			ThrowModuleLoadException(GetStringHandleTarget((afi*)(void*)support), null);
		}
	}

	/// <summary>
	/// The first 8 bytes of support hold a GCHandle as an IntPtr; the handle is freed and the slot
	/// zeroed, so the freed handle value is not left behind for a second Free.
	/// </summary>
	internal unsafe static void FreeLanguageSupportHandle(SupportTypes.LanguageSupport* support)
	{
		GCHandle gCHandle = GCHandle.FromIntPtr(new IntPtr(*(long*)support));
		gCHandle.Free();
		*(long*)support = 0L;
	}

	[DebuggerStepThrough]
	internal unsafe static void FreeStringHandle(afi* handle)
	{
		GCHandle gCHandle = GCHandle.FromIntPtr(new IntPtr(*(long*)handle));
		gCHandle.Free();
		*(long*)handle = 0L;
	}

	/// <summary>
	/// Replaces the target of an already allocated handle; GCHandle.FromIntPtr throws for a zero
	/// slot, so the handle must exist before this call. The same pointer is returned so the call
	/// can be chained.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static afi* SetStringHandleTarget(afi* handle, string t)
	{
		GCHandle gCHandle = GCHandle.FromIntPtr(new IntPtr(*(long*)handle));
		gCHandle.Target = t;
		return handle;
	}

	/// <summary>
	/// Reads the handle's target back as a string; a target of another type makes the cast throw
	/// InvalidCastException.
	/// </summary>
	internal unsafe static string GetStringHandleTarget(afi* handle)
	{
		GCHandle gCHandle = GCHandle.FromIntPtr(new IntPtr(*(long*)handle));
		return (string)gCHandle.Target;
	}
}
