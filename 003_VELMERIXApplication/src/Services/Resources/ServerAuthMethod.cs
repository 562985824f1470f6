/*
 * Server authentication method, internal or OAuth, each with a resource string name and
 * description from its Display attribute.
 */
using System.ComponentModel.DataAnnotations;

namespace VELMERIX.Application.Services.Resources {
    public enum ServerAuthMethod {
		
		[Display(
			ResourceType = typeof(Properties.Resources),
			Name = "STR_ServerAuthMethod_Internal",
			Description = "STR_ServerAuthMethod_Internal_Description")]
		Internal,
		
		[Display(
			ResourceType = typeof(Properties.Resources),
			Name = "STR_ServerAuthMethod_OAuth",
			Description = "STR_ServerAuthMethod_OAuth_Description")]
		OAuth
    }
}
