/*
 * Groups the security catalog into four lists: actions, action parameters, parameter values and
 * statuses; nothing here cross-checks tokens between them.
 */
namespace CentralServer
{
	using System.Collections.Generic;

	public class SecurityDefinitions
	{
		private List<SecurityAction> _actions;
		private List<SecurityActionParameter> _parameters;
		private List<SecurityActionParameterValue> _parameterValues;
		private List<SecurityStatus> _statuses;

		public List<SecurityAction> Actions
		{
			get
			{
				return this._actions;
			}
			set
			{
				this._actions = value;
			}
		}
		
		public List<SecurityActionParameter> Parameters
		{
			get
			{
				return this._parameters;
			}
			set
			{
				this._parameters = value;
			}
		}
		
		public List<SecurityActionParameterValue> ParameterValues
		{
			get
			{
				return this._parameterValues;
			}
			set
			{
				this._parameterValues = value;
			}
		}
		
		public List<SecurityStatus> Statuses
		{
			get
			{
				return this._statuses;
			}
			set
			{
				this._statuses = value;
			}
		}

		/// <summary>
		/// All four lists start empty, not null, so callers may Add at once; the setters can still
		/// replace any list with null.
		/// </summary>
		public SecurityDefinitions()
		{
			this._actions = new List<SecurityAction>();
			this._parameters = new List<SecurityActionParameter>();
			this._parameterValues = new List<SecurityActionParameterValue>();
			this._statuses = new List<SecurityStatus>();
		}
	}
}
