using System;
using System.Drawing;

namespace SmartDesigner
{
    internal partial class cRotate
    {
        /// <summary>
        /// Turns the corners and edge middles of Rect by Degrees (clockwise on screen) round the
        /// centre of Original. Order: right top, left top, left bottom, right bottom, centre top,
        /// left middle, centre bottom, right middle; the first four run round the frame.
        /// </summary>
        internal Point[] RotatePoints(Rectangle Rect, float Degrees, Rectangle Original)
        {
            int xMid = Rect.Left + Rect.Width / 2;
            int yMid = Rect.Top + Rect.Height / 2;
            Point[] myPoints = new Point[8] {
                new Point(Rect.Right, Rect.Top), new Point(Rect.Left, Rect.Top),
                new Point(Rect.Left, Rect.Bottom), new Point(Rect.Right, Rect.Bottom),
                new Point(xMid, Rect.Top), new Point(Rect.Left, yMid),
                new Point(xMid, Rect.Bottom), new Point(Rect.Right, yMid)};
            if (Degrees == 0)
            {
                return myPoints;
            }
            double dRad = ConvertToRadiant(Degrees);
            double dCos = Math.Cos(dRad);
            double dSin = Math.Sin(dRad);
            double xCenter = Original.Left + Original.Width / 2.0;
            double yCenter = Original.Top + Original.Height / 2.0;
            for (int i = 0; i < myPoints.Length; i++)
            {
                double dx = myPoints[i].X - xCenter;
                double dy = myPoints[i].Y - yCenter;
                myPoints[i] = new Point(Convert.ToInt32(xCenter + dx * dCos - dy * dSin), Convert.ToInt32(yCenter + dx * dSin + dy * dCos));
            }
            return myPoints;
        }
    }
}
