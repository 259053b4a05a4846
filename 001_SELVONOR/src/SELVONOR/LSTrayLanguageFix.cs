using System;
using System.Windows.Forms;

namespace SELVONOR
{
  public class LSMessageFilter : IMessageFilter, IDisposable//#From C++ class
  {
    GUIDlgSafe FOwner;//#From C++ class
    unsafe TLSOwner* m_pLSOwner;//#From C++ class
    public unsafe LSMessageFilter(TLSOwner* pLSOwner, GUIDlgSafe aOwner) 
    {
      m_pLSOwner = pLSOwner;
      if (m_pLSOwner != null) Module1.SaveToRunInitAndFinalize(m_pLSOwner);
      FOwner = aOwner;
    }//#From C++ class
    unsafe void Free()
    {
      if (m_pLSOwner != null) Module1.RestoreToRunInitAndFinalize(m_pLSOwner);
      m_pLSOwner = null;
    }//#From C++ class
    public virtual bool PreFilterMessage(ref Message m) 
    {
      bool Result = false;
      if (m.Msg == 2035) 
      {
        Result = true;
        FOwner.DoShowNormal();
      }//IF
      return Result;
    }//#From C++ class
    protected virtual void Dispose(bool Disposing)
    {
      if( Disposing ) 
      {
          Free();
      }//IF
    }//#From C++ class
    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }//#From C++ class
  }//LSMessageFilter#From C++ class
}//namespace
