/*
 * Report row that wraps one received counter and adds a selection flag the user can toggle.
 */
using VELMERIX.Application.Services.Resources;
using VELMERIX.Controls.MVVM;
using System;
using Quanelin.Vca;

namespace VELMERIX.Application.Views.Layouts.Reports
{
    public class ReportCounter : ViewModel, ISelectable
    {
        private bool _isSelected;
        private DateTime _time;
        private int _value;
        private string _name;

        public bool IsSelected
        {
            get { return _isSelected; }
            // IsSelected is the flag that SelectedCount and the count converter tally.
            set { SetProperty(ref _isSelected, value); }
        }

        public DateTime Time
        {
            get { return _time; }
            set { SetProperty(ref _time, value); }
        }

        public int Value
        {
            get { return _value; }
            set { SetProperty(ref _value, value); }
        }

        public string Name
        {
            get { return _name; }
            set { SetProperty(ref _name, value); }
        }

        /// <summary>
        /// Time, value and name are copied once, so later changes to the source counter are not
        /// reflected here. Each row starts unselected.
        /// </summary>
        public ReportCounter(VcaCounter vcaCounter)
        {
            IsSelected = false;
            Time = vcaCounter.Time;
            Value = vcaCounter.Value;
            Name = vcaCounter.Name;
        }
    }
}
