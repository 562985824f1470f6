/*
 * Contract through which callers drive a media view. It activates layouts and layout sequences,
 * fills single tiles, and pops up objects, resources and layouts. It also moves and reports the
 * tile selection, maps channels to tiles or clears them, and reads or sets the state of the popup
 * index cycle.
 */
using System;
using System.Collections.Generic;
using VELMERIX.Application.Services.Resources;

namespace VELMERIX.Application.Services.Windows {

    /// <summary>
    /// Popup flags combined with OR: Alert is 2, Playback is 4, and None (0) sets neither.
    /// </summary>
    [Flags]
    public enum MediaPopupFlags {
		None = 0,
		Alert = 2,
		Playback = 4,
    }

    public interface IMediaViewModel {

		bool ActivateLayout(Layout layout);

		bool SetViewPort(int index, ViewPortData data);

		bool ActivateLayoutSequence(LayoutSequence sequence);

		bool CheckExecutedLayoutSequence(LayoutSequence sequence);

		bool IsLiveModeActive();
		
		bool PopupLayout(Layout layout);

		void ResetPopupLayoutCycle();
		
		bool WasLayoutPopup { get; }

		void PopupObject(object item, MediaPopupArgs args);
		
		bool PopupResource(IResource resource, MediaPopupArgs args);
		
		bool HasResource(IResource resource);

		bool HasEmptyViewPort();

		/// <summary>
		/// Reports the state that ResetPopupIndexCycle clears and SetPopupIndexCycleCompleted sets.
		/// </summary>
		bool IsPopupIndexCycleCompleted();

		void ResetPopupIndexCycle();

		void SetPopupIndexCycleCompleted();

		bool HighlightOnMap(int channelId, List<int> mapIdList);

		bool TrySelectFirstAvailableViewport();

		void SelectPrevViewport();

		void SelectNextViewport();

		int GetViewportsCount();

		void UnmapAllViewports();

		void AutoMapAllViewports(IEnumerable<Channel> channels);

		Views.Layouts.ViewPorts.ViewPortContainerViewModel GetSelectedViewPort();

    }
}
