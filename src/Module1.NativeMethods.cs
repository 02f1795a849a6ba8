/*
 * Declares a set of static fields pinned to fixed addresses, together with a large number of
 * extern entry points that Module1 code calls directly. The native targets are Windows system
 * libraries (registry, files and file mappings, security descriptors, CryptoAPI, certificate
 * contexts, smart cards, OLE automation strings) and the C and C++ runtime DLLs. Nothing here runs
 * on its own; each declaration only fixes where a call lands and how its arguments cross over.
 * Every argument is a raw pointer or integer. Callers therefore own all buffers, pinning, handle
 * lifetimes and the check of each return code.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

internal partial class Module1
{
    /// <summary>
    /// [FixedAddressValueType] keeps each static here at one address for the life of the
    /// application domain. A raw pointer to it stays valid across garbage collections, which
    /// pointer-taking calls below such as InterlockedIncrement(int*) or InterlockedExchange(int*,
    /// int) rely on. Without the attribute the target would have to be pinned around every such
    /// call. Like every static int, this one starts at 0.
    /// </summary>
    [FixedAddressValueType]
    internal static int ProgressCounter;

    /// <summary>
    /// Starts at the enum value 0. The four Progress.State fields in this class are separate slots,
    /// so writing one never changes the others.
    /// </summary>
    [FixedAddressValueType]
    internal static CrtImplementationDetails.Progress.State CurrentProgressState;

    /// <summary>
    /// Starts false. No declaration in this class writes it.
    /// </summary>
    [FixedAddressValueType]
    internal static bool IsProgressActive;

    [FixedAddressValueType]
    internal static CrtImplementationDetails.Progress.State PendingProgressState;

    /// <summary>
    /// Starts at 0. If it is advanced with InterlockedIncrement, the count wraps from int.MaxValue
    /// to int.MinValue rather than failing.
    /// </summary>
    [FixedAddressValueType]
    internal static int RetryCount;

    [FixedAddressValueType]
    internal static CrtImplementationDetails.Progress.State ProgressStateSnapshot;

    [FixedAddressValueType]
    internal static CrtImplementationDetails.Progress.State FinalProgressState;

    [FixedAddressValueType]
    internal static unsafe void* StateBuffer;

    [FixedAddressValueType]
    internal static int StateVersion;

    /// <summary>
    /// The registry functions return their Win32 status directly, with 0 meaning success, so
    /// callers should read the return value rather than GetLastError. Each key opened with
    /// RegOpenKeyExW needs exactly one RegCloseKey. The predefined root keys do not need closing.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("advapi32.dll", SetLastError = true)]
    public static extern unsafe int RegCloseKey(HKEY__* p0);

    /// <summary>
    /// RegQueryValueExW is normally called twice. First pass p4 as null with *p5 set to 0 to learn
    /// the byte size, then allocate and call again. If the buffer is too small it returns 234
    /// (ERROR_MORE_DATA) and *p5 holds the needed size. Sizes are in bytes and include the
    /// terminator, so the REG_SZ value "abc" reports 8 (four UTF-16 units). p3 receives the value
    /// type and may be null.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("advapi32.dll", SetLastError = true)]
    public static extern unsafe int RegQueryValueExW(HKEY__* p0, char* p1, uint* p2, uint* p3, byte* p4, uint* p5);

    /// <summary>
    /// p0 is an open key or predefined root, p1 the subkey path, p2 the options, and p3 the access
    /// mask. *p4 receives the new key, and should be used and later closed only when the return is
    /// 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("advapi32.dll", SetLastError = true)]
    public static extern unsafe int RegOpenKeyExW(HKEY__* p0, char* p1, uint p2, uint p3, HKEY__** p4);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    public static extern unsafe void delete(void* p0);

    /// <summary>
    /// The @ prefix lets the C# keyword new serve as the method name. The binder still looks for an
    /// export called new because no EntryPoint is given.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    public static extern unsafe void* @new(uint p0);

    /// <summary>
    /// Sends a null-terminated UTF-16 string to an attached debugger. With none attached, the text
    /// goes nowhere visible. A missing terminator makes the call read past the intended buffer.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("kernel32.dll", SetLastError = true)]
    public static extern unsafe void OutputDebugStringW(char* p0);

    /// <summary>
    /// When p3 is -1, the source is read up to and including its terminator, and the count returned
    /// includes that terminator. With p5 set to 0 nothing is written and the required byte count is
    /// returned, so L"hi" in code page 65001 reports 3. For code page 65001, p6 and p7 must both be
    /// null or the call fails. A return of 0 means failure.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("kernel32.dll", SetLastError = true)]
    public static extern unsafe int WideCharToMultiByte(uint p0, uint p1, char* p2, int p3, sbyte* p4, int p5, sbyte* p6, int* p7);

    /// <summary>
    /// p1 is the buffer size in wide characters including the terminator. p3 is a va_list pointer
    /// to arguments packed in native layout, not a C# params array. The function returns the number
    /// of characters written without the terminator. If the output would not fit, the CRT
    /// invalid-parameter handler runs rather than truncating. Cdecl is required because the caller
    /// pops the arguments.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "vswprintf_s", SetLastError = true)]
    public static extern unsafe int vswprintf_s(char* p0, uint p1, char* p2, sbyte* p3);

    /// <summary>
    /// Writes the local time as eight characters, hh:mm:ss, plus a terminator. p1 must therefore be
    /// at least 9; a smaller size makes it return a nonzero error code instead of writing.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "_wstrtime_s", SetLastError = true)]
    public static extern unsafe int _wstrtime_s(char* p0, uint p1);

    /// <summary>
    /// Narrow counterpart of OutputDebugStringW. The bytes are read up to the first zero byte.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("kernel32.dll", SetLastError = true)]
    public static extern unsafe void OutputDebugStringA(sbyte* p0);

    /// <summary>
    /// A P/Invoke call to GetLastError is unreliable because the runtime may make its own Win32
    /// calls between the failing import and this one. Each DllImport here sets SetLastError=true.
    /// Marshal.GetLastWin32Error therefore returns the value captured immediately after the failing
    /// call.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("kernel32.dll", SetLastError = true)]
    public static extern uint GetLastError();

    /// <summary>
    /// *p3 receives the bytes actually written, which can be fewer than p2. With p4 null and a
    /// handle not opened for overlapped I/O, the call blocks until the write finishes. A return of
    /// 0 means failure, with the reason in the captured last error.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("kernel32.dll", SetLastError = true)]
    public static extern unsafe int WriteFile(void* p0, void* p1, uint p2, uint* p3, _OVERLAPPED* p4);

    /// <summary>
    /// Narrow form of vswprintf_s, where p1 is counted in bytes including the terminator. The same
    /// invalid-parameter behavior applies on overflow.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "vsprintf_s", SetLastError = true)]
    public static extern unsafe int vsprintf_s(sbyte* p0, uint p1, sbyte* p2, sbyte* p3);

    /// <summary>
    /// Narrow form of _wstrtime_s, with the same minimum of 9 bytes for p1.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "_strtime_s", SetLastError = true)]
    public static extern unsafe int _strtime_s(sbyte* p0, uint p1);

    /// <summary>
    /// Thread and process ids are unique only while their thread or process lives; the system can
    /// hand the same number to a later one.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("kernel32.dll", SetLastError = true)]
    public static extern uint GetCurrentThreadId();

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("kernel32.dll", SetLastError = true)]
    public static extern uint GetCurrentProcessId();

    /// <summary>
    /// Returns the length the formatted text would have, not counting the terminator. The buffer
    /// passed to vswprintf_s must therefore hold one more: format "%d" with 42 returns 2, so 3 wide
    /// characters are allocated. A return of -1 signals a bad format.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    public static extern unsafe int _vscwprintf(char* p0, sbyte* p1);

    /// <summary>
    /// Narrow counterpart of _vscwprintf; the result is in bytes and also leaves out the
    /// terminator.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    public static extern unsafe int _vscprintf(sbyte* p0, sbyte* p1);

    /// <summary>
    /// Three methods share the name OutputFileStream, each bound to a different entry point. C#
    /// overload resolution picks one by argument list: (bf*, bf*), (bf*, sbyte*, int, int) or
    /// (bf*). Changing an argument's type at a call site can therefore switch which native function
    /// runs. Under ThisCall, p0 is passed as the object the native member works on.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("msvcp60.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "??764@QAEAAV?$basic_ofstream@DU?$char_traits@D@std@@@std@@PBD@Z", SetLastError = true)]
    public static extern unsafe std.bf* OutputFileStream(std.bf* p0, std.bf* p1);

    /// <summary>
    /// ThisCall passes p0 as the object. The object at p0 should not be used once this returns.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("msvcp60.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "??1?$basic_ofstream@DU?$char_traits@D@std@@@std@@UAE@XZ", SetLastError = true)]
    public static extern unsafe void DestroyOutputFileStream(std.bf* p0);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("msvcp60.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?rdbuf@?$basic_ios@DU?$char_traits@D@std@@@std@@QBEPAV?$basic_filebuf@DU?$char_traits@D@std@@@2@XZ", SetLastError = true)]
    public static extern unsafe sbyte* GetStreamBuffer(std.bf* p0);

    /// <summary>
    /// Shares its name with the one-argument overload further down, which has no EntryPoint and is
    /// therefore resolved by the method name itself.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("msvcp60.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "??764@QAEAAV?$basic_istream@DU?$char_traits@D@std@@@std@@ABV?$basic_string@DU?$char_traits@D@std@@V?$allocator@D@2@@1@@Z", SetLastError = true)]
    public static extern unsafe std.cm* ExtractFromInputStream(std.cm* p0, std.cm* p1);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    public static extern unsafe void FreeNativeBlock(void* p0);

    /// <summary>
    /// Three ConstructException overloads bind different entry points. The second parameter decides
    /// which runs: std.exception*, sbyte* (narrow text) or sbyte**. In each, p0 is the object the
    /// native code fills.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("msvcp60.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "??4exception@std@@QAEAAV01@ABV01@@Z", SetLastError = true)]
    public static extern unsafe std.exception* ConstructException(std.exception* p0, std.exception* p1);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("msvcp60.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "??1exception@std@@UAE@XZ", SetLastError = true)]
    public static extern unsafe void DestroyException(std.exception* p0);

    /// <summary>
    /// Binds the same entry point as GetStringText, so either name reaches the same native function
    /// with the same ThisCall object in p0.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("msvcp60.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?c_str@?$basic_string@DU?$char_traits@D@std@@V?$allocator@D@2@@std@@QBEPBDXZ", SetLastError = true)]
    public static extern unsafe sbyte* GetStringData(std.bv* p0);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("msvcp60.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?size@?$basic_string@DU?$char_traits@D@std@@V?$allocator@D@2@@std@@QBEIXZ", SetLastError = true)]
    public static extern unsafe uint GetStringSize(std.bv* p0);
    
    /// <summary>
    /// Declared Cdecl rather than ThisCall, unlike the string members around it. p0 is an ordinary
    /// destination argument here, not an object pointer, with p1 its capacity and p2/p3 the source
    /// and its length.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("msvcp60.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?_Copy_s@_Narrow_char_traits@std@@SAXPADIPBDI@Z", SetLastError = true)]
    public static extern unsafe void CopyStringChars(sbyte* p0, uint p1, sbyte* p2, uint p3);

    /// <summary>
    /// Invokes the CRT invalid-parameter handler. With the default handler this ends the process,
    /// so code after a call to it should not be expected to run.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "_invalid_parameter_noinfo", SetLastError = true)]
    public static extern void _invalid_parameter_noinfo();

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("msvcp60.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?open@?$basic_ofstream@DU?$char_traits@D@std@@@std@@QAEXPBDHH@Z", SetLastError = true)]
    public static extern unsafe void OutputFileStream(std.bf* p0, sbyte* p1, int p2, int p3);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("msvcp60.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "??0exception@std@@QAE@PBD@Z", SetLastError = true)]
    public static extern unsafe std.exception* ConstructException(std.exception* p0, sbyte* p1);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("msvcp60.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "??0exception@std@@QAE@ABV01@@Z", SetLastError = true)]
    public static extern unsafe std.exception* ConstructException(std.exception* p0, sbyte** p1);

    /// <summary>
    /// __CxxRegisterExceptionObject and __CxxUnregisterExceptionObject bracket the handling of one
    /// C++ exception object and must stay paired in that order. __CxxQueryExceptionSize gives the
    /// length of the storage block the register call is handed.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    public static extern unsafe void __CxxUnregisterExceptionObject(void* p0, int p1);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    public static extern int __CxxQueryExceptionSize();

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    public static extern unsafe int __CxxDetectRethrow(void* p0);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    public static extern unsafe int __CxxRegisterExceptionObject(void* p0, void* p1);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    public static extern unsafe int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);

    /// <summary>
    /// Raises a C++ exception whose object is p0, described by the throw information in p1, and
    /// does not return normally. It uses the default Winapi convention rather than the Cdecl given
    /// to its msvcrt neighbors.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("msvcrt.dll", SetLastError = true)]
    public static extern unsafe void _CxxThrowException(void* p0, _s__ThrowInfo* p1);

    /// <summary>
    /// p1 is the control code, p2/p3 the input buffer and its size, p4/p5 the output buffer and its
    /// size, and *p6 the bytes returned. With p7 null on a synchronous handle the call blocks. A
    /// return of 0 means failure, for example ERROR_INSUFFICIENT_BUFFER when p5 is too small.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("kernel32.dll", SetLastError = true)]
    public static extern unsafe int DeviceIoControl(void* p0, uint p1, void* p2, uint p3, void* p4, uint p5, uint* p6, _OVERLAPPED* p7);
    
    /// <summary>
    /// Carries no DllImport, so no library, entry point or SetLastError capture is declared for it;
    /// only the method-impl flags describe it.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* AllocateObject(uint p0);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("msvcp60.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?size@?$basic_string@_WU?$char_traits@_W@std@@V?$allocator@_W@2@@std@@QBEIXZ", SetLastError = true)]
    public static extern unsafe uint GetWideStringSize(std.bv* p0);

    /// <summary>
    /// Takes the base address that MapViewOfFile returned, not any pointer inside the view. Every
    /// pointer into the view becomes invalid once this succeeds.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("kernel32.dll", SetLastError = true)]
    public static extern unsafe int UnmapViewOfFile(void* p0);

    /// <summary>
    /// Runs the CRT's atexit handlers and flushes its streams, then ends the process, so it never
    /// returns to the caller.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    public static extern void exit(int p0);

    /// <summary>
    /// Closes kernel handles such as those from CreateFileW, CreateFileMappingW and
    /// OpenFileMappingW. Registry keys, CryptoAPI handles, smart-card handles and LocalFree memory
    /// each have their own release call instead.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("kernel32.dll", SetLastError = true)]
    public static extern unsafe int CloseHandle(void* p0);

    /// <summary>
    /// p1 is the access mask, p2/p3 the high and low halves of the file offset, and p4 the byte
    /// count, where 0 maps to the end of the section. The offset must be a multiple of the
    /// allocation granularity: with 64 KB granularity, an offset of 65536 is passed as p2 = 0, p3 =
    /// 65536. A null return means failure.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("kernel32.dll", SetLastError = true)]
    public static extern unsafe void* MapViewOfFile(void* p0, uint p1, uint p2, uint p3, uint p4);

    /// <summary>
    /// The convention is reversed from most frees: a null return means success, and on failure the
    /// original pointer comes back. It is the release call for FormatMessageW's allocated buffer,
    /// the ACL from SetEntriesInAclW and the descriptor from GetSecurityInfo.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("kernel32.dll", SetLastError = true)]
    public static extern unsafe void* LocalFree(void* p0);

    /// <summary>
    /// Returns a Win32 error code directly, with 0 meaning success. p2 selects which parts (owner,
    /// group, DACL, SACL) are applied, and only the pointers matching those flags are read.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("advapi32.dll", SetLastError = true)]
    public static extern unsafe uint SetSecurityInfo(void* p0, _SE_OBJECT_TYPE p1, uint p2, void* p3, void* p4, _ACL* p5, _ACL* p6);

    /// <summary>
    /// Builds a new ACL in *p3 from the p0 entries in p1 merged into the old ACL p2, which may be
    /// null and is left unchanged. The new ACL belongs to the caller and is released with
    /// LocalFree. The status comes back as the return value, not through GetLastError.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("advapi32.dll", SetLastError = true)]
    public static extern unsafe uint SetEntriesInAclW(uint p0, _EXPLICIT_ACCESS_W* p1, _ACL* p2, _ACL** p3);

    /// <summary>
    /// The owner, group and ACL pointers written to p3 through p6 point into the descriptor
    /// returned in *p7. They become invalid as soon as *p7 goes to LocalFree, and only *p7 is
    /// freed, never the inner pointers. The return value is the Win32 status.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("advapi32.dll", SetLastError = true)]
    public static extern unsafe uint GetSecurityInfo(void* p0, _SE_OBJECT_TYPE p1, uint p2, void** p3, void** p4, _ACL** p5, _ACL** p6, void** p7);

    /// <summary>
    /// Returns null on failure, not INVALID_HANDLE_VALUE. A nonzero p1 makes the handle inheritable
    /// by child processes.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("kernel32.dll", SetLastError = true)]
    public static extern unsafe void* OpenFileMappingW(uint p0, int p1, char* p2);

    /// <summary>
    /// p0 as INVALID_HANDLE_VALUE gives a section backed by the paging file, and p3/p4 are the high
    /// and low halves of its size. If a mapping named p5 already exists, that one is returned and
    /// the captured last error is 183 (ERROR_ALREADY_EXISTS). The error therefore has to be checked
    /// even when the handle is non-null. Failure returns null.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("kernel32.dll", SetLastError = true)]
    public static extern unsafe void* CreateFileMappingW(void* p0, _SECURITY_ATTRIBUTES* p1, uint p2, uint p3, uint p4, char* p5);

    /// <summary>
    /// Failure returns INVALID_HANDLE_VALUE, the pointer value -1, not null. This differs from the
    /// file-mapping functions, so the two checks cannot be shared.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("kernel32.dll", SetLastError = true)]
    public static extern unsafe void* CreateFileW(char* p0, uint p1, uint p2, _SECURITY_ATTRIBUTES* p3, uint p4, uint p5, void* p6);

    /// <summary>
    /// Atomically stores p1 at *p0 and returns the previous value. If *p0 is 0 and two threads each
    /// exchange in 1, exactly one sees 0 back and the other sees 1, which makes this a one-winner
    /// flag. The target must not move during the call.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("kernel32.dll", SetLastError = true)]
    public static extern unsafe int InterlockedExchange(int* p0, int p1);

    /// <summary>
    /// Like AllocateObject, it has no DllImport, so only its method-impl flags describe the
    /// binding.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* _getFiberPtrId();

    /// <summary>
    /// Reports a runtime error for the code in p0 and ends the process; it does not return.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "_amsg_exit", SetLastError = true)]
    public static extern void _amsg_exit(int p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void __security_init_cookie();

    /// <summary>
    /// Blocks the calling thread for p0 milliseconds. A value of 0 only gives up the rest of the
    /// current time slice to another ready thread.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("kernel32.dll", SetLastError = true)]
    public static extern void Sleep(uint p0);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    public static extern void RaiseLoadFailure(string p0, Exception p1);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    public static extern void RaiseLoadFailure(string p0);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    public static extern void InitializeModule();

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    public static extern void ReportExceptionPair(Exception p0, Exception p1);
    
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    public static extern void RegisterExitHandler(EventHandler p0);

    /// <summary>
    /// Performs the CRT's exit-time cleanup, such as atexit handlers and stream flushing, but
    /// leaves the process running.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    public static extern void _cexit();

    /// <summary>
    /// By default it ends the process through abort and never returns.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    public static extern void terminate();

    /// <summary>
    /// Decoding an encoded value gives back the original pointer only within the same process;
    /// encoded values are meaningless elsewhere. _encoded_null yields the encoding of null, so a
    /// stored slot can be compared with it without decoding.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    public static extern unsafe void* _encode_pointer(void* p0);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    public static extern unsafe void* _decode_pointer(void* p0);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    public static extern unsafe void* _encoded_null();

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("msvcp60.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "??1_Locimp@locale@std@@MAE@XZ", SetLastError = true)]
    public static extern unsafe std.locale.facet* ReleaseLocaleFacet(std.locale.facet* p0);
    
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "??3@YAXPAXI@Z", SetLastError = true)]
    public static extern void ReleaseMemory(int p0);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("msvcp60.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?_Throw_bad_cast@std@@YAXXZ", SetLastError = true)]
    public static extern void ThrowBadCast(int p0);

    /// <summary>
    /// Ends the process at once with exit code 3, without running atexit handlers or flushing CRT
    /// streams.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    public static extern void abort();

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "__FrameUnwindFilter", SetLastError = true)]
    public static extern unsafe int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

    /// <summary>
    /// In standard iostreams, precision and fill persist on the stream p0 until changed. Width
    /// applies only to the next formatted insertion and then resets to 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("msvcp60.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?precision@?$basic_ios@DU?$char_traits@D@std@@@std@@QAEII@Z", SetLastError = true)]
    public static extern unsafe void SetStreamPrecision(std.bf* p0, uint p1);

    /// <summary>
    /// Returns p0 × p1 bytes, all zeroed, so calloc(4, 8) gives 32 zero bytes. It returns null when
    /// memory runs out or the product would overflow, and the result is released with free.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    public static extern unsafe void* calloc(uint p0, uint p1);

    /// <summary>
    /// Both CryptGet…Param calls support a size query: pass p2 as null to receive the needed length
    /// in *p3. With too small a buffer they fail with 234 (ERROR_MORE_DATA) and report the needed
    /// length.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("advapi32.dll", SetLastError = true)]
    public static extern unsafe int CryptGetKeyParam(uint p0, uint p1, byte* p2, uint* p3, uint p4);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("advapi32.dll", SetLastError = true)]
    public static extern unsafe int CryptGetProvParam(uint p0, uint p1, byte* p2, uint* p3, uint p4);

    /// <summary>
    /// Resizes a block to p1 × p2 bytes and zeroes any added bytes. On failure it returns null and
    /// the original block stays valid and owned by the caller. The result should go into a
    /// temporary so the old pointer is not lost.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    public static extern unsafe void* _recalloc(void* p0, uint p1, uint p2);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("msvcp60.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?str@?$basic_stringbuf@DU?$char_traits@D@std@@V?$allocator@D@2@@std@@QAEPADI@Z", SetLastError = true)]
    public static extern unsafe sbyte* FreezeStringBuffer(std.bf* p0, uint p1);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("msvcp60.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "??1?$basic_ostringstream@DU?$char_traits@D@std@@V?$allocator@D@2@@std@@UAE@XZ", SetLastError = true)]
    public static extern unsafe std.bf* OutputFileStream(std.bf* p0);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("advapi32.dll", SetLastError = true)]
    public static extern unsafe int CryptSetKeyParam(uint p0, uint p1, byte* p2, uint p3);

    /// <summary>
    /// p1 picks the key pair, 1 for exchange and 2 for signature. The call fails when the container
    /// has no such key. The returned key handle is released with CryptDestroyKey.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("advapi32.dll", SetLastError = true)]
    public static extern unsafe int CryptGetUserKey(uint p0, uint p1, uint* p2);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("msvcp60.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?c_str@?$basic_string@_WU?$char_traits@_W@std@@V?$allocator@_W@2@@std@@QBEPB_WXZ", SetLastError = true)]
    public static extern unsafe char* GetWideStringData(std.bv* p0);

    /// <summary>
    /// p1 selects the key pair and p2 must be null. Calling first with p4 null gives the signature
    /// length in *p5. The bytes come out in little-endian order, so formats that expect big-endian
    /// signatures need them reversed.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("advapi32.dll", SetLastError = true)]
    public static extern unsafe int CryptSignHashW(uint p0, uint p1, char* p2, uint p3, byte* p4, uint* p5);

    /// <summary>
    /// May be called repeatedly to feed data in pieces. Once the hash value has been read or the
    /// hash has been signed, further data is rejected.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("advapi32.dll", SetLastError = true)]
    public static extern unsafe int CryptHashData(uint p0, byte* p1, uint p2, uint p3);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("advapi32.dll", SetLastError = true)]
    public static extern unsafe int CryptGetHashParam(uint p0, uint p1, byte* p2, uint* p3, uint p4);

    /// <summary>
    /// p0 is the provider, p1 the algorithm id, p2 a key for keyed hashes or 0 otherwise, and p3
    /// flags. The hash in *p4 must be destroyed before its provider is released.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("advapi32.dll", SetLastError = true)]
    public static extern unsafe int CryptCreateHash(uint p0, uint p1, uint p2, uint p3, uint* p4);

    /// <summary>
    /// Exports the public half of the key pair p1 from provider p0 in encoding p2. Passing p3 as
    /// null gives the needed size in *p4.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("crypt32.dll", SetLastError = true)]
    public static extern unsafe int CryptExportPublicKeyInfo(uint p0, uint p1, uint p2, _CERT_PUBLIC_KEY_INFO* p3, uint* p4);

    /// <summary>
    /// The upper 16 bits of p2 carry the key length in bits: a 2048-bit key is 2048 &lt;&lt; 16 =
    /// 134217728, combined with any flag bits in the lower half.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("advapi32.dll", SetLastError = true)]
    public static extern unsafe int CryptGenKey(uint p0, uint p1, uint p2, uint* p3);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("advapi32.dll", SetLastError = true)]
    public static extern unsafe int CryptSetProvParam(uint p0, uint p1, byte* p2, uint p3);

    /// <summary>
    /// p1 is the container name, p2 the provider name, p3 the provider type and p4 the flags; a
    /// verify-context flag allows use without a key container. Each successful acquire needs one
    /// CryptReleaseContext(handle, 0).
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("advapi32.dll", SetLastError = true)]
    public static extern unsafe int CryptAcquireContextW(uint* p0, char* p1, char* p2, uint p3, uint p4);

    /// <summary>
    /// With the allocate-buffer flag, p4 is read as the address of a pointer that receives a
    /// LocalAlloc'd buffer, which must later go to LocalFree. The return counts characters written
    /// without the terminator, 0 on failure. System messages usually end with a carriage return and
    /// line feed.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("kernel32.dll", SetLastError = true)]
    public static extern unsafe uint FormatMessageW(uint p0, void* p1, uint p2, uint p3, char* p4, uint p5, sbyte** p6);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    public static extern unsafe char* CopyWideString(char* p0, char* p1, uint p2);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("msvcp60.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    public static extern unsafe void DestroyString(std.bv* p0);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("msvcp60.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    public static extern unsafe std.co* StreamTransfer(std.co* p0, std.cm* p1);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("msvcp60.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    public static extern unsafe std.cm* ExtractFromInputStream(std.cm* p0);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("msvcp60.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?gcount@?$basic_istream@DU?$char_traits@D@std@@@std@@QBEHXZ", SetLastError = true)]
    public static extern unsafe uint GetReadCount(std.cm* p0);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("msvcp60.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?read@?$basic_istream@DU?$char_traits@D@std@@@std@@QAEAAV12@PADH@Z", SetLastError = true)]
    public static extern unsafe std.cm* ReadStreamChars(std.cm* p0, sbyte* p1, uint p2);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("msvcp60.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?read@?$basic_istream@_WU?$char_traits@_W@std@@@std@@QAEAAV12@PA_WH@Z", SetLastError = true)]
    public static extern unsafe void ReadWideStreamChars(std.cm* p0, char* p1, uint p2);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("msvcp60.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?put_time@std@@YAAAV?$basic_ostream@_WU?$char_traits@_W@std@@@1@AAV21@PB_W@Z", SetLastError = true)]
    public static extern unsafe void WriteWideText(char* p0, char* p1);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "_mktime64", SetLastError = true)]
    public static extern unsafe long MakeTime(char* p0);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("msvcp60.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "??4?$basic_string@DU?$char_traits@D@std@@V?$allocator@D@2@@std@@QAEAAV01@PBD@Z", SetLastError = true)]
    public static extern unsafe std.bv* AssignString(std.bv* p0, sbyte* p1);

    /// <summary>
    /// p1 must be 0. Hash and key handles from this provider should be destroyed first.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("advapi32.dll", SetLastError = true)]
    public static extern int CryptReleaseContext(uint p0, uint p1);

    /// <summary>
    /// p1 must be null and p2 0. After one acquire and one add-ref, two CryptReleaseContext calls
    /// are needed before the provider is freed.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("advapi32.dll", SetLastError = true)]
    public static extern unsafe int CryptContextAddRef(uint p0, uint* p1, uint p2);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("advapi32.dll", SetLastError = true)]
    public static extern int CryptDestroyHash(uint p0);

    /// <summary>
    /// Releases only the handle; a key stored persistently in its container is not deleted.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("advapi32.dll", SetLastError = true)]
    public static extern int CryptDestroyKey(uint p0);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    public static extern void InitializeRuntimeState();

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    public static extern void CleanupRuntimeState();

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("msvcp60.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?what@exception@std@@UBEPBDXZ", SetLastError = true)]
    public static extern unsafe sbyte* GetExceptionMessage(std.exception* p0);

    /// <summary>
    /// Reached when a pure virtual function is called; with the default handler the process ends.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "_purecall", SetLastError = true)]
    public static extern int _purecall();

    /// <summary>
    /// Both return the new value: incrementing 0 returns 1, and a decrement that returns 0 tells
    /// the caller it dropped the last reference.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("kernel32.dll", SetLastError = true)]
    public static extern unsafe int InterlockedDecrement(int* p0);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("kernel32.dll", SetLastError = true)]
    public static extern unsafe int InterlockedIncrement(int* p0);

    /// <summary>
    /// p0 is cleared before the copy, so it must already hold a valid or initialized VARIANT. The
    /// copy of p1 is deep, meaning strings and arrays are duplicated. The result is an HRESULT.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("oleaut32.dll", EntryPoint = "VariantCopy", SetLastError = true)]
    public static extern unsafe int VariantCopy(tagVARIANT* p0, tagVARIANT* p1);
    
    /// <summary>
    /// Counts characters up to the terminator without including it, so "abc" gives 3.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("kernel32.dll", SetLastError = true)]
    public static extern unsafe int lstrlenA(sbyte* p0);

    /// <summary>
    /// Allocates a BSTR holding p1 bytes plus a terminator, copying from p0 when p0 is not null.
    /// SysStringByteLen returns that stored byte count: 5 stays 5, even though it is not a whole
    /// number of wide characters.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("oleaut32.dll", SetLastError = true)]
    public static extern unsafe char* SysAllocStringByteLen(sbyte* p0, uint p1);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("oleaut32.dll", SetLastError = true)]
    public static extern unsafe uint SysStringByteLen(char* p0);

    /// <summary>
    /// Returns the characters copied, not counting the terminator, and 0 when no such string
    /// resource exists. Longer strings are cut to fit p3 - 1 characters.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("user32.dll", SetLastError = true)]
    public static extern unsafe int LoadStringW(HINSTANCE__* p0, uint p1, char* p2, int p3);

    /// <summary>
    /// No thread may own the section when this runs, and it cannot be entered again until it is
    /// initialized anew.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("kernel32.dll", SetLastError = true)]
    public static extern unsafe void DeleteCriticalSection(_RTL_CRITICAL_SECTION* p0);

    /// <summary>
    /// Copies p3 bytes into p0, whose capacity is p1, and handles overlapping ranges. If p3 exceeds
    /// p1 it returns a nonzero error instead of overrunning.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    public static extern unsafe int memmove_s(void* p0, uint p1, void* p2, uint p3);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("kernel32.dll", SetLastError = true)]
    public static extern unsafe int lstrlenW(char* p0);
    
    /// <summary>
    /// When p3 is -1 the terminator is converted and counted, so "abc" returns 4. With p5 set to 0
    /// nothing is written and the required size in wide characters is returned.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("kernel32.dll", SetLastError = true)]
    public static extern unsafe int MultiByteToWideChar(uint p0, uint p1, sbyte* p2, int p3, char* p4, int p5);

    /// <summary>
    /// free(null) does nothing. Blocks from malloc, calloc, realloc and _recalloc all come back
    /// here, and no block may be freed twice.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    public static extern unsafe void free(void* p0);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "malloc", SetLastError = true)]
    public static extern unsafe void* malloc(uint p0);

    /// <summary>
    /// On failure it returns null and leaves the original block allocated, so assigning the result
    /// straight back over the only pointer loses that block.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    public static extern unsafe void* realloc(void* p0, uint p1);

    /// <summary>
    /// AssignNarrowString and AssignWideString each have two overloads. The overload taking std.ow*
    /// plus two uint values binds a different entry point from the one taking std.ov* alone. The
    /// argument list alone decides which native assign runs.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("msvcp60.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?assign@?$basic_string@DU?$char_traits@D@std@@V?$allocator@D@2@@std@@QAEAAV12@ABV12@@Z", SetLastError = true)]
    public static extern unsafe std.ov* AssignNarrowString(std.bv* p0, std.ov* p1);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("msvcp60.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?assign@?$basic_string@_WU?$char_traits@_W@std@@V?$allocator@_W@2@@std@@QAEAAV12@ABV12@@Z", SetLastError = true)]
    public static extern unsafe std.ov* AssignWideString(std.bv* p0, std.ov* p1);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("msvcp60.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?width@?$basic_ios@DU?$char_traits@D@std@@@std@@QAEII@Z", SetLastError = true)]
    public static extern unsafe void SetStreamWidth(std.bf* p0, uint p1);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("msvcp60.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?put@?$basic_ostream@DU?$char_traits@D@std@@@std@@QAEAAV12@D@Z", SetLastError = true)]
    public static extern unsafe std.bf* PutStreamChar(std.bf* p0, sbyte p1);

    /// <summary>
    /// Shares the name WriteWideText with the two-argument declaration above but binds a different
    /// library and convention. Passing three arguments selects this one. The char is marshaled as
    /// U2 so it occupies 16 bits like a native wide character.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    public static extern unsafe char* WriteWideText(char* p0, uint p1, [MarshalAs(UnmanagedType.U2)] char p2);
    
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("msvcp60.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?c_str@?$basic_string@DU?$char_traits@D@std@@V?$allocator@D@2@@std@@QBEPBDXZ", SetLastError = true)]
    public static extern unsafe sbyte* GetStringText(std.bv* p0);

    /// <summary>
    /// Smart-card calls return their status directly, with 0 meaning success, rather than through
    /// GetLastError. A context should be released only after its card handles have been
    /// disconnected.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("winscard.dll", SetLastError = true)]
    public static extern int SCardReleaseContext(uint p0);

    /// <summary>
    /// p1 says what to do with the card on disconnect; 0 leaves it as it is.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("winscard.dll", SetLastError = true)]
    public static extern int SCardDisconnect(uint p0, uint p1);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("msvcp60.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?putback@?$basic_istream@DU?$char_traits@D@std@@@std@@QAEAAV12@D@Z", SetLastError = true)]
    public static extern unsafe std.co* StreamTransfer(std.co* p0, sbyte p1);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "wcsncpy_s", SetLastError = true)]
    public static extern unsafe int CopyWideStringBounded(char* p0, uint p1, char* p2, uint p3);

    /// <summary>
    /// The card names come back in p4 as a multi-string, with each name null-terminated and the
    /// list ending in an extra null. *p5 carries the buffer length in and the needed length out.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("winscard.dll", SetLastError = true)]
    public static extern unsafe int SCardListCardsW(uint p0, byte* p1, _GUID* p2, uint p3, char* p4, uint* p5);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("winscard.dll", SetLastError = true)]
    public static extern unsafe int SCardControl(uint p0, uint p1, void* p2, uint p3, void* p4, uint p5, uint* p6);

    /// <summary>
    /// Blocks until a reader in the p2 array (p3 entries) changes state or p1 milliseconds pass.
    /// 0xFFFFFFFF waits without limit. Each entry's current state must be set from the previous
    /// result, or the call returns at once.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("winscard.dll", SetLastError = true)]
    public static extern unsafe int SCardGetStatusChangeW(uint p0, uint p1, SCARD_READERSTATEW* p2, uint p3);

    /// <summary>
    /// Pairs with SCardBeginTransaction on the same card handle. p1 is the disposition applied to
    /// the card when the transaction ends.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("winscard.dll", SetLastError = true)]
    public static extern int SCardEndTransaction(uint p0, uint p1);

    /// <summary>
    /// Gives this card handle exclusive access until SCardEndTransaction. Every begin needs an end,
    /// or other applications stay blocked from the card.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("winscard.dll", SetLastError = true)]
    public static extern int SCardBeginTransaction(uint p0);

    /// <summary>
    /// *p6 holds the response buffer's capacity on entry and the bytes received on return. The
    /// reply ends with two status bytes; a 10-byte reply holds 8 data bytes followed by them, and
    /// 0x90 0x00 means success. p1 must match the protocol SCardConnectW reported.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("winscard.dll", SetLastError = true)]
    public static extern unsafe int SCardTransmit(uint p0, _SCARD_IO_REQUEST* p1, byte* p2, uint p3, _SCARD_IO_REQUEST* p4, byte* p5, uint* p6);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("winscard.dll", SetLastError = true)]
    public static extern unsafe int SCardReconnect(uint p0, uint p1, uint p2, uint p3, uint* p4);

    /// <summary>
    /// p1 is the reader name, p2 the share mode and p3 the acceptable protocols. *p4 receives the
    /// card handle and *p5 the protocol actually chosen, which later selects the I/O request for
    /// SCardTransmit.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("winscard.dll", SetLastError = true)]
    public static extern unsafe int SCardConnectW(uint p0, char* p1, uint p2, uint p3, uint* p4, uint* p5);

    /// <summary>
    /// p0 is the scope and p1/p2 are reserved and passed as null. The context in *p3 is valid only
    /// when the return is 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("winscard.dll", SetLastError = true)]
    public static extern unsafe int SCardEstablishContext(uint p0, void* p1, void* p2, uint* p3);

    /// <summary>
    /// The bool return is marshaled as a single byte (U1) to match a native one-byte bool. The
    /// default four-byte BOOL marshaling would read three undefined bytes along with it.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("msvcp60.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "??9?$basic_string@DU?$char_traits@D@std@@V?$allocator@D@2@@std@@QBE_NABV?$basic_string@DU?$char_traits@D@std@@V?$allocator@D@2@@1@@Z", SetLastError = true)]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern unsafe bool CompareStrings(std.ci* p0, PointerHolder* p1);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("msvcp60.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "??1?$basic_ifstream@DU?$char_traits@D@std@@@std@@UAE@XZ", SetLastError = true)]
    public static extern unsafe PointerHolder* ReleasePointerHolder(PointerHolder* p0);

    /// <summary>
    /// p1 is also marshaled as a one-byte bool, for the same reason as CompareStrings.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("msvcp60.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?setf@?$basic_ios@DU?$char_traits@D@std@@@std@@QAEHHH@Z", SetLastError = true)]
    public static extern unsafe void SetStreamFlags(std.bf* p0, [MarshalAs(UnmanagedType.U1)] bool p1, uint p2);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("msvcp60.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "??4?$basic_string@DU?$char_traits@D@std@@V?$allocator@D@2@@std@@QAEAAV01@ABV01@@Z", SetLastError = true)]
    public static extern unsafe std.bv* AssignString(std.bv* p0, std.bv* p1);
    
    /// <summary>
    /// Frees a chain engine; any chain built with it should be freed before or independently of
    /// this call.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("crypt32.dll", SetLastError = true)]
    public static extern unsafe void CertFreeCertificateChainEngine(void* p0);

    /// <summary>
    /// Returns the same context with its reference count raised. Each duplicate therefore needs its
    /// own CertFreeCertificateContext, and freeing the original does not invalidate the duplicate.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("crypt32.dll", SetLastError = true)]
    public static extern unsafe _CERT_CONTEXT* CertDuplicateCertificateContext(_CERT_CONTEXT* p0);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("crypt32.dll", SetLastError = true)]
    public static extern unsafe void* CertDuplicateStore(void* p0);

    /// <summary>
    /// p1 must be null and p2 0. The copy in *p3 carries independent state and is destroyed
    /// separately with CryptDestroyKey.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("advapi32.dll", SetLastError = true)]
    public static extern unsafe int CryptDuplicateKey(uint p0, uint* p1, uint p2, uint* p3);

    /// <summary>
    /// Contexts still taken from the store keep it alive after this returns. A check flag in p1
    /// makes the call report that case instead of closing silently.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("crypt32.dll", SetLastError = true)]
    public static extern unsafe int CertCloseStore(void* p0, uint p1);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("crypt32.dll", SetLastError = true)]
    public static extern unsafe int CertFreeCertificateContext(_CERT_CONTEXT* p0);

    /// <summary>
    /// Chain contexts are reference counted like certificate contexts. Every duplicate or obtained
    /// chain needs one CertFreeCertificateChain.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("crypt32.dll", SetLastError = true)]
    public static extern unsafe _CERT_CHAIN_CONTEXT* CertDuplicateCertificateChain(_CERT_CHAIN_CONTEXT* p0);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("crypt32.dll", SetLastError = true)]
    public static extern unsafe void CertFreeCertificateChain(_CERT_CHAIN_CONTEXT* p0);

    /// <summary>
    /// Same rules as CryptDuplicateKey: null p1, 0 p2, and a separate CryptDestroyHash for the copy
    /// in *p3.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("advapi32.dll", SetLastError = true)]
    public static extern unsafe int CryptDuplicateHash(uint p0, uint* p1, uint p2, uint* p3);

    /// <summary>
    /// These four declarations bind one entry point. They differ only in name and in whether the
    /// pointer is std.qp* or std.qr*, so any of them reaches the same native function with p1 as
    /// its int argument.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("msvcp60.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?setw@std@@YA?AU?$_Smanip@H@1@H@Z", SetLastError = true)]
    public static extern unsafe std.qp* ApplyStreamManipulator(std.qp* p0, int p1);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("msvcp60.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?setw@std@@YA?AU?$_Smanip@H@1@H@Z", SetLastError = true)]
    public static extern unsafe std.qr* ApplyStreamManipulator(std.qr* p0, int p1);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("msvcp60.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?setw@std@@YA?AU?$_Smanip@H@1@H@Z", SetLastError = true)]
    public static extern unsafe std.qp* ApplyWidthManipulator(std.qp* p0, int p1);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("msvcp60.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?setw@std@@YA?AU?$_Smanip@H@1@H@Z", SetLastError = true)]
    public static extern unsafe std.qr* ApplyWidthManipulator(std.qr* p0, int p1);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("msvcp60.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?assign@?$basic_string@_WU?$char_traits@_W@std@@V?$allocator@_W@2@@std@@QAEAAV12@ABV12@II@Z", SetLastError = true)]
    public static extern unsafe std.ow* AssignWideString(std.bv* p0, std.ow* p1, uint p2, uint p3);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("msvcp60.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?assign@?$basic_string@DU?$char_traits@D@std@@V?$allocator@D@2@@std@@QAEAAV12@ABV12@II@Z", SetLastError = true)]
    public static extern unsafe std.ow* AssignNarrowString(std.bv* p0, std.ow* p1, uint p2, uint p3);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("msvcp60.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?fill@?$basic_ios@DU?$char_traits@D@std@@@std@@QAEDD@Z", SetLastError = true)]
    public static extern unsafe void SetStreamFill(std.bf* p0, sbyte p1);

    /// <summary>
    /// The fill character is marshaled as U2 so it matches a 16-bit native wide character.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("msvcp60.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?fill@?$basic_ios@_WU?$char_traits@_W@std@@@std@@QAE_W_W@Z", SetLastError = true)]
    public static extern unsafe void SetWideFill(std.bv* p0, [MarshalAs(UnmanagedType.U2)] char p1);
    
    /// <summary>
    /// Both conversions follow the current LC_CTYPE locale set through setlocale. mbtowc returns
    /// the bytes consumed (0 for a null character, -1 for an invalid sequence). wctomb returns the
    /// bytes written, -1 when the character has no representation.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    public static extern unsafe int mbtowc(char* p0, sbyte* p1, uint p2);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    public static extern unsafe int wctomb(sbyte* p0, [MarshalAs(UnmanagedType.U2)] char p1);

    /// <summary>
    /// AssignString has three overloads, taking (bv*, sbyte*), (bv*, bv*) or (bv*) alone, each
    /// bound to a different entry point and chosen by argument list.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("msvcp60.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "??B?$basic_string@DU?$char_traits@D@std@@V?$allocator@D@2@@std@@QBEPBDXZ", SetLastError = true)]
    public static extern unsafe std.bv* AssignString(std.bv* p0);
    
    /// <summary>
    /// Passing p1 as null only queries the current setting. The returned string is overwritten by
    /// later setlocale calls and must be copied if kept.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    public static extern unsafe sbyte* setlocale(int p0, sbyte* p1);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("msvcp60.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?str@?$basic_stringbuf@DU?$char_traits@D@std@@V?$allocator@D@2@@std@@QBEPBDXZ", SetLastError = true)]
    public static extern unsafe sbyte* GetStringBufferText(std.bf* p0);

    /// <summary>
    /// The same seed always yields the same sequence from rand.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    public static extern void srand(uint p0);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    public static extern unsafe void* memmove(void* p0, void* p1, uint p2);

    /// <summary>
    /// Returns values from 0 to 32767. The generator state is per thread, so a seed set on one
    /// thread does not affect rand on another.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    public static extern int rand();

    /// <summary>
    /// Returns seconds since the Unix epoch and also stores it in *p0 when p0 is not null; -1
    /// signals an error.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    public static extern unsafe long _time64(long* p0);

    /// <summary>
    /// Returns 0 when the p2 bytes match, otherwise a value whose sign follows the first differing
    /// byte compared as unsigned. With p2 = 0 the result is always 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    public static extern unsafe int memcmp(void* p0, void* p1, uint p2);
}
