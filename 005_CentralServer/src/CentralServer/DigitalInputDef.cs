/*
 * A title/id pair with a list of input modes, kept by reference and null until assigned.
 */
using System.Collections.Generic;

namespace CentralServer
{
	public class DigitalInputDef : TitleIdPair
	{
		private List<DigitalInputMode> modes;

		public List<DigitalInputMode> Modes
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
