/*
 * Wraps a pointer to a native COperationLog kept in an 8-byte block from Module1.@new. The
 * constructor fills the pointer, SetVersion forwards a version only while it is set, and Dispose
 * releases it and clears it, so later calls do nothing.
 */
using System;

public class OperationLog : System.IDisposable
{
	private unsafe Calvetix.GCMS.COperationLog* m_OperLog;

	public unsafe OperationLog()
	{
		m_OperLog = null;
		Calvetix.GCMS.COperationLog* memory = (Calvetix.GCMS.COperationLog*)Module1.@new(8uL);
		// If zf throws, constructed stays false and the finally block frees the block.
		bool constructed = false;
		Calvetix.GCMS.COperationLog* created;
		try
		{
			// A null allocation skips zf and leaves m_OperLog null.
			created = memory != null ? Module1.zf(memory) : null;
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				Module1.delete(memory, 8uL);
			}
		}
		m_OperLog = created;
	}

	private unsafe void ReleaseOperationLog()
	{
		Calvetix.GCMS.COperationLog* operLog = m_OperLog;
		if (operLog != null)
		{
			Module1.zg(operLog);
			Module1.delete(operLog, 8uL);
			// Clearing the field makes a second Dispose do nothing.
			m_OperLog = null;
		}
	}

	public unsafe void SetVersion(ushort wVersion)
	{
		Calvetix.GCMS.COperationLog* operLog = m_OperLog;
		if (operLog != null)
		{
			Module1.zh(operLog, wVersion);
		}
	}

	protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
	{
		// A call with false releases nothing.
		if (disposing)
		{
			ReleaseOperationLog();
		}
	}

	public void Dispose()
	{
		Dispose(true);
		GC.SuppressFinalize(this);
	}
}
