/*
 * Carries one door action code between managed callers and the native
 * CAccessControlDoorActionParameters struct: the pointer constructor copies code in, and GetData
 * writes it into a caller-supplied buffer and returns that same pointer.
 */
namespace CentralServer
{
	public class AccessControlDoorActionData
	{
		private int _code;

		public int Code
		{
			get => _code;
			set => _code = value;
		}

		internal unsafe AccessControlDoorActionData(CAccessControlDoorActionParameters* Data)
		{
			_code = (*Data).code;
		}

		public AccessControlDoorActionData()
		{
		}

		internal unsafe CAccessControlDoorActionParameters* GetData(CAccessControlDoorActionParameters* buffer)
		{
			(*buffer).code = _code;
			return buffer;
		}
	}
}
