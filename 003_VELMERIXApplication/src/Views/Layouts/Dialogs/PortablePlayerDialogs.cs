/*
 * Holds the types of the portable player dialogs: a callback that removes a customer e-mail, the
 * customer e-mail class itself, and the player architecture choice.
 */
using System.ComponentModel.DataAnnotations;

namespace VELMERIX.Application.Views.Layouts.Dialogs
{
	public interface IEmailsCallback
	{
		void OnRemoveEmail(CustomerEmail customerEmail);
	}

	/// <summary>
	/// An e-mail address of the customer list the callback removes from.
	/// </summary>
	public class CustomerEmail
	{
	}

	/// <summary>
	/// Architecture choice of 32-bit, 64-bit or both, with fixed values 0 to 2 and a resource
	/// string label for each; Architecture32Bit is the value of an unset field.
	/// </summary>
	public enum PortablePlayerArchitectureType
	{
		[Display(ResourceType = typeof(Properties.Resources), Name = "STR_PortablePlayerArchitectureType_Architecture32Bit")]
		Architecture32Bit = 0,

		[Display(ResourceType = typeof(Properties.Resources), Name = "STR_PortablePlayerArchitectureType_Architecture64Bit")]
		Architecture64Bit = 1,

		[Display(ResourceType = typeof(Properties.Resources), Name = "STR_PortablePlayerArchitectureType_ArchitectureBoth")]
		ArchitectureBoth = 2
	}
}
