/*
 * Holds a pointer to an 8-byte native block allocated with Module1.@new, forwards SetVersion to it
 * while it is set, and frees it through Dispose.
 */
using System;
using System.Runtime.InteropServices;
using Calvetix.GCMS;

public class ErrorLog : IDisposable
{
  private unsafe CErrorLog* m_ErrorLog = null;

  public unsafe ErrorLog()
  {
    m_ErrorLog = null;
    CErrorLog* memory = (CErrorLog*)Module1.@new(8ul);
    bool constructed = false;
    CErrorLog* created;
    try
    {
      created = memory != null ? Module1.yl(memory) : null;
      constructed = true;
    }
    finally
    {
      // If Module1.yl throws, constructed stays false and the raw block is freed here, so it does
      // not leak.
      if (!constructed)
      {
        Module1.delete((void*)memory, 8ul);
      }
    }
    m_ErrorLog = created;
  }

  private unsafe void ReleaseNativeLog()
  {
    CErrorLog* log = m_ErrorLog;
    if (log != null)
    {
      Module1.ym(log);
      Module1.delete((void*)log, 8ul);
      // Nulling the pointer makes a repeated Dispose a no-op and makes SetVersion ignore calls
      // after disposal.
      m_ErrorLog = null;
    }
  }

  public unsafe void SetVersion(ushort wVersion)
  {
    if (m_ErrorLog != null)
    {
      m_ErrorLog->SetVersion(wVersion);
    }
  }

  protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
  {
    // Native memory is freed only on the disposing path.
    if (disposing)
    {
      ReleaseNativeLog();
    }
  }

  public void Dispose()
  {
    Dispose(true);
    GC.SuppressFinalize(this);
  }
}
