/*
 * Managed copy of an OPC item node; the internal constructor reads a native node whose ItemId
 * pointer sits at offset 0, Name at 4 and the flags int at 8.
 */
namespace CentralServer
{
	using System;

	public class OpcItemNode
	{
		private OpcItemNodeFlags _flags;
		private string _name;
		private string _itemId;

		public OpcItemNodeFlags Flags
		{
			get
			{
				return this._flags;
			}
			set
			{
				this._flags = value;
			}
		}
		
		public string Name
		{
			get
			{
				return this._name;
			}
			set
			{
				this._name = value;
			}
		}
		
		public string ItemId
		{
			get
			{
				return this._itemId;
			}
			set
			{
				this._itemId = value;
			}
		}

		public OpcItemNode()
		{
		}

		/// <summary>
		/// The strings are copied, so this object stays usable after the native node is freed.
		/// </summary>
		internal unsafe OpcItemNode(COpcServerItemNode* Data)
		{
			this._flags = (OpcItemNodeFlags)(*(int*)((byte*)Data + 8));
			char* itemId;
			char* name = *(char**)((byte*)Data + 4);
			this._name = new string(name);
			itemId = *(char**)Data;
			this._itemId = new string(itemId);
		}
	}
}
