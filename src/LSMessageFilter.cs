/*
 * Claims window message 2035 by calling the owner dialog's DoShowNormal, and takes a reference on
 * any non-null core owner passed to the constructor.
 */
using System;
using System.Windows.Forms;

public partial class LSMessageFilter : IMessageFilter, IDisposable
{
	public unsafe LSMessageFilter(TLSOwner* pLSOwner, SELVONOR.GUIDlgSchredder aOwner)
	{
		this.m_pLSOwner = pLSOwner;
		if (this.m_pLSOwner != null)
		{
			LSAPI.LSOwner_AddRef(this.m_pLSOwner);
		}
		this.FOwner = aOwner;
	}

	public virtual bool PreFilterMessage(ref Message m)
	{
		bool bHandled = false;
		if (m.Msg == 2035)
		{
			bHandled = true;
			this.FOwner.DoShowNormal();
		}
		return bHandled;
	}
}
