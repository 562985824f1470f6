/*
 * Bit flags for the fields a resource quick search covers; the first three named scopes carry
 * resource string labels from their Display attributes.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace VELMERIX.Application.Services.Resources {
    [Flags]
    public enum ResourceQuickSearchScope {
		None = 0,
		
		[Display(ResourceType = typeof(Properties.Resources), Name = "STR_ResourceQuickSearchScope_QuickAccess")]
		QuickAccess = 1,
		
		[Display(ResourceType = typeof(Properties.Resources), Name = "STR_ResourceQuickSearchScope_Title")]
		Title = 2,
		
		[Display(ResourceType = typeof(Properties.Resources), Name = "STR_ResourceQuickSearchScope_Id")]
		Id = 4,

		/// <summary>
		/// QuickAccess | Title | Id gives 1 | 2 | 4 = 7.
		/// </summary>
		All = QuickAccess | Title | Id
    }
}
