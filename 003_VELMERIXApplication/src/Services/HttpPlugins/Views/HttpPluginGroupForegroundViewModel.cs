/*
 * A foreground for a visual group whose context menu lists the group's resources sorted by title,
 * with subgroups nested as submenus. Picking an entry shows it as the page and makes this
 * foreground the owner's active one, and deactivation clears the page again. Resource stays the
 * group throughout, because OnPageChanged is overridden to do nothing.
 */
using System.Linq;
using VELMERIX.Application.Services.Resources;
using VELMERIX.Application.Views.Foregrounds;
using VELMERIX.Application.Views.Generic;
using VELMERIX.Common;
using VELMERIX.Common.Extensions;
using VELMERIX.Controls.ContextMenuButton;
using Microsoft.TeamFoundation.MVVM;


namespace VELMERIX.Application.Services.HttpPlugins.Views
{
	public class HttpPluginGroupForegroundViewModel : HttpPluginForegroundViewModel
	{
        private readonly RelayCommand _activateChildCommand;

        public HttpPluginGroupForegroundViewModel(ForegroundsViewModel foregrounds,VisualGroup group)
			: base(foregrounds)
		{
            Icon = "CustomExternalServiceIcon";
            IsVisible = true;
			Resource = group;
            HasContextMenu = true;
            _activateChildCommand = new RelayCommand(OnActivateChild);
        }


        private VisualGroup Group
		{
			get { return (VisualGroup) Resource; }
		}

		protected override BindingCollection<ContextAction> GetContextMenuActions()
		{
			BindingCollection<ContextAction> actions = new BindingCollection<ContextAction>();

			GetContextMenuActions(Group, actions);

			return actions;
		}

		protected override void OnPageChanged()
		{
		}

		/// <summary>
		/// Clearing Page runs the base setter, which puts the container through SafeDispose.
		/// </summary>
		protected override void OnDeactivated()
		{
			Page = null;
		}

		private void OnActivateChild(object child)
		{
			Page = (ClientWebPage)child;
			Owner.Active = this;
		}

		private void GetContextMenuActions(VisualGroup group, BindingCollection<ContextAction> actions)
		{
			// Recurses into subgroups, filling each action's SubItems; the entry that is the
			// current page is highlighted.
			foreach (var child in group.Children.Cast<IResource>().OrderBy(ResourceByTitleComparer.Instance))
			{
				var action = new ContextAction
				{
					Data = child,
					ActionCommand = _activateChildCommand,
					IsHighlighted = (child == Page)
				};

				var cgroup = child as VisualGroup;
				if (cgroup != null)
					GetContextMenuActions(cgroup, action.SubItems);

				actions.Add(action);
			}
		}
	}
}
