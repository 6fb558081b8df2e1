/*
 * Gathers Windows API constants and P/Invoke declarations from user32.dll and gdi32.dll for window
 * animation, flashing, window and class styles, hit testing, synthesized mouse input, window
 * dragging and layered-window drawing. Most members are thin declarations, and FireMouseEvent and
 * FireWindowMove are the two helpers that call them. The constants are OR-combined as flags or
 * passed as index arguments to the matching functions.
 */
using System;
using System.Runtime.InteropServices;

namespace JALRITIA.DORVITEC.Controls
{
    public static class Win32
    {
        const string DLL_NAME = "user32.dll";

        /// <summary>
        /// The AW_ values are bit flags OR-combined into AnimateWindow's dwFlags, for example
        /// AW_SLIDE | AW_HOR_POSITIVE.
        /// </summary>
        public const int AW_SLIDE = 0x40000;	//使用滑动类型。缺省则为滚动动画类型。当使用AW_CENTER 标志时，这个标志就被忽略
        public const int AW_ACTIVATE = 0x20000;	//激活窗口。在使用了AW_HIDE 标志后不要使用这个标志
        public const int AW_BLEND = 0x80000;	//使用淡入或淡出效果。只有当hwnd 为顶层窗口的时候才可以使用此标志
        public const int AW_HIDE = 0x10000;	    //可以根据dwFlag 参数，显示或隐藏窗口。缺省时显示窗口(隐藏窗口将使用AW_HIDE 标志)
        public const int AW_CENTER = 0x10;		//若使用了AW_HIDE 标志，则使窗口向中心重叠收缩；若使用了AW_CENTER 标志，则使窗口向外扩展
        public const int AW_HOR_POSITIVE = 0x0001;	//自左向右显示窗口。该标志可以在滚动动画和滑动动画中使用，使用AW_CENTER 标志时忽略该标志
        public const int AW_VER_POSITIVE = 0x0004;	//自顶向下显示窗口。该标志可以在滚动动画和滑动动画中使用，使用AW_CENTER 标志时忽略该标志
        public const int AW_HOR_NEGATIVE = 0x0002;	//自右向左显示窗口。该标志可以在滚动动画和滑动动画中使用，使用AW_CENTER 标志时忽略该标志
        public const int AW_VER_NEGATIVE = 0x0008;	//自下向上显示窗口。该标志可以在滚动动画和滑动动画中使用，使用AW_CENTER 标志时忽略该标志


        /// <summary>
        /// dwTime is the length of the animation in milliseconds.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern bool AnimateWindow(
            IntPtr hwnd, //handle to window
            int dwTime, //duration of animation
            int dwFlags //animation type
            );

        [DllImport("user32.dll")]
        public static extern bool FlashWindow(
            IntPtr handle, //要闪动的窗口句柄
            bool bInvert //TRUE表示窗口在闪动的奇数次和标题栏的样子在激活与未激活的样式之间变化.
                         //如果是FALSE则将窗口返回到初始状态.
            );

        /// <summary>
        /// The GWL_ values are the index arguments for GetWindowLong and SetWindowLong. The WS_EX_
        /// flags belong to the GWL_EXSTYLE value, so one is added by reading that value, ORing the
        /// flag in and writing it back.
        /// </summary>
        public const int GWL_STYLE = (-16);
        public const int GWL_EXSTYLE = (-20);

        public const int WS_EX_TRANSPARENT = 0x20;
        public const int WS_EX_LAYERED = 0x00080000;

        /// <summary>
        /// CS_DROP_SHADOW is a class style, read and written through GetClassLong and SetClassLong
        /// with GCL_STYLE, so it applies to the window class rather than to a single window.
        /// </summary>
        public const int CS_DROP_SHADOW = 0x00020000;
        public const int GCL_STYLE = (-26);

        //mouse & move
        public const int WM_NCLBUTTONDOWN = 0xA1; //非用户区按下鼠标左键
        /// <summary>
        /// The HT values below are results a window can return for WM_NCHITTEST so that its edges
        /// and corners are treated as resize borders.
        /// </summary>
        public const int WM_NCHITTEST = 0x84; //光标移动
        public const int WS_SYSMENU = 0x00080000; //WS_SYSMENU
        public const int WS_MINIMIZEBOX = 0x00020000; //WS_MINIMIZEBOX
        public const int WS_CAPTION = 0X00C00000; //WS_CAPTION

        #region enum hitTest

        public const int HTLEFT = 10;
        public const int HTRIGHT = 11;
        public const int HTTOP = 12;
        public const int HTTOPLEFT = 13;
        public const int HTTOPRIGHT = 14;
        public const int HTBOTTOM = 15;
        public const int HTBOTTOMLEFT = 16;
        public const int HTBOTTOMRIGHT = 17;

        #endregion

        [DllImport("user32.dll")]
        public static extern int GetWindowLong(IntPtr hWnd, int index);

        [DllImport("user32.dll")]
        public static extern int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);

        [DllImport("user32.dll")]
        public static extern int SetClassLong(IntPtr hwnd, int nIndex, int dwNewLong);

        [DllImport("user32.dll")]
        public static extern int GetClassLong(IntPtr hwnd, int nIndex);

        [DllImport("user32.dll")]
        public static extern IntPtr SendMessage(IntPtr hWnd, int msg, int wparam, int lparam);

        [DllImport("user32.dll", EntryPoint = "SetCursorPos")]
        public static extern bool SetCursorPos(int X, int Y);

        /// <summary>
        /// Retrieves extra message information for the current thread. Extra message information is an application- or driver-defined value associated with the current thread's message queue
        /// </summary>
        [DllImport("user32.dll")]
        static extern UIntPtr GetMessageExtraInfo();

        /// <summary>
        /// Synthesizes keystrokes, mouse motions, and button clicks
        /// </summary>
        [DllImport("user32.dll")]
        static extern void mouse_event(MouseEventFlag flags, int dx, int dy, uint data, UIntPtr extraInfo);

        /// <summary>
        /// Flags combined with | and passed to mouse_event; with Absolute, dx and dy are normalized
        /// screen coordinates rather than relative motion.
        /// </summary>
        [Flags]
        public enum MouseEventFlag : uint
        {
            Move = 0x0001,
            LeftDown = 0x0002,
            LeftUp = 0x0004,
            RightDown = 0x0008,
            RightUp = 0x0010,
            MiddleDown = 0x0020,
            MiddleUp = 0x0040,
            XDown = 0x0080,
            XUp = 0x0100,
            Wheel = 0x0800,
            VirtualDesk = 0x4000,
            Absolute = 0x8000
        }

        /// <summary>
        /// 模拟鼠标事件
        /// </summary>
        /// <param name="flags"></param>
        /// <param name="dx"></param>
        /// <param name="dy"></param>
        /// <param name="data"></param>
        public static void FireMouseEvent(MouseEventFlag flags, int dx, int dy, uint data)
        {
            // The current thread's extra message information is passed along with each synthesized
            // event.
            mouse_event(flags, dx, dy, data, GetMessageExtraInfo());
        }
        /// <summary>
        /// 拖动控件
        /// </summary>
        /// <param name="mouseDownControl">拖动控件</param>
        public static void FireWindowMove(System.Windows.Forms.Control mouseDownControl)
        {
            // Releasing capture first hands the mouse back to the system before the non-client
            // press is sent to mouseDownControl's own handle.
            mouseDownControl.Capture = false;//释放鼠标占有
            SendMessage(mouseDownControl.Handle, WM_NCLBUTTONDOWN, 2, 0);//拖动表单
        }



        /// <summary>
        /// GetDC pairs with ReleaseDC, and CreateCompatibleDC pairs with DeleteDC; SelectObject
        /// returns the object it replaced in the DC.
        /// </summary>
        [DllImport("user32.dll", ExactSpelling = true, SetLastError = true)]
        public static extern IntPtr GetDC(IntPtr hWnd);
        [DllImport("gdi32.dll", ExactSpelling = true, SetLastError = true)]
        public static extern IntPtr CreateCompatibleDC(IntPtr hDC);
        [DllImport("user32.dll", ExactSpelling = true)]
        public static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);
        [DllImport("gdi32.dll", ExactSpelling = true, SetLastError = true)]
        public static extern int DeleteDC(IntPtr hDC);
        [DllImport("gdi32.dll", ExactSpelling = true)]
        public static extern IntPtr SelectObject(IntPtr hDC, IntPtr hObj);
        [DllImport("gdi32.dll", ExactSpelling = true, SetLastError = true)]
        public static extern int DeleteObject(IntPtr hObj);

        /// <summary>
        /// AC_SRC_OVER and AC_SRC_ALPHA fill BLENDFUNCTION's BlendOp and AlphaFormat. AC_SRC_ALPHA
        /// marks the source bitmap as having per-pixel alpha, and ULW_ALPHA tells
        /// UpdateLayeredWindow to use that blend.
        /// </summary>
        public const byte AC_SRC_OVER = 0x00;
        public const byte AC_SRC_ALPHA = 0x01;
        public const int ULW_ALPHA = 0x00000002;

        /// <summary>
        /// Size and Point mirror the Win32 SIZE and POINT layouts, two ints in order, and are
        /// passed by ref to UpdateLayeredWindow.
        /// </summary>
        public struct Size
        {
            public Size(int x, int y) { cx = x; cy = y; }
            public int cx;
            public int cy;
            
        }
        public struct Point
        {
            public Point(int x, int y) { this.x = x; this.y = y; }
            public int x;
            public int y;
        }
        /// <summary>
        /// Pack = 1 keeps the four bytes in declared order with no padding, matching the native
        /// BLENDFUNCTION. SourceConstantAlpha scales the whole bitmap's opacity, and 255 leaves it
        /// unchanged.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct BLENDFUNCTION
        {
            public byte BlendOp;
            public byte BlendFlags;
            public byte SourceConstantAlpha;
            public byte AlphaFormat;
        }
        /// <summary>
        /// The target window must carry WS_EX_LAYERED; the bitmap in hdcSrc, read from pptSrc, is
        /// drawn at pptDst with size psize.
        /// </summary>
        [DllImport("user32.dll", ExactSpelling = true, SetLastError = true)]
        public static extern int UpdateLayeredWindow(IntPtr hwnd, IntPtr hdcDst, ref Point pptDst, ref Size psize, IntPtr hdcSrc, ref Point pptSrc, int crKey, ref BLENDFUNCTION pblend, int dwFlags);
    }
}
