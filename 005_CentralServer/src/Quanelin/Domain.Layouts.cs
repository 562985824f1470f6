namespace Quanelin
{
	/// <summary>
	/// The layout deletion, which the native library has no request for: the domain hands it to
	/// the server as its video wall requests go. The server tells every connection, whose status
	/// handlers hear it as a resource update that removes the layout.
	/// </summary>
	public partial class Domain
	{
		public unsafe void DeleteLayout(int layoutId)
		{
			CentralServer.CSException.ThrowIfFailed(NativeModule.FromServerPointer<VMSServer.ILayouts>(m_pDomain.GetPtr()).DeleteLayout(layoutId));
		}

		private unsafe void DispatchRemovedLayout(int layoutId)
		{
			DomainResourceUpdatingEventArgs args = new DomainResourceUpdatingEventArgs();
			args.Layouts.Removed.Add(layoutId);
			DispatchHandle(args, (b, handler) => Module1.DispatchDomainResourcesChanged((Srv.CDomainStatusHandlerWrapper.CResourcesAction*)b, handler), b => Module1.ReleaseResourcesAction((Srv.CDomainStatusHandlerWrapper.CResourcesAction*)b));
		}
	}
}
