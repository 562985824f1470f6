/*
 * One batch of point-of-sale items delivered by PosProvider, with the Result value and completion
 * flag shared by every item in it; Items starts empty.
 */
using System;
using System.Collections.Generic;

namespace VELMERIX.Application.Services.Resources
{
	public class PosProviderResponseReceivedEventArgs : EventArgs
	{
		#region Construction / Destruction

		public PosProviderResponseReceivedEventArgs()
		{
			Items = new List<PosProviderItem>();
		}

		#endregion

		#region Public Properties

		public int Result { get; set; }
		public bool IsCompleted { get; set; }
		public List<PosProviderItem> Items { get; set; }

		#endregion
	}
}
