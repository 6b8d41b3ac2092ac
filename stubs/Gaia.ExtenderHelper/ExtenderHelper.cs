// Stand-in for the map viewer's helper assembly Gaia.ExtenderHelper, which can't be had here:
// only the event the extender subscribes to and the arguments it reads.
using System;

namespace Gaia.ExtenderHelper
{
    /// <summary>
    /// A map position: X is longitude and Y latitude, in signed decimal degrees, east and north
    /// positive.
    /// </summary>
    public class PositionEventArgs : EventArgs
    {
        public PositionEventArgs(double x, double y)
        {
            X = x;
            Y = y;
        }

        public double X { get; private set; }
        public double Y { get; private set; }
    }

    /// <summary>
    /// Events the viewer sends to its extenders.
    /// </summary>
    public class GaiaToExtenderEvents
    {
        public event EventHandler<PositionEventArgs> SetMouseLocation;

        /// <summary>
        /// Called by the viewer when the mouse is over the map at longitude x, latitude y.
        /// </summary>
        public void RaiseSetMouseLocation(double x, double y)
        {
            EventHandler<PositionEventArgs> handler = SetMouseLocation;
            if (handler != null)
                handler(this, new PositionEventArgs(x, y));
        }
    }
}
