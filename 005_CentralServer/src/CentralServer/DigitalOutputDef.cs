/*
 * A title/id pair with a list of output modes, kept by reference and null until assigned.
 */
using System.Collections.Generic;

namespace CentralServer
{
	public class DigitalOutputDef : TitleIdPair
	{
		private List<DigitalOutputMode> modes;

		public List<DigitalOutputMode> Modes
		{
			get
			{
				return modes;
			}
			set
			{
				modes = value;
			}
		}
	}
}
