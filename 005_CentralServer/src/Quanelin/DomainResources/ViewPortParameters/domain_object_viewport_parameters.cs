/*
 * Managed copies of native viewport parameters. Each type has an internal constructor that reads a
 * native struct or value and a public constructor with plain defaults. Most types also have a Fill
 * method that writes the fields back into the same native shape.
 */
using System.Windows;

namespace Quanelin.DomainResources.ViewPortParameters
{
    public unsafe class DigitalPtzPosition
    {
        double _pan;
        double _tilt;
        double _zoom;
        int _mode;

        internal DigitalPtzPosition(global::ViewPortParameters.CDigitalPtzPosition* d)
        {
            _pan = d->Pan;
            _tilt = d->Tilt;
            _zoom = d->Zoom;
            _mode = d->Mode;
        }

        /// <summary>
        /// Copies all four values, so the new position can change without touching the source.
        /// </summary>
        public DigitalPtzPosition(DigitalPtzPosition position)
        {
            _pan = position._pan;
            _tilt = position._tilt;
            _zoom = position._zoom;
            _mode = position._mode;
        }

        public DigitalPtzPosition()
        {
            _pan = 0.5;
            _tilt = 0.5;
            _zoom = 0.0;
            _mode = 0;
        }

        internal void Fill(global::ViewPortParameters.CDigitalPtzPosition* d)
        {
            d->Pan = _pan;
            d->Tilt = _tilt;
            d->Zoom = _zoom;
            d->Mode = _mode;
        }

        public double Pan
        {
            get => _pan;
            set => _pan = value;
        }

        public double Tilt
        {
            get => _tilt;
            set => _tilt = value;
        }

        public double Zoom
        {
            get => _zoom;
            set => _zoom = value;
        }

        public int Mode
        {
            get => _mode;
            set => _mode = value;
        }
    }

    public unsafe class DigitalPtzPreset
    {
        string _id;
        string _title;
        DigitalPtzPosition _position;

        /// <summary>
        /// Reads the nested Position first, then copies the id and title strings.
        /// </summary>
        internal DigitalPtzPreset(global::ViewPortParameters.CDigitalPtzPreset* d)
        {
            _position = new DigitalPtzPosition(&d->Position);
            _id = new string(d->sId);
            _title = new string(d->sTitle);
        }

        /// <summary>
        /// Sets an empty id and title and a default position (pan and tilt 0.5), so no property
        /// starts null.
        /// </summary>
        public DigitalPtzPreset()
        {
            _id = "";
            _position = new DigitalPtzPosition();
            _title = "";
        }

        public string Id
        {
            get => _id;
            set => _id = value;
        }

        public string Title
        {
            get => _title;
            set => _title = value;
        }

        public DigitalPtzPosition Position
        {
            get => _position;
            set => _position = value;
        }
    }

    public unsafe class MapPosition
    {
        double _x;
        double _y;
        double _width;
        double _height;

        /// <summary>
        /// left, top, right and bottom go straight into X, Y, Width and Height with no subtraction,
        /// and Fill writes them back the same way, so a record with right 30 gives Width 30.
        /// </summary>
        internal MapPosition(CRectF* d)
        {
            _x = d->left;
            _y = d->top;
            _width = d->right;
            _height = d->bottom;
        }

        /// <summary>
        /// Takes Width and Height from the Rect, so Rect(10, 20, 30, 40) later fills left 10, top
        /// 20, right 30 and bottom 40.
        /// </summary>
        public MapPosition(Rect rect)
        {
            _x = rect.Left;
            _y = rect.Top;
            _width = rect.Width;
            _height = rect.Height;
        }

        /// <summary>
        /// Leaves all four values at 0.
        /// </summary>
        public MapPosition()
        {
        }

        internal void Fill(CRectF* d)
        {
            d->left = _x;
            d->top = _y;
            d->right = _width;
            d->bottom = _height;
        }

        public double X
        {
            get => _x;
            set => _x = value;
        }

        public double Y
        {
            get => _y;
            set => _y = value;
        }

        public double Width
        {
            get => _width;
            set => _width = value;
        }
        public double Height
        {
            get => _height;
            set => _height = value;
        }
    }

    public unsafe class MaintainAspectRatio
    {
        int _mode;

        /// <summary>
        /// Wraps one native int mode, which Fill writes back unchanged through the pointer.
        /// </summary>
        internal MaintainAspectRatio(int d)
        {
            _mode = d;
        }

        public MaintainAspectRatio()
        {
        }

        internal void Fill(int* d)
        {
            *d = _mode;
        }

        public int Mode
        {
            get => _mode;
            set => _mode = value;
        }
    }

    public unsafe class NotificationSettings
    {
        bool _isEnabled;
        bool _isDefaultAppearanceUsed;
        double _x;
        double _y;
        double _width;
        double _height;
        double _scaling;

        /// <summary>
        /// Reads only the enabled flag, and only a value of exactly 1 counts as enabled, so 2 reads
        /// as false. Appearance is marked as default, and the geometry stays 0 until Set copies it
        /// from the second record.
        /// </summary>
        internal NotificationSettings(global::ViewPortParameters.CNotificationSettings* d)
        {
            Enabled = d->Enabled == 1;
            IsDefaultAppearanceUsed = true;
        }

        public NotificationSettings()
        {
            IsDefaultAppearanceUsed = true;
        }

        /// <summary>
        /// Copies the appearance flag, where any nonzero byte counts as true, and the geometry from
        /// the second native record. The constructor does not read this record, so Set supplies
        /// these values.
        /// </summary>
        internal void Set(global::ViewPortParameters.CNotificationSettings2* d)
        {
            IsDefaultAppearanceUsed = d->IsDefaultAppearanceUsed != 0;
            X = d->X;
            Y = d->Y;
            Width = d->Width;
            Height = d->Height;
            Scaling = d->Scaling;
        }

        /// <summary>
        /// Writes the appearance flag as 1 or 0 together with the geometry; the enabled flag is
        /// written only by the other Fill.
        /// </summary>
        internal void Fill(global::ViewPortParameters.CNotificationSettings2* d)
        {
            d->IsDefaultAppearanceUsed = (byte)(IsDefaultAppearanceUsed ? 1 : 0);
            d->X = X;
            d->Y = Y;
            d->Height = Height;
            d->Width = Width;
            d->Scaling = Scaling;
        }

        internal void Fill(global::ViewPortParameters.CNotificationSettings* d)
        {
            int tmp = Enabled ? 1 : 0;
            d->Enabled = tmp;
        }

        public bool Enabled
        {
            get => _isEnabled;
            set => _isEnabled = value;
        }

        public bool IsDefaultAppearanceUsed
        {
            get => _isDefaultAppearanceUsed;
            set => _isDefaultAppearanceUsed = value;
        }

        public double X
        {
            get => _x;
            set => _x = value;
        }

        public double Y
        {
            get => _y;
            set => _y = value;
        }

        public double Width
        {
            get => _width;
            set => _width = value;
        }
        public double Height
        {
            get => _height;
            set => _height = value;
        }

        public double Scaling
        {
            get => _scaling;
            set => _scaling = value;
        }
    }

    public unsafe class PtzPreset
    {
        string _preset;

        /// <summary>
        /// Copies the preset name from a native string pointer.
        /// </summary>
        internal PtzPreset(char* s)
        {
            _preset = new string(s);
        }

        /// <summary>
        /// Leaves Preset null.
        /// </summary>
        public PtzPreset()
        {
        }

        public string Preset
        {
            get => _preset;
            set => _preset = value;
        }
    }


    public unsafe class UserButton
    {
        int _id;

        /// <summary>
        /// Wraps one native int id, which Fill writes back unchanged through the pointer.
        /// </summary>
        internal UserButton(int d)
        {
            _id = d;
        }

        public UserButton()
        {
        }

        internal void Fill(int* d)
        {
            *d = _id;
        }

        public int Id
        {
            get => _id;
            set => _id = value;
        }
    }
}
