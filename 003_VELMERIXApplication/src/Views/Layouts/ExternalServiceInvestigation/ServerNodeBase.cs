/*
 * Generic base for server nodes that exposes the wrapped Server's connection details and forwards
 * its tree-node text and visibility members straight to that Server. Initialize must be called
 * before use, because every forwarding member reads Server. Initialize also subscribes weakly to
 * the server's PropertyChanged, and Terminate removes that subscription. Of the server's property
 * changes, only the six mirrored names are raised again from the node.
 */
using System.Collections.Generic;
using System.Windows;
using VELMERIX.Application.Services.Resources;
using VELMERIX.Common;

namespace VELMERIX.Application.Views.Layouts.ExternalServiceInvestigation
{
	public class ServerNodeBase<TOwner> : NotifyPropertyChanged, IDataNodeItem
	{
		public TOwner Owner { get; private set; }
		public Server Server { get; private set; }
		public string Title { get { return Server.Title; } }
		public string Host { get { return Server.Host; } }
		public int Port { get { return Server.Port; } }
		public string User { get { return Server.User; } }
		public bool IsConnected { get { return Server.IsConnected; } }
		public bool IsConnectionLimited { get { return Server.IsConnectionLimited; } }
				
		public virtual void Initialize(TOwner owner, Server server)
		{
			Owner = owner;
			Server = server;
			// The weak subscription keeps the server from holding this node alive if Terminate is
			// never called.
			WeakEventManager<System.ComponentModel.INotifyPropertyChanged, System.ComponentModel.PropertyChangedEventArgs>.AddHandler(Server, "PropertyChanged", OnServerPropertyChanged);
		}

		public virtual void Terminate()
		{
			WeakEventManager<System.ComponentModel.INotifyPropertyChanged, System.ComponentModel.PropertyChangedEventArgs>.RemoveHandler(Server, "PropertyChanged", OnServerPropertyChanged);
		}
		
		#region IDataNodeItem
		
		/// <summary>
		/// The node text and visibility members cast Server to IDataNodeItem, so the server has to
		/// implement that interface.
		/// </summary>
		bool IDataNodeItem.CanChangeNodeText { get { return ((IDataNodeItem)Server).CanChangeNodeText; } }
		string IDataNodeItem.GetNodeText() { return ((IDataNodeItem)Server).GetNodeText(); }
		string IDataNodeItem.GetNodeName() { return ((IDataNodeItem)Server).GetNodeName(); }
		event System.EventHandler IDataNodeItem.NodeTextChanged
		{
			add { ((IDataNodeItem)Server).NodeTextChanged += value; }
			remove { ((IDataNodeItem)Server).NodeTextChanged -= value; }
		}
		
		bool IDataNodeItem.CanChangeIsNodeVisual { get { return true; } }
		/// <summary>
		/// Expansion state belongs to the node rather than the server and starts expanded.
		/// </summary>
		public bool IsNodeExpanded { get { return _isNodeExpanded; } set { SetProperty(ref _isNodeExpanded, value); } }
		bool IDataNodeItem.IsNodeVisual { get { return ((IDataNodeItem)Server).IsNodeVisual; } }
		event System.EventHandler IDataNodeItem.IsNodeVisualChanged
		{
			add { ((IDataNodeItem)Server).IsNodeVisualChanged += value; }
			remove { ((IDataNodeItem)Server).IsNodeVisualChanged -= value; }
		}

		#endregion

		private void OnServerPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			if (KnownServerProperties.ContainsKey(e.PropertyName))
				RaisePropertyChanged(e.PropertyName);
		}

		private bool _isNodeExpanded = true;
		/// <summary>
		/// Only the keys are looked up; the bool values are never read.
		/// </summary>
		private static readonly Dictionary<string, bool> KnownServerProperties = new Dictionary<string, bool>
		{
			{"Title", true},
			{"Host", true},
			{"Port", true},
			{"User", true},
			{"IsConnected", true},
			{"IsConnectionLimited", true}
		};
	}
}
