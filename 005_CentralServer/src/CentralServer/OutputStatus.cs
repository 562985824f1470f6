/*
 * Mutable snapshot of one output's value, alert strings and time. Alerts is null until assigned,
 * and OutputValue comes from Quanelin.DomainResources.
 */
using System;
using System.Collections.Generic;
using Quanelin.DomainResources;

namespace CentralServer
{
	public class OutputStatus
	{
		private int _outputId;
		private OutputValue _value;
		private List<string> _alerts;
		private DateTime _time;
		public int OutputId
		{
			get => _outputId;
			set => _outputId = value;
		}
		public OutputValue Value
		{
			get => _value;
			set => _value = value;
		}
		public List<string> Alerts
		{
			get => _alerts;
			set => _alerts = value;
		}
		public DateTime Time
		{
			get => _time;
			set => _time = value;
		}
	}
}
