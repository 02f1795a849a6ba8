/*
 * Low-level helpers that work directly on the byte layouts of native string, buffer, iterator,
 * handle and COM value structures, reading and writing fields at fixed offsets. Wide and byte
 * strings keep a container word at offset 0 and first, last and end-of-storage pointers at offsets
 * 12, 16 and 20. Iterators pair that container word with a pointer at offset 4, and the helpers
 * that build, move or compare them first check the container word and the pointer bounds, sending
 * bad input to the invalid-parameter handler. Win32 and CryptoAPI failures are mapped to HRESULTs
 * with one formula, and ThrowHResult turns HRESULTs into managed exceptions. Module-exit work, the
 * facet list and the factory releaser, is hooked to AppDomain events through _AtModuleExit_m and
 * _atexit_m.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using ALDN;
using ATL;
using libapdu;
using std;

internal partial class Module1
{
	/// <summary>
	/// Prepends the facet to the list headed by FacetListHead as an 8-byte node, with the next link
	/// at offset 0 and the facet at offset 4. The exit-time tidy is registered only while the list is empty,
	/// so it is registered once per module.
	/// </summary>
	internal unsafe static void RegisterFacetNode(locale.facet* facet)
	{
		if (FacetListHead == null)
		{
			_AtModuleExit_m(&_Fac_tidy_m);
		}
		_Fac_node* node = (_Fac_node*)@new(8u);
		_Fac_node* created = null;
		bool completed = false;
		try
		{
			if (node != null)
			{
				*(_Fac_node**)node = FacetListHead;
				*(locale.facet**)((byte*)node + 4) = facet;
				created = node;
			}
			completed = true;
		}
		finally
		{
			// If anything in the try throws before completed is set, the finally frees the new
			// node so it is not leaked; on a normal exit completed is true and the node is kept.
			if (!completed)
			{
				delete(node);
			}
		}
		// The head is replaced only after both node fields have been written, so _Fac_tidy_m never
		// walks a half-built node.
		FacetListHead = created;
	}

	[SpecialName]
	internal static unsafe PointerHolder* AssignPointer(PointerHolder* target, PointerHolder* source)
	{
		return target;
	}

	[DebuggerStepThrough]
	internal static ModuleHandle GetThisModuleHandle()
	{
		// Gets the module that contains the CrtImplementationDetails.ThisModule type, which
		// ResolveMethodPointer uses to look up method tokens.
		return typeof(CrtImplementationDetails.ThisModule).Module.ModuleHandle;
	}

	[DebuggerStepThrough]
	internal unsafe static delegate*<void*> ResolveMethodPointer(delegate*<void*> methodToken)
	{
		// The pointer value is treated as a metadata method token of this module, not a callable
		// address: it is resolved to a method handle and that method's native entry point is
		// returned.
		return (delegate* <void*>)GetThisModuleHandle().ResolveMethodHandle((int)methodToken).GetFunctionPointer().ToPointer();
	}

	internal static uint GetFormatVersion()
	{
		return 3u;
	}

	internal unsafe static CAtlException* InitException(CAtlException* exception, int hr)
	{
		*(int*)exception = hr;
		return exception;
	}

	internal static void ThrowLastWin32Error()
	{
		uint lastError = GetLastError();
		// Win32 codes above zero become HRESULTs: the low 16 bits are kept and 0x80070000 is ORed
		// in, so error 5 becomes 0x80070005. Values that are zero or already negative as an int
		// pass through unchanged. A last error of 0 gives hr 0, for which GetExceptionForHR yields
		// no exception, so ThrowHResult throws a COMException carrying 0.
		ThrowHResult((int)(((int)lastError <= 0) ? lastError : (lastError & 0xFFFFu | 0x80070000u)));
	}

	internal unsafe static int DestroyCriticalSection(CComCriticalSection* section)
	{
		// Always returns 0, because DeleteCriticalSection reports no failure.
		DeleteCriticalSection((_RTL_CRITICAL_SECTION*)section);
		return 0;
	}

	[SpecialName]
	internal unsafe static ComBstr* AssignBstr(ComBstr* target, ComBstr* src)
	{
		uint sourceBstr = *(uint*)src;
		// The source BSTR is duplicated by its byte length rather than by scanning for a null, so
		// embedded nulls and odd byte counts are kept. A null source gives a null copy without
		// allocating.
		char* copy = (sourceBstr == 0) ? null : SysAllocStringByteLen((sbyte*)sourceBstr, SysStringByteLen((char*)sourceBstr));
		*(int*)target = (int)copy;
		// A null source and a failed allocation both leave the copy null, so the source is checked
		// again and only the failed allocation throws. The target already holds the null copy when
		// the exception is raised.
		if (*(int*)src != 0 && copy == null)
		{
			ThrowHResult(-2147024882);
		}
		return target;
	}

	internal unsafe static char* CopyBstr(ComBstr* bstr)
	{
		uint value = *(uint*)bstr;
		if (value == 0)
		{
			return null;
		}
		// Returns a new copy that the caller owns, or null when the BSTR is null.
		return SysAllocStringByteLen((sbyte*)value, SysStringByteLen((char*)value));
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsBstrEmpty(ComBstr* bstr)
	{
		// Only a null BSTR counts as empty; an allocated zero-length BSTR returns false.
		if (*(int*)bstr == 0)
		{
			return true;
		}
		return false;
	}

	[SpecialName]
	internal unsafe static CComVariant* AssignVariant(CComVariant* variant, CComVariant* varSrc)
	{
		*(short*)variant = 0;
		// The type word was set to 0 just before, so VariantCopy finds nothing in the destination
		// to clear before copying.
		int hr = VariantCopy((tagVARIANT*)variant, (tagVARIANT*)varSrc);
		// On failure the destination is left holding the error, type word 10 and the HRESULT at
		// offset 8, before the exception is thrown.
		if (hr < 0)
		{
			*(short*)variant = 10;
			*(int*)((byte*)variant + 8) = hr;
			ThrowHResult(hr);
		}
		return variant;
	}

	internal unsafe static int CopyVariant(CComVariant* variant, tagVARIANT* pSrc)
	{
		// Unlike AssignVariant, this does not reset the destination's type word first, and it
		// returns a failure instead of throwing.
		return VariantCopy((tagVARIANT*)variant, pSrc);
	}

	internal unsafe static void CopyVariantOrThrow(CComVariant* variant, tagVARIANT* pSrc)
	{
		// Handles failure the same way as AssignVariant, but keeps the destination's existing type
		// word, so VariantCopy works on whatever the destination already holds.
		int hr = VariantCopy((tagVARIANT*)variant, pSrc);
		if (hr < 0)
		{
			*(short*)variant = 10;
			*(int*)((byte*)variant + 8) = hr;
			ThrowHResult(hr);
		}
	}

	[SpecialName]
	internal unsafe static CHandle* MoveHandleFrom(CHandle* handle, CHandle* h)
	{
		// Moves ownership: the source word is cleared before the target is written, so afterwards
		// only the target holds the handle.
		void* value = *(void**)h;
		*(int*)h = 0;
		*(int*)handle = (int)value;
		return handle;
	}

	internal unsafe static void SetHandle(CHandle* handle, void* h)
	{
		*(int*)handle = (int)h;
	}

	internal unsafe static void* DetachHandle(CHandle* handle)
	{
		// Hands the handle to the caller and zeroes the holder so that it no longer owns it.
		void* result = *(void**)handle;
		*(int*)handle = 0;
		return result;
	}

	internal unsafe static CAtlReleaseManagedClassFactories* GetFactoryReleaser(CAtlReleaseManagedClassFactories* releaser)
	{
		return releaser;
	}

	internal unsafe static void RegisterExitCleanup()
	{
		// Hooks ResetFactoryReleaser to process exit through _atexit_m; each call adds one more
		// handler.
		_atexit_m(&ResetFactoryReleaser);
	}

	[SpecialName]
	internal unsafe static CRegKey* MoveRegKeyFrom(CRegKey* target, CRegKey* key)
	{
		// Moves the key handle from key to target; word 1 of both structures is set to 0 along
		// with the source handle word.
		void* value = *(void**)key;
		*(int*)key = 0;
		((int*)key)[1] = 0;
		*(int*)target = (int)value;
		((int*)target)[1] = 0;
		return target;
	}

	internal unsafe static HKEY__* DetachRegKey(CRegKey* key)
	{
		// Returns the handle and clears both words, leaving the caller as the only holder of the
		// handle.
		void* result = *(void**)key;
		*(int*)key = 0;
		((int*)key)[1] = 0;
		return (HKEY__*)result;
	}

	/// <summary>
	/// Stores the handle in word 0 and zeroes word 1.
	/// </summary>
	internal unsafe static void AttachRegKey(CRegKey* key, HKEY__* hKey)
	{
		*(int*)key = (int)hKey;
		((int*)key)[1] = 0;
	}

	/// <summary>
	/// Worked example for nSrcLen 10 and dwFlags 0: 40 / 3 gives 13, bit 0 clear adds 10 - 9 = 1
	/// for 14, one partial line of 14 rounds up to 16, and bit 1 clear adds 2 for the one line,
	/// giving 18. With dwFlags 3 the result is 13 rounded up to 16.
	/// </summary>
	internal static int ComputeBase64EncodedLength(int nSrcLen, uint dwFlags)
	{
		// The product is formed in 64 bits so that nSrcLen * 4 cannot overflow; a result above
		// int.MaxValue throws.
		long scaledLength = (long)nSrcLen * 4L;
		if (scaledLength > int.MaxValue)
		{
			ThrowHResult(-2147467259);
		}
		int length = (int)(scaledLength / 3L);
		// When bit 0 (value 1) is clear, the nSrcLen mod 3 leftover bytes are added, one character
		// each.
		if ((dwFlags & 1) == 0)
		{
			length += nSrcLen - nSrcLen / 3 * 3;
		}
		// Lines are 76 characters long; lineCount also counts a final partial or empty line, so 76
		// characters give 2 lines.
		int fullLines = length / 76;
		int lineCount = fullLines + 1;
		int lastLineLength = length - fullLines * 76;
		// Only the last partial line is rounded up to a multiple of 4; full 76-character lines
		// already are multiples of 4.
		if (lastLineLength != 0)
		{
			int remainder = lastLineLength % 4;
			if (remainder != 0)
			{
				length += 4 - remainder;
			}
		}
		// When bit 1 (value 2) is clear, two characters are added for each line counted above.
		if ((dwFlags & 2) == 0)
		{
			length += lineCount * 2;
		}
		return length;
	}

	internal unsafe static int DestroyCryptKey(uint* hKey)
	{
		int result = 0;
		// Returns 0 on success and otherwise the mapped HRESULT of the last Win32 error;
		// DestroyHeldKey clears the handle only on 0.
		if (CryptDestroyKey(*hKey) == 0)
		{
			uint lastError = GetLastError();
			result = (int)(((int)lastError <= 0) ? lastError : (lastError & 0xFFFFu | 0x80070000u));
		}
		return result;
	}

	internal unsafe static int HasCryptKey(uint* hKey)
	{
		// A zero handle value means no key is held.
		if (0u == *hKey)
		{
			return 0;
		}
		return 1;
	}

	internal unsafe static void ResetCryptKey(uint* hKey)
	{
		*hKey = 0;
	}

	/// <summary>
	/// Uses the same mapping as ThrowLastWin32Error: 2 becomes 0x80070002, and 0 stays 0.
	/// </summary>
	internal static int HResultFromWin32(uint dwError)
	{
		return (int)(((int)dwError <= 0) ? dwError : (dwError & 0xFFFFu | 0x80070000u));
	}

	internal unsafe static int ReleaseCryptContext(uint* hProv)
	{
		int result = 0;
		// Mirrors DestroyCryptKey for a provider context, passing 0 as the flags argument.
		if (CryptReleaseContext(*hProv, 0u) == 0)
		{
			uint lastError = GetLastError();
			result = (int)(((int)lastError <= 0) ? lastError : (lastError & 0xFFFFu | 0x80070000u));
		}
		return result;
	}

	internal unsafe static int HasCryptContext(uint* hProv)
	{
		if (0u == *hProv)
		{
			return 0;
		}
		return 1;
	}

	internal unsafe static void ResetCryptContext(uint* hProv)
	{
		*hProv = 0;
	}

	/// <summary>
	/// Uses the same mapping as HResultFromWin32.
	/// </summary>
	internal static int ToHResult(uint dwError)
	{
		return (int)(((int)dwError <= 0) ? dwError : (dwError & 0xFFFFu | 0x80070000u));
	}

	internal unsafe static WideString* AssignWideString(WideString* str, WideString* _Right)
	{
		// Self-assignment does nothing. The branches below are tried in order of how much of the
		// existing storage can be reused.
		if (str != _Right)
		{
			int rightLast = *(int*)((byte*)_Right + 16);
			int rightFirst = *(int*)((byte*)_Right + 12);
			// Counts are in characters: the byte distance from first (offset 12) to last (offset
			// 16), divided by 2.
			int count = (rightLast - rightFirst) / 2;
			// An empty source only moves last back to first; the storage is kept.
			if (count == 0)
			{
				ClearWideString(str);
			}
			else
			{
				ushort* data = *(ushort**)((byte*)str + 12);
				int size = (*(int*)((byte*)str + 16) - (int)data) / 2;
				// When the source fits within the current length, it is copied over the start and
				// last is set to first plus count characters.
				if ((uint)count <= (uint)size)
				{
					CopyWideChars((ushort*)rightFirst, (ushort*)rightLast, data);
					*(int*)((byte*)str + 16) = (*(int*)((byte*)_Right + 16) - *(int*)((byte*)_Right + 12)) / 2 * 2 + *(int*)((byte*)str + 12);
				}
				else
				{
					int capacity;
					if (data == null)
					{
						capacity = 0;
					}
					else
					{
						capacity = (*(int*)((byte*)str + 20) - (int)data) / 2;
					}
					// When the source fits the capacity but not the current length, the first size
					// characters overwrite the existing ones and the rest are appended at the old
					// last. For size 3, capacity 8 and a 5-character source, 3 are copied in
					// place, 2 are appended, and last ends at first plus 5.
					if ((uint)count <= (uint)capacity)
					{
						int first = *(int*)((byte*)_Right + 12);
						ushort* middle = (ushort*)(first + size * 2);
						CopyWideChars((ushort*)first, middle, data);
						*(int*)((byte*)str + 16) = (int)CopyWideRangeForward(str, middle, *(ushort**)((byte*)_Right + 16), *(ushort**)((byte*)str + 16));
					}
					else
					{
						// The old storage is released before the new allocation, so on this path
						// the string holds no data until AllocateWideString succeeds.
						if (data != null)
						{
							delete(data);
						}
						// The new block is sized to exactly the source length, so afterwards the
						// capacity equals count.
						uint newCount = (uint)(*(int*)((byte*)_Right + 16) - *(int*)((byte*)_Right + 12)) / 2u;
						// AllocateWideString returns false only for a zero count, and the
						// empty-source branch has already handled that case.
						if (AllocateWideString(str, newCount))
						{
							*(int*)((byte*)str + 16) = (int)CopyWideRangeForward(str, *(ushort**)((byte*)_Right + 12), *(ushort**)((byte*)_Right + 16), *(ushort**)((byte*)str + 12));
						}
					}
				}
			}
		}
		return str;
	}

	internal unsafe static WideIterator* GetWideBegin(WideString* str, WideIterator* result)
	{
		ushort* first = *(ushort**)((byte*)str + 12);
		*(int*)result = 0;
		// A first pointer above last sends the call to the invalid-parameter handler before the
		// iterator is filled in.
		if ((uint)first > *(uint*)((byte*)str + 16))
		{
			_invalid_parameter_noinfo();
		}
		*(int*)result = *(int*)str;
		*(int*)((byte*)result + 4) = (int)first;
		return result;
	}

	/// <summary>
	/// Uses the same layout and check as GetWideBegin, but the iterator points at last, one past
	/// the final character.
	/// </summary>
	internal unsafe static WideIterator* GetWideEnd(WideString* str, WideIterator* result)
	{
		ushort* last = *(ushort**)((byte*)str + 16);
		*(int*)result = 0;
		if (*(uint*)((byte*)str + 12) > (uint)last)
		{
			_invalid_parameter_noinfo();
		}
		*(int*)result = *(int*)str;
		*(int*)((byte*)result + 4) = (int)last;
		return result;
	}

	internal unsafe static ushort* GetWideCharAt(WideString* str, uint _Pos)
	{
		// The bounds are checked against the length in characters, so for a 4-character string
		// positions 0 to 3 pass and 4 goes to the handler.
		if (_Pos >= (uint)(*(int*)((byte*)str + 16) - *(int*)((byte*)str + 12)) / 2u)
		{
			_invalid_parameter_noinfo();
		}
		// Returns the address of the character, first plus _Pos * 2 bytes, so callers can also
		// write through it.
		return (ushort*)(*(int*)((byte*)str + 12) + (int)(_Pos * 2));
	}

	/// <summary>
	/// The byte counterpart of GetWideBegin, with the same offsets and check.
	/// </summary>
	internal unsafe static ByteIterator* GetByteBegin(ByteString* buffer, ByteIterator* result)
	{
		byte* first = *(byte**)((byte*)buffer + 12);
		*(int*)result = 0;
		if ((uint)first > *(uint*)((byte*)buffer + 16))
		{
			_invalid_parameter_noinfo();
		}
		*(int*)result = *(int*)buffer;
		*(int*)((byte*)result + 4) = (int)first;
		return result;
	}

	internal unsafe static ByteIterator* GetByteEnd(ByteString* buffer, ByteIterator* result)
	{
		byte* last = *(byte**)((byte*)buffer + 16);
		*(int*)result = 0;
		if (*(uint*)((byte*)buffer + 12) > (uint)last)
		{
			_invalid_parameter_noinfo();
		}
		*(int*)result = *(int*)buffer;
		*(int*)((byte*)result + 4) = (int)last;
		return result;
	}

	internal unsafe static void ResizeBuffer(ByteString* buffer, uint _Newsize)
	{
		// Added bytes are filled with 0.
		ResizeBytes(buffer, _Newsize, 0);
	}

	internal unsafe static uint GetByteSize(ByteString* buffer)
	{
		// The size in bytes, last minus first.
		return (uint)(*(int*)((byte*)buffer + 16) - *(int*)((byte*)buffer + 12));
	}

	internal unsafe static byte* GetByteAt(ByteString* buffer, uint _Pos)
	{
		// Follows the same bounds rule as GetWideCharAt, counted in bytes.
		if (_Pos >= (uint)(*(int*)((byte*)buffer + 16) - *(int*)((byte*)buffer + 12)))
		{
			_invalid_parameter_noinfo();
		}
		return (byte*)(*(int*)((byte*)buffer + 12) + (int)_Pos);
	}

	/// <summary>
	/// Zeroes both words, so FreeHandleBuffer on an unused buffer passes a null pointer to free,
	/// which ignores it.
	/// </summary>
	internal unsafe static HandleBuffer* InitHandleBuffer(HandleBuffer* buffer)
	{
		*(int*)buffer = 0;
		((int*)buffer)[1] = 0;
		return buffer;
	}

	internal unsafe static void FreeHandleBuffer(HandleBuffer* buffer)
	{
		free((void*)(*(int*)buffer));
	}

	internal unsafe static CStringView* AssignCStringView(CStringView* view, char* _Ptr)
	{
		// The length comes from GetWideLength, so _Ptr must be null-terminated; the terminator
		// itself is not counted.
		return AssignCStringChars(view, _Ptr, GetWideLength(_Ptr));
	}

	internal unsafe static char* GetCStringData(CStringView* view)
	{
		// A capacity of 8 or more at offset 24 means the text lives in a heap block whose pointer
		// is at offset 4. Below that, the 8 characters from offset 4 to 20 hold the text in place.
		return (char*)((*(uint*)((byte*)view + 24) >= 8u) ? *(int*)((byte*)view + 4) : (int)((byte*)view + 4));
	}

	internal unsafe static WideIteratorBase* ResetWideIterator(WideIteratorBase* iterator)
	{
		*(int*)iterator = 0;
		((int*)iterator)[1] = 0;
		return iterator;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsDifferentWideIterator(WideIteratorBase* iterator, WideIteratorBase* _Right)
	{
		uint container = *(uint*)iterator;
		int hasContainer;
		if (container == 0)
		{
			hasContainer = 0;
		}
		else
		{
			hasContainer = 1;
		}
		// Both iterators must belong to the same non-null container; otherwise the
		// invalid-parameter handler runs before the pointers at offset 4 are compared.
		if (hasContainer == 0 || (int)container != *(int*)_Right)
		{
			_invalid_parameter_noinfo();
		}
		return *(uint*)((byte*)iterator + 4) != *(uint*)((byte*)_Right + 4);
	}

	internal unsafe static SenderHolder* InitSender(SenderHolder* holder, ISender* _Ptr)
	{
		*(int*)holder = (int)_Ptr;
		return holder;
	}

	internal unsafe static IToken* ReleaseToken(TokenHolder* holder)
	{
		// The holder is cleared, so ownership of the returned pointer passes to the caller.
		void* result = *(void**)holder;
		*(int*)holder = 0;
		return (IToken*)result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsDifferentByteIterator(ByteIteratorBase* iterator, ByteIteratorBase* _Right)
	{
		uint container = *(uint*)iterator;
		int hasContainer;
		if (container == 0)
		{
			hasContainer = 0;
		}
		else
		{
			hasContainer = 1;
		}
		// Applies the same container rule as IsDifferentWideIterator.
		if (hasContainer == 0 || (int)container != *(int*)_Right)
		{
			_invalid_parameter_noinfo();
		}
		return *(uint*)((byte*)iterator + 4) != *(uint*)((byte*)_Right + 4);
	}

	/// <summary>
	/// Word 0 is first pointed at the inline buffer at offset 4, so that ConvertWideToAnsi and
	/// EnsureAnsiBuffer see no heap block held yet.
	/// </summary>
	internal unsafe static AnsiStringBuffer* InitConvertedString(AnsiStringBuffer* buffer, char* psz, uint nCodePage)
	{
		*(int*)buffer = (int)((byte*)buffer + 4);
		ConvertWideToAnsi(buffer, psz, nCodePage);
		return buffer;
	}

	internal unsafe static void FreeConvertedString(AnsiStringBuffer* buffer)
	{
		sbyte* data = *(sbyte**)buffer;
		// Only a heap block is freed, because text in the inline buffer at offset 4 is part of the
		// structure. The null pointer left for a null input is passed to free, which ignores it.
		if (data != (sbyte*)((byte*)buffer + 4))
		{
			free(data);
		}
	}

	internal unsafe static sbyte* GetConvertedString(AnsiStringBuffer* buffer)
	{
		// Returns null when the input to InitConvertedString was null.
		return *(sbyte**)buffer;
	}

	internal unsafe static int SetCryptProvParam(CryptProvider* provider, uint dwParam, byte* pbData, uint dwFlags)
	{
		// The provider handle is read from offset 4; failures are mapped to HRESULTs as elsewhere,
		// and success gives 0.
		if (CryptSetProvParam(*(uint*)((byte*)provider + 4), dwParam, pbData, dwFlags) == 0)
		{
			uint lastError = GetLastError();
			return (int)(((int)lastError <= 0) ? lastError : (lastError & 0xFFFFu | 0x80070000u));
		}
		return 0;
	}

	internal unsafe static WideStringBuffer* InitWideFromAnsi(WideStringBuffer* buffer, sbyte* psz)
	{
		*(int*)buffer = (int)((byte*)buffer + 4);
		// Code page 3 is passed unchanged to ConvertAnsiToWide.
		ConvertAnsiToWide(buffer, psz, 3u);
		return buffer;
	}

	internal unsafe static void FreeWideStringBuffer(WideStringBuffer* buffer)
	{
		char* data = *(char**)buffer;
		// Applies the same inline-versus-heap rule as FreeConvertedString.
		if (data != (char*)((byte*)buffer + 4))
		{
			free(data);
		}
	}

	internal unsafe static char* GetWideStringData(WideStringBuffer* buffer)
	{
		return *(char**)buffer;
	}

	internal unsafe static uint GetWideCapacity(WideString* str)
	{
		uint first = *(uint*)((byte*)str + 12);
		int capacity;
		// A string with no storage has capacity 0; otherwise the capacity is the end-of-storage
		// pointer at offset 20 minus first, in characters.
		if (first == 0)
		{
			capacity = 0;
		}
		else
		{
			int end = *(int*)((byte*)str + 20);
			capacity = (end - (int)first) / 2;
		}
		return (uint)capacity;
	}

	internal unsafe static ushort* FillWideChars(WideString* str, ushort* _Ptr, uint _Count, ushort* _Val)
	{
		ushort* current;
		uint remaining = _Count;
		current = _Ptr;
		// Each slot gets a fresh read of *_Val; a zero count writes nothing.
		if (0 < _Count)
		{
			do
			{
				*current = *_Val;
				remaining--;
				current++;
			}
			while (remaining > 0);
		}
		// The result is _Ptr plus _Count characters, one past the last one written.
		return (ushort*)((int)(_Count * 2) + (int)_Ptr);
	}

	/// <summary>
	/// Identical to GetByteBegin, but fills the base iterator type.
	/// </summary>
	internal unsafe static ByteIteratorBase* GetByteBeginOf(ByteString* buffer, ByteIteratorBase* result)
	{
		byte* first = *(byte**)((byte*)buffer + 12);
		*(int*)result = 0;
		if ((uint)first > *(uint*)((byte*)buffer + 16))
		{
			_invalid_parameter_noinfo();
		}
		*(int*)result = *(int*)buffer;
		*(int*)((byte*)result + 4) = (int)first;
		return result;
	}

	internal unsafe static ByteIteratorBase* GetByteEndOf(ByteString* buffer, ByteIteratorBase* result)
	{
		byte* last = *(byte**)((byte*)buffer + 16);
		*(int*)result = 0;
		if (*(uint*)((byte*)buffer + 12) > (uint)last)
		{
			_invalid_parameter_noinfo();
		}
		*(int*)result = *(int*)buffer;
		*(int*)((byte*)result + 4) = (int)last;
		return result;
	}

	/// <summary>
	/// Behaves exactly like AssignCStringView.
	/// </summary>
	internal unsafe static CStringView* AssignCStringCopy(CStringView* view, char* _Ptr)
	{
		return AssignCStringChars(view, _Ptr, GetWideLength(_Ptr));
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsEqualWideIterator(WideIteratorBase* iterator, WideIteratorBase* _Right)
	{
		uint container = *(uint*)iterator;
		int hasContainer;
		if (container == 0)
		{
			hasContainer = 0;
		}
		else
		{
			hasContainer = 1;
		}
		if (hasContainer == 0 || (int)container != *(int*)_Right)
		{
			_invalid_parameter_noinfo();
		}
		// Compares the pointer words only after the same container check as the other iterator
		// comparisons.
		return *(uint*)((byte*)iterator + 4) == *(uint*)((byte*)_Right + 4);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsEqualByteIterator(ByteIteratorBase* iterator, ByteIteratorBase* _Right)
	{
		uint container = *(uint*)iterator;
		int hasContainer;
		if (container == 0)
		{
			hasContainer = 0;
		}
		else
		{
			hasContainer = 1;
		}
		if (hasContainer == 0 || (int)container != *(int*)_Right)
		{
			_invalid_parameter_noinfo();
		}
		return *(uint*)((byte*)iterator + 4) == *(uint*)((byte*)_Right + 4);
	}

	internal unsafe static ByteIterator* MakeByteIterator(ByteIterator* iterator, byte* _Ptr, _Container_base_aux* _Pvector)
	{
		*(int*)iterator = 0;
		// The pointer may equal last, one past the final element, but must not lie outside first
		// to last; a null container also goes to the handler.
		if (_Pvector == null || *(uint*)((byte*)_Pvector + 12) > (uint)_Ptr || (uint)_Ptr > *(uint*)((byte*)_Pvector + 16))
		{
			_invalid_parameter_noinfo();
		}
		*(int*)iterator = *(int*)_Pvector;
		*(int*)((byte*)iterator + 4) = (int)_Ptr;
		return iterator;
	}

	internal unsafe static void ConvertWideToAnsi(AnsiStringBuffer* buffer, char* psz, uint nConvertCodePage)
	{
		if (psz == null)
		{
			*(int*)buffer = 0;
			return;
		}
		// length includes the terminator, so the output is terminated too. The first guess allows
		// 4 bytes per character: 3 characters plus the terminator give 16 bytes, which fits the
		// 128-byte inline buffer.
		int length = lstrlenW(psz) + 1;
		int size = length << 2;
		EnsureAnsiBuffer((sbyte**)buffer, size, (sbyte*)((byte*)buffer + 4), 128);
		if (0 == WideCharToMultiByte(nConvertCodePage, 0u, psz, length, *(sbyte**)buffer, size, null, null))
		{
			// Only last error 122 leads to a retry: the needed size is queried with a null buffer,
			// the buffer is grown to that size, and the conversion is tried again. Any other
			// failure, or a failed retry, throws the mapped last error.
			if (GetLastError() == 122)
			{
				size = WideCharToMultiByte(nConvertCodePage, 0u, psz, length, null, 0, null, null);
				EnsureAnsiBuffer((sbyte**)buffer, size, (sbyte*)((byte*)buffer + 4), 128);
				if (0 != WideCharToMultiByte(nConvertCodePage, 0u, psz, length, *(sbyte**)buffer, size, null, null))
				{
					return;
				}
			}
			ThrowLastWin32Error();
		}
	}

	/// <summary>
	/// The wide counterpart of MakeByteIterator, with the same bounds rule.
	/// </summary>
	internal unsafe static WideIterator* MakeWideIterator(WideIterator* iterator, ushort* _Ptr, _Container_base_aux* _Pvector)
	{
		*(int*)iterator = 0;
		if (_Pvector == null || *(uint*)((byte*)_Pvector + 12) > (uint)_Ptr || (uint)_Ptr > *(uint*)((byte*)_Pvector + 16))
		{
			_invalid_parameter_noinfo();
		}
		*(int*)iterator = *(int*)_Pvector;
		*(int*)((byte*)iterator + 4) = (int)_Ptr;
		return iterator;
	}

	internal unsafe static void ConvertAnsiToWide(WideStringBuffer* buffer, sbyte* psz, uint nCodePage)
	{
		if (psz == null)
		{
			*(int*)buffer = 0;
			return;
		}
		// length includes the terminator. The first guess is one wide character per input byte,
		// and the 128-element inline buffer holds up to 127 characters plus the terminator.
		int length = lstrlenA(psz) + 1;
		EnsureWideBuffer((char**)buffer, length, (char*)((byte*)buffer + 4), 128);
		if (0 == MultiByteToWideChar(nCodePage, 0u, psz, length, *(char**)buffer, length))
		{
			// Follows the same retry rule as ConvertWideToAnsi, with the required length counted
			// in characters.
			if (GetLastError() == 122)
			{
				int requiredLength = MultiByteToWideChar(nCodePage, 0u, psz, length, null, 0);
				EnsureWideBuffer((char**)buffer, requiredLength, (char*)((byte*)buffer + 4), 128);
				if (0 != MultiByteToWideChar(nCodePage, 0u, psz, length, *(char**)buffer, requiredLength))
				{
					return;
				}
			}
			ThrowLastWin32Error();
		}
	}

	internal unsafe static WideIteratorBase* OffsetWideIterator(WideIteratorBase* iterator, int _Off)
	{
		// Moves backwards by passing the negated offset to AdvanceWideIterator.
		return AdvanceWideIterator(iterator, -_Off);
	}

	internal unsafe static int GetIteratorDistance(WideIteratorBase* iterator, WideIteratorBase* _Right)
	{
		uint container = *(uint*)iterator;
		int hasContainer;
		if (container == 0)
		{
			hasContainer = 0;
		}
		else
		{
			hasContainer = 1;
		}
		if (hasContainer == 0 || (int)container != *(int*)_Right)
		{
			_invalid_parameter_noinfo();
		}
		// The byte difference is halved to give characters: 0x1010 minus 0x1008 gives 4. A
		// negative result means iterator lies before _Right.
		return (*(int*)((byte*)iterator + 4) - *(int*)((byte*)_Right + 4)) >> 1;
	}

	/// <summary>
	/// Applies the same check as MakeByteIterator, for the base iterator type.
	/// </summary>
	internal unsafe static ByteIteratorBase* MakeRawByteIterator(ByteIteratorBase* iterator, byte* _Ptr, _Container_base_aux* _Pvector)
	{
		*(int*)iterator = 0;
		if (_Pvector == null || *(uint*)((byte*)_Pvector + 12) > (uint)_Ptr || (uint)_Ptr > *(uint*)((byte*)_Pvector + 16))
		{
			_invalid_parameter_noinfo();
		}
		*(int*)iterator = *(int*)_Pvector;
		*(int*)((byte*)iterator + 4) = (int)_Ptr;
		return iterator;
	}

	internal unsafe static AllocatorRefA* ResetAllocatorRefA(AllocatorRefA* reference)
	{
		*(int*)reference = 0;
		return reference;
	}

	internal unsafe static AllocatorRefB* ResetAllocatorRefB(AllocatorRefB* reference)
	{
		*(int*)reference = 0;
		return reference;
	}

	internal unsafe static uint GetByteFreeSpace(ByteString* buffer)
	{
		uint first = *(uint*)((byte*)buffer + 12);
		int capacity;
		// Returns the whole capacity in bytes (end minus first), not capacity minus size;
		// ResizeBytes and AssignBytes compare requested sizes against it.
		if (first == 0)
		{
			capacity = 0;
		}
		else
		{
			int end = *(int*)((byte*)buffer + 20);
			capacity = end - (int)first;
		}
		return (uint)capacity;
	}

	internal unsafe static byte* FillBytes(ByteString* buffer, byte* _Ptr, uint _Count, byte* _Val)
	{
		byte* current;
		uint remaining = _Count;
		current = _Ptr;
		if (0 < _Count)
		{
			do
			{
				*current = *_Val;
				remaining--;
				current++;
			}
			while (remaining > 0);
		}
		// Returns one past the last byte written.
		return _Ptr + _Count;
	}

	internal unsafe static ByteIterator* OffsetByteIterator(ByteIterator* iterator, int _Off)
	{
		// AdvanceByteIterator checks the move and updates the iterator in place; the iterator is
		// returned for chaining.
		AdvanceByteIterator((ByteIteratorBase*)iterator, _Off);
		return iterator;
	}

	internal unsafe static WideIterator* OffsetWideIteratorAt(WideIterator* iterator, int _Off)
	{
		// _Off is in characters; AdvanceWideIterator doubles it to bytes.
		AdvanceWideIterator((WideIteratorBase*)iterator, _Off);
		return iterator;
	}

	internal unsafe static void AssignByteRange(ByteString* buffer, byte* _First, byte* _Last)
	{
		input_iterator_tag _Category = default(input_iterator_tag);
		// The default tag only selects the AssignBytes call and carries no data.
		AssignBytes(buffer, _First, _Last, _Category);
	}

	internal unsafe static ushort* CopyWideChars(ushort* _First, ushort* _Last, ushort* _Dest)
	{
		// The character count is derived from the byte distance, and memmove_s copes with
		// overlapping source and destination.
		int count = ((int)_Last - (int)_First) / 2;
		int byteCount = count * 2;
		ushort* end = (ushort*)(byteCount + (int)_Dest);
		// With an empty range nothing is copied and _Dest itself is returned.
		if (count > 0)
		{
			memmove_s(_Dest, (uint)byteCount, _First, (uint)byteCount);
		}
		return end;
	}

	internal unsafe static ushort* CopyWideRangeForward(WideString* str, ushort* _First, ushort* _Last, ushort* _Ptr)
	{
		// Performs the same copy as CopyWideChars; str is not read.
		uint count = (uint)(((int)_Last - (int)_First) / 2);
		int byteCount = (int)(count * 2);
		ushort* end = (ushort*)(byteCount + (int)_Ptr);
		if (count > 0)
		{
			memmove_s(_Ptr, (uint)byteCount, _First, (uint)byteCount);
		}
		return end;
	}

	internal unsafe static void FreeAnsiBuffer(sbyte* pBuff, sbyte* pszFixedBuffer, int nFixedBufferLength)
	{
		// Frees only a heap block; the fixed buffer belongs to its owner.
		if (pBuff != pszFixedBuffer)
		{
			free(pBuff);
		}
	}

	internal unsafe static void FreeWideBuffer(char* pBuff, char* pszFixedBuffer, int nFixedBufferLength)
	{
		if (pBuff != pszFixedBuffer)
		{
			free(pBuff);
		}
	}

	internal unsafe static void FillWideRange(ushort* _First, uint _Count, ushort* _Val, WideAllocator* _Al)
	{
		ushort* current;
		uint remaining = _Count;
		current = _First;
		if (0 < _Count)
		{
			do
			{
				*current = *_Val;
				remaining--;
				current++;
			}
			while (remaining > 0);
		}
	}

	internal unsafe static void EnsureAnsiBuffer(sbyte** ppBuff, int nLength, sbyte* pszFixedBuffer, int nFixedBufferLength)
	{
		// Each invalid argument throws before the buffer is touched.
		if (ppBuff == null)
		{
			ThrowHResult(-2147024809);
		}
		if (nLength < 0)
		{
			ThrowHResult(-2147024809);
		}
		if (pszFixedBuffer == null)
		{
			ThrowHResult(-2147024809);
		}
		sbyte* current = *ppBuff;
		// There are four cases. A heap buffer growing past the fixed size is resized with
		// _recalloc. A heap buffer that now fits is freed and the fixed buffer is reused. A fixed
		// buffer that needs more gets a fresh calloc block. Otherwise the fixed buffer stays.
		// Sizes are in bytes here.
		if (current != pszFixedBuffer)
		{
			if (nLength > nFixedBufferLength)
			{
				sbyte* resized = (sbyte*)_recalloc(current, (uint)nLength, 1u);
				if (resized == null)
				{
					ThrowHResult(-2147024882);
				}
				*(int*)ppBuff = (int)resized;
			}
			else
			{
				free(current);
				*(int*)ppBuff = (int)pszFixedBuffer;
			}
		}
		else if (nLength > nFixedBufferLength)
		{
			*(int*)ppBuff = (int)calloc((uint)nLength, 1u);
		}
		else
		{
			*(int*)ppBuff = (int)pszFixedBuffer;
		}
		// Catches a failed calloc, which returns null without throwing.
		if (*(uint*)ppBuff == 0)
		{
			ThrowHResult(-2147024882);
		}
	}

	internal unsafe static void EnsureWideBuffer(char** ppBuff, int nLength, char* pszFixedBuffer, int nFixedBufferLength)
	{
		if (ppBuff == null)
		{
			ThrowHResult(-2147024809);
		}
		if (nLength < 0)
		{
			ThrowHResult(-2147024809);
		}
		if (pszFixedBuffer == null)
		{
			ThrowHResult(-2147024809);
		}
		char* current = *ppBuff;
		// Handles the same four cases as EnsureAnsiBuffer, with lengths counted in 2-byte
		// characters.
		if (current != pszFixedBuffer)
		{
			if (nLength > nFixedBufferLength)
			{
				char* resized = (char*)_recalloc(current, (uint)nLength, 2u);
				if (resized == null)
				{
					ThrowHResult(-2147024882);
				}
				*(int*)ppBuff = (int)resized;
			}
			else
			{
				free(current);
				*(int*)ppBuff = (int)pszFixedBuffer;
			}
		}
		else if (nLength > nFixedBufferLength)
		{
			*(int*)ppBuff = (int)calloc((uint)nLength, 2u);
		}
		else
		{
			*(int*)ppBuff = (int)pszFixedBuffer;
		}
		if (*(uint*)ppBuff == 0)
		{
			ThrowHResult(-2147024882);
		}
	}

	internal unsafe static ushort* CopyWideRangeOut(WideString* str, ushort* _First, ushort* _Last, ushort* _Ptr)
	{
		// Performs the same copy as CopyWideRangeForward.
		uint count = (uint)(((int)_Last - (int)_First) / 2);
		int byteCount = (int)(count * 2);
		ushort* end = (ushort*)(byteCount + (int)_Ptr);
		if (count > 0)
		{
			memmove_s(_Ptr, (uint)byteCount, _First, (uint)byteCount);
		}
		return end;
	}

	internal unsafe static void FillWideValues(ushort* _First, ushort* _Last, ushort* _Val)
	{
		ushort* current = _First;
		// An empty range writes nothing; _Last must be reachable from _First by single steps.
		if (_First != _Last)
		{
			do
			{
				*current = *_Val;
				current++;
			}
			while (current != _Last);
		}
	}

	internal unsafe static ushort* MoveWideRangeBack(ushort* _First, ushort* _Last, ushort* _Dest)
	{
		int count = ((int)_Last - (int)_First) / 2;
		int byteCount = count * 2;
		// _Dest is the end of the destination, and the copy lands just before it: for 3 characters
		// and _Dest 0x2010, the range starts at 0x200A, which is returned.
		ushort* start = (ushort*)((int)_Dest - byteCount);
		if (count > 0)
		{
			memmove_s(start, (uint)byteCount, _First, (uint)byteCount);
		}
		return start;
	}

	internal unsafe static byte* MoveByteRange(byte* _First, byte* _Last, byte* _Dest)
	{
		int count = (int)(_Last - _First);
		// Returns the destination end; memmove_s handles overlapping ranges.
		byte* end = (byte*)((int)_Dest + count);
		if (count > 0)
		{
			memmove_s(_Dest, (uint)count, _First, (uint)count);
		}
		return end;
	}

	internal unsafe static byte* CopyByteRangeTo(ByteString* buffer, byte* _First, byte* _Last, byte* _Ptr)
	{
		uint count = (uint)(_Last - _First);
		byte* end = count + _Ptr;
		if (count > 0)
		{
			memmove_s(_Ptr, count, _First, count);
		}
		return end;
	}

	internal unsafe static void FillByteRange(byte* _First, byte* _Last, byte* _Val)
	{
		byte* current = _First;
		if (_First != _Last)
		{
			do
			{
				*current = *_Val;
				current++;
			}
			while (current != _Last);
		}
	}

	internal unsafe static byte* MoveByteRangeBack(byte* _First, byte* _Last, byte* _Dest)
	{
		int count = (int)(_Last - _First);
		// The byte counterpart of MoveWideRangeBack: a 5-byte range with _Dest 0x3005 is placed
		// from 0x3000.
		byte* start = _Dest - count;
		if (count > 0)
		{
			memmove_s(start, (uint)count, _First, (uint)count);
		}
		return start;
	}

	internal unsafe static void FillByteCount(byte* _First, uint _Count, byte* _Val, PointerPairA* _Al)
	{
		byte* current;
		uint remaining = _Count;
		current = _First;
		if (0 < _Count)
		{
			do
			{
				*current = *_Val;
				remaining--;
				current++;
			}
			while (remaining > 0);
		}
	}

	internal unsafe static void AssignHandleBufferA(HandleBufferA* buffer, uint* h)
	{
		// The held key is destroyed before the new handle value is stored at offset 4.
		DestroyHeldKey(buffer);
		((int*)buffer)[1] = *(int*)h;
	}

	internal unsafe static void AssignHandleBufferB(HandleBufferB* buffer, uint* h)
	{
		// The held provider is released before the new handle value is stored at offset 4.
		ReleaseHeldProvider(buffer);
		((int*)buffer)[1] = *(int*)h;
	}

	internal unsafe static ushort* GetWideIteratorPointer(WideIterator* _It)
	{
		return *(ushort**)((byte*)_It + 4);
	}

	internal unsafe static ushort* FindWideMaxElement(ushort* _First, ushort* _Last)
	{
		ushort* found = _First;
		if (_First != _Last)
		{
			// The strict less-than keeps the first of equal maxima, so for 3, 7, 7 the pointer to
			// the first 7 is returned. An empty range returns _First, which equals _Last.
			for (_First++; _First != _Last; _First++)
			{
				if (*found < *_First)
				{
					found = _First;
				}
			}
		}
		return found;
	}

	internal unsafe static void SetWideIteratorPointer(WideIterator* _Dest, ushort** _Src)
	{
		*(int*)((byte*)_Dest + 4) = *(int*)_Src;
	}

	internal unsafe static random_access_iterator_tag* AssignRandomAccessTag(random_access_iterator_tag* tag, byte** pointer)
	{
		return tag;
	}

	internal unsafe static ushort* GetWidePointer(ushort** _It)
	{
		return *_It;
	}

	/// <summary>
	/// The head of the facet list that RegisterFacetNode builds and _Fac_tidy_m frees.
	/// </summary>
	[FixedAddressValueType]
	internal unsafe static _Fac_node* FacetListHead;

	/// <summary>
	/// The module's static releaser, which ResetFactoryReleaser cleans up at exit.
	/// </summary>
	[FixedAddressValueType]
	internal static CAtlReleaseManagedClassFactories FactoryReleaser;

	/// <summary>
	/// Runs the function when the module unloads: with its app domain, or at process exit for the
	/// default domain, which is never unloaded.
	/// </summary>
	internal unsafe static void _AtModuleExit_m(delegate*<void> function)
	{
		if (AppDomain.CurrentDomain.IsDefaultAppDomain())
		{
			_atexit_m(function);
			return;
		}
		// The function pointer is carried into the handler as an IntPtr and cast back when the
		// event fires.
		IntPtr pointer = (IntPtr)function;
		AppDomain.CurrentDomain.DomainUnload += (sender, e) => ((delegate*<void>)pointer)();
	}

	/// <summary>
	/// Runs the function when the process exits.
	/// </summary>
	internal unsafe static void _atexit_m(delegate*<void> function)
	{
		IntPtr pointer = (IntPtr)function;
		// Each call adds a separate handler, so a function registered twice runs twice.
		AppDomain.CurrentDomain.ProcessExit += (sender, e) => ((delegate*<void>)pointer)();
	}

	/// <summary>
	/// Frees the facet list headed by FacetListHead: each facet, then its node.
	/// </summary>
	internal unsafe static void _Fac_tidy_m()
	{
		while (FacetListHead != null)
		{
			_Fac_node* node = FacetListHead;
			// The head is advanced before anything is freed, so it never points at a deleted node.
			FacetListHead = *(_Fac_node**)node;
			locale.facet* facet = *(locale.facet**)((byte*)node + 4);
			// Null facets are skipped, but the node is freed either way.
			if (facet != null)
			{
				delete(facet);
			}
			delete(node);
		}
	}

	/// <summary>
	/// The exit-time clean-up of FactoryReleaser. The module registers no class factories, so
	/// there is none to release and the releaser is only reset.
	/// </summary>
	internal static void ResetFactoryReleaser()
	{
		FactoryReleaser = default(CAtlReleaseManagedClassFactories);
	}

	/// <summary>
	/// Throws the exception for the HRESULT, a COMException where it maps to none, and so never
	/// returns.
	/// </summary>
	internal static void ThrowHResult(int hr)
	{
		throw Marshal.GetExceptionForHR(hr) ?? new COMException(null, hr);
	}

	/// <summary>
	/// Empties the string and keeps its storage.
	/// </summary>
	internal unsafe static void ClearWideString(WideString* str)
	{
		*(int*)((byte*)str + 16) = *(int*)((byte*)str + 12);
	}

	/// <summary>
	/// Gives the string new storage for _Capacity characters, empty, without freeing the old one.
	/// A zero capacity leaves it with none and returns false.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool AllocateWideString(WideString* str, uint _Capacity)
	{
		// For _Capacity 5 the block is 10 bytes and the end pointer is first plus 5 characters; a
		// zero capacity sets all three pointers to null.
		ushort* data = (_Capacity == 0) ? null : (ushort*)@new(_Capacity * 2);
		*(int*)((byte*)str + 12) = (int)data;
		*(int*)((byte*)str + 16) = (int)data;
		*(int*)((byte*)str + 20) = (int)(data + _Capacity);
		return _Capacity != 0;
	}

	/// <summary>
	/// Resizes the buffer to _Newsize bytes, filling added bytes with _Val. Growing past the
	/// capacity moves the bytes to new storage of exactly that size.
	/// </summary>
	internal unsafe static void ResizeBytes(ByteString* buffer, uint _Newsize, byte _Val)
	{
		uint size = GetByteSize(buffer);
		byte* first = *(byte**)((byte*)buffer + 12);
		// GetByteFreeSpace returns the full capacity, so only growth beyond it allocates.
		if (_Newsize > GetByteFreeSpace(buffer))
		{
			byte* data = (byte*)@new(_Newsize);
			// The old bytes are copied into the new block and the added bytes filled with _Val
			// before the old block is freed. For size 4, capacity 4 and _Newsize 6, a 6-byte block
			// gets 4 copied bytes and 2 fill bytes.
			FillBytes(buffer, CopyByteRangeTo(buffer, first, first + size, data), _Newsize - size, &_Val);
			if (first != null)
			{
				delete(first);
			}
			first = data;
			*(int*)((byte*)buffer + 12) = (int)data;
			*(int*)((byte*)buffer + 20) = (int)(data + _Newsize);
		}
		else if (_Newsize > size)
		{
			// Growth within the capacity fills only the added bytes; shrinking skips the fill and
			// only moves last, below.
			FillBytes(buffer, first + size, _Newsize - size, &_Val);
		}
		*(int*)((byte*)buffer + 16) = (int)(first + _Newsize);
	}

	/// <summary>
	/// Replaces the content with the bytes from _First to _Last, in new storage only when they do
	/// not fit in the current one; the old storage is freed after the copy, so the range may lie
	/// in it.
	/// </summary>
	internal unsafe static void AssignBytes(ByteString* buffer, byte* _First, byte* _Last, input_iterator_tag _Category)
	{
		uint count = (uint)(_Last - _First);
		byte* old = *(byte**)((byte*)buffer + 12);
		// An empty range keeps the old storage and leaves the buffer empty.
		byte* data = (count > GetByteFreeSpace(buffer)) ? (byte*)@new(count) : old;
		byte* last = CopyByteRangeTo(buffer, _First, _Last, data);
		if (data != old)
		{
			if (old != null)
			{
				delete(old);
			}
			*(int*)((byte*)buffer + 12) = (int)data;
			*(int*)((byte*)buffer + 20) = (int)(data + count);
		}
		*(int*)((byte*)buffer + 16) = (int)last;
	}

	/// <summary>
	/// Assigns _Count characters from _Ptr and a terminating null. Storage grows to the heap only
	/// when _Count passes the capacity at offset 24; the old heap block is freed after the copy, so
	/// _Ptr may point into it.
	/// </summary>
	internal unsafe static CStringView* AssignCStringChars(CStringView* view, char* _Ptr, uint _Count)
	{
		char* data = GetCStringData(view);
		// A grown block holds _Count characters plus the terminator, and its capacity is recorded
		// as _Count.
		char* target = (_Count > *(uint*)((byte*)view + 24)) ? (char*)@new(_Count * 2 + 2) : data;
		memmove_s(target, _Count * 2, _Ptr, _Count * 2);
		target[_Count] = '\0';
		if (target != data)
		{
			// The old text is freed only when it was in a heap block, as shown by a capacity of 8
			// or more.
			if (*(uint*)((byte*)view + 24) >= 8u)
			{
				delete(data);
			}
			*(int*)((byte*)view + 4) = (int)target;
			*(uint*)((byte*)view + 24) = _Count;
		}
		*(uint*)((byte*)view + 20) = _Count;
		return view;
	}

	internal unsafe static uint GetWideLength(char* _Ptr)
	{
		uint length = 0;
		// Counts characters up to, but not including, the first null.
		while (_Ptr[length] != '\0')
		{
			length++;
		}
		return length;
	}

	internal unsafe static WideIteratorBase* AdvanceWideIterator(WideIteratorBase* iterator, int _Off)
	{
		// Wide iterators reuse the byte check, with the offset doubled.
		return (WideIteratorBase*)AdvanceByteIterator((ByteIteratorBase*)iterator, _Off * 2);
	}

	/// <summary>
	/// Moves the iterator by _Off bytes. Word 0 leads to the owning container; a detached iterator,
	/// or a target outside the container's first to last inclusive, goes to the invalid-parameter
	/// handler.
	/// </summary>
	internal unsafe static ByteIteratorBase* AdvanceByteIterator(ByteIteratorBase* iterator, int _Off)
	{
		uint owner = *(uint*)iterator;
		uint target = (uint)(*(int*)((byte*)iterator + 4) + _Off);
		// Word 0 of the iterator points at a proxy whose first word is the container, so two reads
		// are needed; a zero word gives a null container.
		_Container_base_aux* container = (owner == 0) ? null : *(_Container_base_aux**)owner;
		if (container == null || *(uint*)((byte*)container + 12) > target || target > *(uint*)((byte*)container + 16))
		{
			_invalid_parameter_noinfo();
		}
		*(uint*)((byte*)iterator + 4) = target;
		return iterator;
	}

	/// <summary>
	/// Destroys the key held at offset 4, if any, before another is attached.
	/// </summary>
	internal unsafe static void DestroyHeldKey(HandleBufferA* buffer)
	{
		uint* hKey = (uint*)((byte*)buffer + 4);
		// The handle is cleared only after a successful destroy; a failed destroy leaves it in
		// place.
		if (HasCryptKey(hKey) != 0 && DestroyCryptKey(hKey) == 0)
		{
			ResetCryptKey(hKey);
		}
	}

	/// <summary>
	/// Releases the provider held at offset 4, if any, before another is attached.
	/// </summary>
	internal unsafe static void ReleaseHeldProvider(HandleBufferB* buffer)
	{
		uint* hProv = (uint*)((byte*)buffer + 4);
		// The handle is cleared only after a successful release; a failed release leaves it in
		// place.
		if (HasCryptContext(hProv) != 0 && ReleaseCryptContext(hProv) == 0)
		{
			ResetCryptContext(hProv);
		}
	}
}
