namespace CentralServer
{
	using System.Collections.Generic;

	/// <summary>
	/// Contains info about opc server class
	/// </summary>
	public class OpcServerClass
	{
		/// <summary>
		/// The class id is kept as text.
		/// </summary>
		private string _classId;
		private string _progId;
		private string _displayName;
		/// <summary>
		/// Null until assigned.
		/// </summary>
		private List<string> _categories;

		/// <summary>
		/// Clsid
		/// </summary>
		public string ClassId
		{
			get
			{
				return this._classId;
			}
			set
			{
				this._classId = value;
			}
		}

		/// <summary>
		/// ProgId
		/// </summary>
		public string ProgId
		{
			get
			{
				return this._progId;
			}
			set
			{
				this._progId = value;
			}
		}

		/// <summary>
		/// Display name
		/// </summary>
		public string DisplayName
		{
			get
			{
				return this._displayName;
			}
			set
			{
				this._displayName = value;
			}
		}

		public List<string> Categories
		{
			get
			{
				return this._categories;
			}
			set
			{
				this._categories = value;
			}
		}

		public OpcServerClass()
		{
		}
	}
}
