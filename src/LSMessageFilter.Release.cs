using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

public partial class LSMessageFilter : IMessageFilter, IDisposable
{
	private unsafe void ruv()
	{
		bool flag = this.m_pDropStringList != null;
		if (flag)
		{
			Module1.qkx(this.m_pDropStringList);
		}
		this.m_pDropStringList = null;
		bool flag2 = this.m_pLSOwner != null;
		if (flag2)
		{
			Module1.qld(this.m_pLSOwner);
		}
		this.m_pLSOwner = null;
	}

	protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
	{
		bool flag = A_0;
		if (flag)
		{
			this.ruv();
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
