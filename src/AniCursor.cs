using System;
using System.Drawing;
using System.Windows.Forms;

namespace EeSilent
{
    /// <summary>
    /// Moves the mouse pointer smoothly onto the centre of a control, one step per tick of the
    /// given timer. The speed is in pixels per second (Other.MouseMoveSpeed, default 500); its
    /// sign is the on/off switch of the preference, so zero or less means the pointer is not
    /// moved. Each step is at least dDragMin pixels, and the last step lands on the target.
    /// </summary>
    class AniCursor
    {
        private readonly Timer tmCursor;
        private readonly double dDragMin;
        private PointF oPos;
        private Point oTarget;

        /// <summary>Pixels per second; zero or negative turns the movement off.</summary>
        internal double dSpeedDefault { get; set; }

        internal AniCursor(Timer tmCursor, double speed, int interval, double dragMin)
        {
            this.tmCursor = tmCursor;
            dSpeedDefault = speed;
            dDragMin = dragMin;
            tmCursor.Interval = Math.Max(1, interval);
            tmCursor.Tick += tmCursor_Tick;
        }

        internal void Move(Control oControl)
        {
            if (dSpeedDefault <= 0 || oControl == null || !oControl.IsHandleCreated)
                return;
            oTarget = oControl.PointToScreen(new Point(oControl.Width / 2, oControl.Height / 2));
            oPos = Cursor.Position;
            tmCursor.Start();
        }

        private void tmCursor_Tick(object sender, EventArgs e)
        {
            double dX = oTarget.X - oPos.X, dY = oTarget.Y - oPos.Y;
            double dDist = Math.Sqrt(dX * dX + dY * dY);
            double dStep = Math.Max(dSpeedDefault * tmCursor.Interval / 1000.0, dDragMin);
            if (dSpeedDefault <= 0 || dDist <= dStep)
            {
                // The pointer is put on the target and the animation ends.
                tmCursor.Stop();
                if (dSpeedDefault > 0)
                    Cursor.Position = oTarget;
                return;
            }
            oPos = new PointF((float)(oPos.X + dX * dStep / dDist), (float)(oPos.Y + dY * dStep / dDist));
            Cursor.Position = Point.Round(oPos);
        }
    }
}
