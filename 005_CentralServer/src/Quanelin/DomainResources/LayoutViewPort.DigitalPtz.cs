using Quanelin.DomainResources.ViewPortParameters;

namespace Quanelin.DomainResources
{
    /// <summary>
    /// The view port's digital PTZ position. The native library encodes it into the record's domain
    /// parameters; Fill does not encode it, so it is not sent: the view port keeps it.
    /// </summary>
    public unsafe partial class LayoutViewPort
    {
        DigitalPtzPosition _digitalPtzPosition;

        /// <summary>
        /// Keeps a copy, so later changes of position do not reach the layout.
        /// </summary>
        public void SetDigitalPtzPosition(DigitalPtzPosition position)
        {
            _digitalPtzPosition = new DigitalPtzPosition(position);
        }
    }
}
