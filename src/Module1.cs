/*
 * Two log structs each hold a version number, and static helpers allocate or free raw native
 * memory and zero-initialize or set these structs through pointers.
 */
using System.Runtime.InteropServices;
using Calvetix.GCMS;

namespace Calvetix.GCMS
{
  public struct CErrorLog
  {
    public ushort m_wVersion;

    public void SetVersion(ushort wVersion)
    {
      m_wVersion = wVersion;
    }
  }

  public struct COperationLog
  {
    public ushort m_wVersion;
  }
}

// The native half of the wrappers: allocates, constructs, changes, destroys and frees the logs.
internal static unsafe class Module1
{
  public static void* @new(ulong size)
  {
    // The returned block is uninitialized until it is passed through a zeroing helper.
    return NativeMemory.Alloc((nuint)size);
  }

  public static void delete(void* p, ulong size)
  {
    NativeMemory.Free(p);
  }

  public static CErrorLog* yl(CErrorLog* p)
  {
    *p = default;
    return p;
  }

  public static void ym(CErrorLog* p)
  {
    *p = default;
  }

  public static COperationLog* zf(COperationLog* p)
  {
    *p = default;
    return p;
  }

  public static void zg(COperationLog* p)
  {
    *p = default;
  }

  public static void zh(COperationLog* p, ushort wVersion)
  {
    // The version is written straight through the pointer, so p must point at live memory.
    p->m_wVersion = wVersion;
  }
}
