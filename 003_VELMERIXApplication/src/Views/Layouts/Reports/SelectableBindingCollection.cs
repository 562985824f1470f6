/*
 * Collection of selectable items that also reports how many are selected.
 */
using VELMERIX.Common;
using System;
using System.ComponentModel;
using System.Linq;

namespace VELMERIX.Application.Views.Layouts.Reports
{
    public class SelectableBindingCollection<T> : BindingCollection<T> where T : ISelectable
    {
        public SelectableBindingCollection()
        {
        }

        protected override void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            // An IsSelected change also raises SelectedCount first, so bindings on the count,
            // which is computed afresh from Items, re-read it.
            if (e.PropertyName == "IsSelected")
            {
                base.OnPropertyChanged(new PropertyChangedEventArgs("SelectedCount"));
            }
            base.OnPropertyChanged(e);
        }

        public int SelectedCount { get { return Items.Count(x => x.IsSelected); } }
    }
}
