/*
 * Geometry helpers for rotated drawing. ConvertToRadiant turns degrees into radians, so 90 gives
 * π/2, about 1.5708, and 180 gives π. MinimalRect returns the axis-aligned rectangle around a
 * rotated rectangle. MinimalRect and DrawLocation take the corner points from RotatePoints in the
 * same partial class, passing the rectangle both as the shape and as the reference.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SmartDesigner
{
    internal partial class cRotate 
    {
        internal cRotate(){
        }      

        // Wirft Rotation in Radiant um
        internal double ConvertToRadiant(float Degrees)
        {
            // Degrees in Rad umwandeln
            return (Math.PI * (Degrees) / 180.0);
        }

        /// <summary>
        /// Takes the minimum and maximum over the first four points returned. Corners (10,5),
        /// (30,5), (30,25) and (10,25) give Rectangle(10, 5, 20, 20).
        /// </summary>
        internal Rectangle MinimalRect(Rectangle Rect, float Degrees)
        {
            // Die Berechnung erfolgt auf dem GDI+ Koordinatensystem
            Point[] myPoint = RotatePoints(Rect, Degrees, Rect);
            int xMax = 0;
            int yMax = 0;
            int xMin = 20000;
            int yMin = 20000;
            for (int i = 0; i < 4; i++)
            {
                xMax = Math.Max(myPoint[i].X, xMax);
                yMax = Math.Max(myPoint[i].Y, yMax);
                xMin = Math.Min(myPoint[i].X, xMin);
                yMin = Math.Min(myPoint[i].Y, yMin);
            }
            Rectangle myRect = new Rectangle(xMin, yMin, xMax - xMin, yMax - yMin);
            return myRect;
        }
        internal Point DrawLocation(Rectangle Rect, float Degrees)
        {
            Point center = new Point(Rect.Left + Rect.Width / 2, Rect.Top + Rect.Height / 2);
            Point minpoint = new Point(Rect.Left + Rect.Width / 2, Rect.Top + Rect.Height / 2);
            Point[] myPoint = RotatePoints(Rect, Degrees, Rect);
            foreach (Point eachpoint in myPoint)
            {
                if (eachpoint.X < center.X)
                {
                    center = eachpoint;
                }
                if (eachpoint.Y < minpoint.Y)
                {
                    minpoint = eachpoint;
                }
            }
            return new Point(0, 0);
        }
    }
}
