// Stand-in for the document camera SDK (VideoInput, a native P/Invoke library) that Manage.Clearing's HanWangForm
// drives. Only the calls the form makes. There is one fake device; while it plays, the preview window
// (a PictureBox) shows a generated frame, and GrabToFile writes such a frame as a .bmp file.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Text;
using System.Windows.Forms;

public static class VideoInput
{
    public const string DEVICE_NAME = "Fake Document Camera";

    private class Input
    {
        public IntPtr Preview;
        public bool Opened;
        public bool Playing;
        public float Zoom = 1f;
    }

    private static readonly Dictionary<IntPtr, Input> inputs = new Dictionary<IntPtr, Input>();
    private static int next;

    private static Input Get(IntPtr handle)
    {
        Input input;
        return inputs.TryGetValue(handle, out input) ? input : null;
    }

    public static IntPtr CreateVideoInput()
    {
        IntPtr handle = new IntPtr(++next);
        inputs[handle] = new Input();
        return handle;
    }

    public static void ReleaseVideoInput(IntPtr handle)
    {
        inputs.Remove(handle);
    }

    public static void SetPreviewWindow(IntPtr handle, IntPtr hwnd)
    {
        Get(handle).Preview = hwnd;
    }

    public static int GetDeviceCount(IntPtr handle)
    {
        return Get(handle) == null ? 0 : 1;
    }

    public static void GetDeviceName(IntPtr handle, int index, StringBuilder name, int capacity)
    {
        name.Length = 0;
        if (index == 0)
        {
            name.Append(DEVICE_NAME.Length < capacity ? DEVICE_NAME : DEVICE_NAME.Substring(0, capacity - 1));
        }
    }

    /// <summary>Returns the index of the named device, -1 when there is none of that name.</summary>
    public static int OpenDeviceName(IntPtr handle, StringBuilder name)
    {
        Input input = Get(handle);
        if (input == null || name.ToString() != DEVICE_NAME)
        {
            return -1;
        }
        input.Opened = true;
        return 0;
    }

    public static bool IsDeviceOpened(IntPtr handle, int index)
    {
        Input input = Get(handle);
        return index == 0 && input != null && input.Opened;
    }

    public static void CloseDevice(IntPtr handle, int index)
    {
        StopPlayDevice(handle, index);
        if (IsDeviceOpened(handle, index))
        {
            Get(handle).Opened = false;
        }
    }

    public static bool StartPlayDevice(IntPtr handle, int index)
    {
        if (!IsDeviceOpened(handle, index))
        {
            return false;
        }
        Input input = Get(handle);
        input.Playing = true;
        ShowPreview(input);
        return true;
    }

    public static void StopPlayDevice(IntPtr handle, int index)
    {
        Input input = Get(handle);
        if (index == 0 && input != null && input.Playing)
        {
            input.Playing = false;
            PictureBox box = Control.FromHandle(input.Preview) as PictureBox;
            if (box != null)
            {
                box.Image = null;
            }
        }
    }

    /// <summary>Index of the playing device, -1 when none plays.</summary>
    public static int GetDeviceIndex(IntPtr handle)
    {
        Input input = Get(handle);
        return input != null && input.Playing ? 0 : -1;
    }

    public static void ZoomDeviceDstRect(IntPtr handle, int index, float x, float y)
    {
        Input input = Get(handle);
        if (index == 0 && input != null)
        {
            input.Zoom *= x;
            ShowPreview(input);
        }
    }

    public static void ZoomImageFileDstRect(IntPtr handle, float x, float y)
    {
    }

    public static void SetDeviceDeskew(IntPtr handle, int index, bool enable)
    {
    }

    public static void SetImageFileDeskew(IntPtr handle, bool enable)
    {
    }

    public static void SetDeskewPreview(IntPtr handle, bool enable)
    {
    }

    /// <summary>Writes the current frame of the playing device as a bitmap file.</summary>
    public static void GrabToFile(IntPtr handle, string path)
    {
        Input input = Get(handle);
        if (input == null || !input.Playing)
        {
            return;
        }
        // Written through a managed stream, so a path with "\\" is mapped as the caller's File calls map it.
        using (Bitmap frame = Frame(input))
        using (System.IO.FileStream file = System.IO.File.Create(path))
        {
            frame.Save(file, ImageFormat.Bmp);
        }
    }

    private static void ShowPreview(Input input)
    {
        PictureBox box = Control.FromHandle(input.Preview) as PictureBox;
        if (box != null && input.Playing)
        {
            box.Image = Frame(input);
        }
    }

    /// <summary>A page-like frame: white sheet with a border scaled by the zoom and the time.</summary>
    private static Bitmap Frame(Input input)
    {
        Bitmap bmp = new Bitmap(320, 240);
        using (Graphics g = Graphics.FromImage(bmp))
        {
            g.Clear(Color.DimGray);
            int w = (int)(280 / input.Zoom), h = (int)(200 / input.Zoom);
            g.FillRectangle(Brushes.White, (320 - w) / 2, (240 - h) / 2, w, h);
            g.DrawString(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), SystemFonts.DefaultFont, Brushes.Black, 30, 110);
        }
        return bmp;
    }
}
