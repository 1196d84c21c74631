// Stand-in for the gdi32.dll calls MainFrm makes to draw its XOR rubber band (領域拡大／領域縮小)
// and rubber line (境界線追加／地形線追加). gdi32.dll is Windows' own and does not exist under Mono.
// The stand-in draws nothing: area zoom and line entry still complete from M_Move and the clicks.
using System;

namespace WATU_TIN
{
    public enum drawingMode
    {
        R2_XORPEN = 7,
    }

    public enum PenStyles
    {
        PS_SOLID = 0,
        PS_DOT = 2,
    }

    public enum BrushStyles
    {
        NULL_BRUSH = 5,
    }

    public static class GDI
    {
        public static int RGB(int r, int g, int b)
        {
            return (r & 0xFF) | ((g & 0xFF) << 8) | ((b & 0xFF) << 16);
        }

        public static int SetBkColor(IntPtr hdc, int color)
        {
            return 0;
        }

        public static int SetROP2(IntPtr hdc, drawingMode mode)
        {
            return 0;
        }

        public static IntPtr CreatePen(PenStyles style, int width, int color)
        {
            return IntPtr.Zero;
        }

        public static IntPtr GetStockObject(BrushStyles brush)
        {
            return IntPtr.Zero;
        }

        public static IntPtr SelectObject(IntPtr hdc, IntPtr obj)
        {
            return IntPtr.Zero;
        }

        public static bool DeleteObject(IntPtr obj)
        {
            return true;
        }

        public static bool Rectangle(IntPtr hdc, int left, int top, int right, int bottom)
        {
            return true;
        }

        public static bool MoveToEx(IntPtr hdc, int x, int y, int lpPoint)
        {
            return true;
        }

        public static bool LineTo(IntPtr hdc, int x, int y)
        {
            return true;
        }
    }
}
