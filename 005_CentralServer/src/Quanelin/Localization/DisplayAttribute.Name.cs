namespace Quanelin.Localization
{
	public partial class DisplayAttribute
	{
		/// <summary>
		/// The text of <see cref="Identifier"/> in the localization table, empty when the table has
		/// none. It is looked up once.
		/// </summary>
		public string Name
		{
			get
			{
				if (_name == null)
				{
					_name = Helpers.GetTable().TryGetValue(_identifier.ToString(), out var name) ? name : string.Empty;
				}
				return _name;
			}
		}

		/// <summary>
		/// The text of the description identifier in the localization table, empty when the table
		/// has none. It is looked up once.
		/// </summary>
		public string Description
		{
			get
			{
				if (_description == null)
				{
					_description = Helpers.GetTable().TryGetValue(_descriptionIdentifier.ToString(), out var description) ? description : string.Empty;
				}
				return _description;
			}
		}
	}
}
