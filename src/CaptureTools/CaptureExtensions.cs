/*
 * Helpers that change coordinates in place or convert them to native structs. The Scale overloads
 * multiply each component and truncate it to int, Offset shifts a NativePoint and returns it by
 * ref so calls can chain, and the converters copy Point and Rectangle values.
 */
using System.Drawing;
using CaptureTools.Natives.Structs;

namespace CaptureTools
{
    static class CaptureExtensions
    {
        /// <summary>
        /// The value is changed through ref, and the int cast truncates toward zero: a width of
        /// 1366 at 1.25 gives 1707.5, which is stored as 1707.
        /// </summary>
        public static void Scale(this ref Size size, float scale)
        {
            size.Width = (int)(size.Width * scale);
            size.Height = (int)(size.Height * scale);
        }

        public static void Scale(this ref Point point, float scale)
        {
            point.X = (int)(point.X * scale);
            point.Y = (int)(point.Y * scale);
        }

        /// <summary>
        /// Position and size are truncated separately. With X 3, Width 3 and scale 1.5, the result
        /// is X 4 and Width 4, so the right edge is 8 rather than 9.
        /// </summary>
        public static void Scale(this ref Rectangle rectangle, float scale)
        {
            rectangle.X = (int)(rectangle.X * scale);
            rectangle.Y = (int)(rectangle.Y * scale);
            rectangle.Width = (int)(rectangle.Width * scale);
            rectangle.Height = (int)(rectangle.Height * scale);
        }

        public static void Scale(this ref NativePoint point, float scale)
        {
            point.X = (int)(point.X * scale);
            point.Y = (int)(point.Y * scale);
        }

        /// <summary>
        /// Moves the point itself and returns it by ref, so a Scale can follow on the same point.
        /// </summary>
        public static ref NativePoint Offset(this ref NativePoint point, int dx, int dy)
        {
            point.X += dx;
            point.Y += dy;
            return ref point;
        }

        public static NativePoint ToNativePoint(this Point point)
        {
            return new NativePoint
            {
                X = point.X,
                Y = point.Y
            };
        }

        public static NativeRectangle ToNativeRectangle(this Rectangle rect)
        {
            // Right and Bottom are edge coordinates, X + Width and Y + Height, not sizes.
            return new NativeRectangle
            {
                Left = rect.Left,
                Top = rect.Top,
                Right = rect.Right,
                Bottom = rect.Bottom
            };
        }
    }
}
