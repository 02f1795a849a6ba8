using System.Runtime.InteropServices;

// The native types that Module1 and CCAPIToken reach only through pointers, declared the way
// C++/CLI declares a native type to managed code: an opaque value type. Where the code reads
// offsets, Size gives the native (32-bit) size that those offsets come from.

internal struct HKEY__
{
}

internal struct HINSTANCE__
{
}

internal struct _OVERLAPPED
{
}

internal struct _s__ThrowInfo
{
}

internal enum _SE_OBJECT_TYPE
{
}

internal struct _ACL
{
}

internal struct _EXPLICIT_ACCESS_W
{
}

internal struct _SECURITY_ATTRIBUTES
{
}

internal struct _RTL_CRITICAL_SECTION
{
}

[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct tagVARIANT
{
}

internal struct SCARD_READERSTATEW
{
}

internal struct _SCARD_IO_REQUEST
{
}

internal struct _GUID
{
}

internal struct _CERT_CONTEXT
{
}

internal struct _CERT_CHAIN_CONTEXT
{
}

internal struct _CERT_PUBLIC_KEY_INFO
{
}

internal struct _EXCEPTION_POINTERS
{
}

internal struct PointerHolder
{
}

namespace std
{
    internal struct bf
    {
    }

    internal struct cm
    {
    }

    internal struct co
    {
    }

    internal struct ci
    {
    }

    internal struct bv
    {
    }

    internal struct ov
    {
    }

    internal struct ow
    {
    }

    internal struct qp
    {
    }

    internal struct qr
    {
    }

    internal struct exception
    {
    }

    internal struct locale
    {
        internal struct facet
        {
        }
    }

    /// <summary>
    /// A node of the facet list: the next node at offset 0, the facet at offset 4.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal struct _Fac_node
    {
    }

    internal struct input_iterator_tag
    {
    }

    internal struct random_access_iterator_tag
    {
    }

    /// <summary>
    /// A vector: its owner word at offset 0, first at 12, last at 16 and end of storage at 20.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 24)]
    internal struct _Container_base_aux
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 24)]
    internal struct WideString
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 24)]
    internal struct ByteString
    {
    }

    /// <summary>
    /// An iterator: the owning container at offset 0, the element pointer at 4.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal struct WideIterator
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal struct WideIteratorBase
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal struct ByteIterator
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal struct ByteIteratorBase
    {
    }

    internal struct WideAllocator
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 4)]
    internal struct AllocatorRefA
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 4)]
    internal struct AllocatorRefB
    {
    }

    internal struct PointerPairA
    {
    }

    /// <summary>
    /// A wide string: the inline buffer or heap pointer at offset 4, the length at 20 and the
    /// capacity at 24.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 28)]
    internal struct CStringView
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 4)]
    internal struct TokenHolder
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 4)]
    internal struct SenderHolder
    {
    }
}

namespace ATL
{
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    internal struct CAtlException
    {
    }

    internal struct CAtlReleaseManagedClassFactories
    {
    }

    internal struct CComCriticalSection
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 16)]
    internal struct CComVariant
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 4)]
    internal struct CHandle
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal struct CRegKey
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 4)]
    internal struct ComBstr
    {
    }

    /// <summary>
    /// The string pointer at offset 0, then a 128-byte inline buffer.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 132)]
    internal struct AnsiStringBuffer
    {
    }

    /// <summary>
    /// The string pointer at offset 0, then an inline buffer of 128 wide characters.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 260)]
    internal struct WideStringBuffer
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal struct HandleBuffer
    {
    }
}

namespace ALDN
{
    /// <summary>
    /// The provider handle at offset 4.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal struct CryptProvider
    {
    }

    /// <summary>
    /// A key handle at offset 4.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal struct HandleBufferA
    {
    }

    /// <summary>
    /// A provider handle at offset 4.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal struct HandleBufferB
    {
    }
}

namespace libapdu
{
    internal struct IToken
    {
    }

    internal struct ISender
    {
    }
}

namespace CAPIToken.SCardAPI
{
    internal struct CSCardSender
    {
    }
}

namespace CrtImplementationDetails
{
    internal class ThisModule
    {
    }

    internal class Progress
    {
        internal enum State
        {
        }
    }
}
