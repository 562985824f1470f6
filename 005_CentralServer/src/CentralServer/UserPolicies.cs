/*
 * Managed copy of a native user policy record that keeps only the multiple-login count: the
 * pointer constructor reads it from the record and Fill writes it back.
 */
using VMS.Shared;

namespace CentralServer
{
public class UserPolicies
{
	#region New code
	unsafe internal UserPolicies(CUserPoliciesData* d)
	{
		_NumberOfMultipleLogins = d->NumberOfMultipleLogins;
	}

	public UserPolicies()
	{
	}

	unsafe internal void Fill(CUserPoliciesData* d)
	{
		d->NumberOfMultipleLogins = _NumberOfMultipleLogins;
	}

	int _NumberOfMultipleLogins;
	public int NumberOfMultipleLogins
	{
		get
		{
			return _NumberOfMultipleLogins;
		}
		set
		{
			_NumberOfMultipleLogins = value;
		}
	}
	#endregion

}
}
