/*
 * Checks through reflection that each log wrapper writes the given version into its native log and
 * clears its native pointer on Dispose, and that a second Dispose and a later SetVersion leave
 * that pointer null.
 */
using System.Reflection;
using Calvetix.GCMS;
using Xunit;

public unsafe class LogTests
{
  // Reads the wrapper's private pointer to its native log.
  private static void* Native(object log, string field)
  {
    // GetValue returns the pointer field boxed, so Pointer.Unbox turns it back into a raw pointer.
    return Pointer.Unbox(log.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance)!.GetValue(log)!);
  }

  [Fact]
  public void ErrorLogStoresVersionUntilDisposed()
  {
    var log = new ErrorLog();
    log.SetVersion(65535);
    Assert.Equal(65535, ((CErrorLog*)Native(log, "m_ErrorLog"))->m_wVersion);
    log.Dispose();
    Assert.True(Native(log, "m_ErrorLog") == null);
    // Neither this Dispose nor the SetVersion after it may throw.
    log.Dispose();
    log.SetVersion(4);
    Assert.True(Native(log, "m_ErrorLog") == null);
  }

  [Fact]
  public void OperationLogStoresVersionUntilDisposed()
  {
    var log = new OperationLog();
    log.SetVersion(65535);
    Assert.Equal(65535, ((COperationLog*)Native(log, "m_OperLog"))->m_wVersion);
    log.Dispose();
    Assert.True(Native(log, "m_OperLog") == null);
    log.Dispose();
    log.SetVersion(4);
    Assert.True(Native(log, "m_OperLog") == null);
  }
}
