/*
 * Gathers the criteria for an audit journal query: a time range, a row limit, sort direction, a
 * minimum record id, and id lists for users, servers, resources, event classes, subclasses and
 * event types. The list properties are get-only and start empty, so callers add entries rather
 * than replace the lists.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using VMS.Shared;

namespace CentralServer.Audit
{
	public class AuditJournalFilter
	{
		private DateTime _since;
		private DateTime _till;
		private int _limit;
		private List<int> _resources = new List<int>();
		private List<int> _users = new List<int>();
		private bool _orderTsAsc;
		private List<int> _servers = new List<int>();
		private List<EventClass> _classes = new List<EventClass>();
		private List<EventSubclass> _subclasses = new List<EventSubclass>();
		private List<EventType> _events = new List<EventType>();
		private long _minId;

		public DateTime Since
		{
			get => _since;
			set => _since = value;
		}

		public DateTime Till
		{
			get => _till;
			set => _till = value;
		}

		public int Limit
		{
			get => _limit;
			set => _limit = value;
		}

		public bool OrderByTimestampAsc
		{
			// The U1 attributes marshal the flag as a one-byte bool when it crosses into native
			// code.
			[return: MarshalAs(UnmanagedType.U1)]
			get => _orderTsAsc;
			[param: MarshalAs(UnmanagedType.U1)]
			set => _orderTsAsc = value;
		}
		public List<int> Users => _users;

		public long MinId
		{
			get => _minId;
			set => _minId = value;
		}
		public List<int> Servers => _servers;
		public List<int> Resources => _resources;
		public List<EventClass> Classes => _classes;
		public List<EventSubclass> Subclasses => _subclasses;
		public List<EventType> Events => _events;

		public AuditJournalFilter()
		{
			// Since and Till start at FromOADate(-1.0), one day before the OLE Automation epoch,
			// and Limit starts at 0.
			_since = DateTime.FromOADate(-1.0);
			_till = DateTime.FromOADate(-1.0);
			_limit = 0;
		}
	}
}
