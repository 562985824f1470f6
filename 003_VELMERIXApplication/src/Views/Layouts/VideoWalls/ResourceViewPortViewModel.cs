/*
 * Base view model for viewports bound to a resource. It marks the viewport as not empty, takes its
 * title from the resource's Title, and writes the resource identifier into layout data as
 * ObjectId.
 */
using System.Linq.Expressions;
using System.Windows;
using VELMERIX.Application.Helpers;
using VELMERIX.Application.Services.Resources;
using VELMERIX.Application.Views.Layouts.ViewPorts.Overlays;
using VELMERIX.Common.Extensions;
using Quanelin.DomainResources;
using Quanelin.Serialization;
using Garvanex.Maps;
using ViewPortRendering;
using Resource = VELMERIX.Application.Services.Resources.Resource;



namespace VELMERIX.Application.Views.Layouts.VideoWalls
{
	public class ResourceViewPortViewModel : ViewPortViewModel
	{
		public ResourceViewPortViewModel(Resource resource)
		{
			IsEmpty = false;
			Resource = resource;
			SetTitleSource(resource, x => x.Title);
		}
		public Resource Resource
		{
			get;
			private set;
		}
		public int ResourceIdentifier
		{
			// A null Resource yields 0, so OnGetViewPortData writes ObjectId 0 instead of
			// throwing.
			get { return Resource == null ? 0 : Resource.Identifier; }
		}

		protected override void OnGetViewPortData(LayoutViewPort data)
		{
			base.OnGetViewPortData(data);

			data.ObjectId = ResourceIdentifier;
		}
	}
}
