/*
 * Frees the message filter's two native handles on disposal: Dispose() calls Dispose(true), which
 * releases the drop string list and then the owner, and stops the finalizer from running.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

public partial class LSMessageFilter : IMessageFilter, IDisposable
{
	private unsafe void ReleaseMembers()
	{
		if (this.m_pDropStringList != null)
		{
			LSAPI.LSStringList_Release(this.m_pDropStringList);
		}
		// Nulling each pointer makes a repeated release call skip both native releases.
		this.m_pDropStringList = null;
		if (this.m_pLSOwner != null)
		{
			LSAPI.LSOwner_Release(this.m_pLSOwner);
		}
		this.m_pLSOwner = null;
	}

	protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		if (disposing)
		{
			this.ReleaseMembers();
		}
	}

	public void Dispose()
	{
		this.Dispose(true);
		GC.SuppressFinalize(this);
	}

	private SELVONOR.GUIDlgSchredder FOwner;

	private unsafe TLSStringList* m_pDropStringList;

	private unsafe TLSOwner* m_pLSOwner;
}
