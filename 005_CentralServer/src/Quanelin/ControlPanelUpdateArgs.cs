/*
 * Event data pairing a server error code with control panel item values.
 */
using System;
using System.Collections.Generic;

namespace Quanelin
{
	public class ControlPanelUpdateArgs : EventArgs
	{
		private CentralServer.ServerErrorCode sec;

		private List<DomainResources.ControlPanelItemValue> values;

		public CentralServer.ServerErrorCode ErrorCode
		{
			get
			{
				return sec;
			}
			set
			{
				sec = value;
			}
		}

		public List<DomainResources.ControlPanelItemValue> Values
		{
			get
			{
				return values;
			}
			set
			{
				values = value;
			}
		}

		public ControlPanelUpdateArgs()
			: base()
		{
			// Values starts as an empty list, so handlers can enumerate it without a null check
			// unless a caller replaces it.
			this.Values = new List<DomainResources.ControlPanelItemValue>();
		}
	}
}
