using CentralServer;

namespace VELMERIX.Application.Services.Resources
{
	/// <summary>
	/// A VCA counter of a server that reports can be made of; the user picks counters for a report.
	/// </summary>
	public class Counter : Resource
	{
		private bool _isSelected;

		public Counter(Server server = null) : base(server)
		{
			Type = ResourceType.Counter;
		}

		public bool IsSelected
		{
			get => _isSelected;
			set => SetProperty(ref _isSelected, value);
		}

		/// <summary>
		/// The server's counter (channel and device counter) that a report asks the values of.
		/// </summary>
		public Quanelin.VcaCounters.Counter VcaCounter { get; set; }
	}
}
