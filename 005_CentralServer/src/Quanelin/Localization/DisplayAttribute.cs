/*
 * Attribute that tags an element with an integer display identifier and, optionally, a description
 * identifier; it prints as its Name.
 */
using System;

namespace Quanelin.Localization
{
	public partial class DisplayAttribute : Attribute
	{
		private int _identifier;
		private int _descriptionIdentifier;
		private string _name;
		private string _description;

		public DisplayAttribute(int identifier, int descriptionIdentifier)
		{
			_identifier = identifier;
			_descriptionIdentifier = descriptionIdentifier;
		}

		/// <summary>
		/// With this constructor the description identifier stays 0.
		/// </summary>
		public DisplayAttribute(int identifier)
		{
			Identifier = identifier;
		}

		public int Identifier
		{
			get => _identifier;
			set => _identifier = value;
		}

		public override string ToString() => Name;
	}
}
