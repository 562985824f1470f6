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
	}
}
