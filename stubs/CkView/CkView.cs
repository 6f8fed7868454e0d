/*
 * Stand-in for the native CKView display engine that the single-image viewer drives through a
 * view handle. It keeps each view's settings, loads the image file it is given and draws it into
 * the view's window with System.Drawing at the scale and offsets it was given, and reports the
 * sizes and scales it is asked for.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Windows.Forms;

namespace WelraNia.UI.Common.SingleImageViewer.Common
{
    public static class CkView
    {
        private class View
        {
            public IntPtr Window;
            public Control Control;
            public Rectangle Client;
            public int OffsetX, OffsetY;
            public int HorzM = 1, HorzN = 1, VertM = 1, VertN = 1;
            public bool FitWidth, FitHeight, FitWindow;
            public Color Background = Color.LightGray;
            public Bitmap Image;
        }

        private const int c_ScaleDenominator = 10000;
        private static readonly Dictionary<int, View> s_Views = new Dictionary<int, View>();
        private static int s_NextView;

        private static View Get(IntPtr view)
        {
            View v;
            lock (s_Views)
            {
                s_Views.TryGetValue(view.ToInt32(), out v);
            }
            return v ?? new View();
        }

        public static void InitializeCKView(out IntPtr view)
        {
            lock (s_Views)
            {
                s_Views[++s_NextView] = new View();
                view = new IntPtr(s_NextView);
            }
        }

        public static void TerminateCKView(ref IntPtr view)
        {
            lock (s_Views)
            {
                View v;
                if (s_Views.TryGetValue(view.ToInt32(), out v) && v.Image != null)
                {
                    v.Image.Dispose();
                }
                s_Views.Remove(view.ToInt32());
            }
            view = IntPtr.Zero;
        }

        /// <summary>The engine draws through its window, so the device context is not kept.</summary>
        public static void Set_hDC(IntPtr view, IntPtr hdc)
        {
        }

        public static void Set_hWnd(IntPtr view, IntPtr hWnd)
        {
            View v = Get(view);
            v.Window = hWnd;
            // The control is kept too: its window may be made anew (a new handle) while it shows the view.
            v.Control = Control.FromHandle(hWnd);
        }

        public static void Set_Rect_Dest(IntPtr view, int top, int left, int bottom, int right)
        {
            Get(view).Client = Rectangle.FromLTRB(left, top, right, bottom);
        }

        public static void Set_Client_Rect(IntPtr view, int top, int left, int bottom, int right)
        {
            Get(view).Client = Rectangle.FromLTRB(left, top, right, bottom);
        }

        public static void Set_FitWidth(IntPtr view, bool value)
        {
            Get(view).FitWidth = value;
        }

        public static void Set_FitHeight(IntPtr view, bool value)
        {
            Get(view).FitHeight = value;
        }

        public static void Set_FitWindow(IntPtr view, bool value)
        {
            Get(view).FitWindow = value;
        }

        /// <summary>Filling the window is what fitting it does here.</summary>
        public static void Set_FillWindow(IntPtr view, bool value)
        {
            Get(view).FitWindow = value;
        }

        public static void Set_BackgroundColor(IntPtr view, byte red, byte green, byte blue)
        {
            Get(view).Background = Color.FromArgb(red, green, blue);
        }

        public static void Set_OffsetX(IntPtr view, int offset)
        {
            Get(view).OffsetX = offset;
        }

        public static void Set_OffsetY(IntPtr view, int offset)
        {
            Get(view).OffsetY = offset;
        }

        public static void Set_HorzScaleM(IntPtr view, int m)
        {
            Get(view).HorzM = m;
        }

        public static void Set_HorzScaleN(IntPtr view, int n)
        {
            Get(view).HorzN = n;
        }

        public static void Set_VertScaleM(IntPtr view, int m)
        {
            Get(view).VertM = m;
        }

        public static void Set_VertScaleN(IntPtr view, int n)
        {
            Get(view).VertN = n;
        }

        /// <summary>The scale the view draws at: the fit scale when a fit is set, else M/N as given.</summary>
        private static double HorzScale(View v)
        {
            if (v.Image != null && (v.FitWindow || v.FitWidth || v.FitHeight))
            {
                double w = v.Client.Width / (double)v.Image.Width;
                double h = v.Client.Height / (double)v.Image.Height;
                return v.FitWidth ? w : v.FitHeight ? h : Math.Min(w, h);
            }
            return v.HorzN == 0 ? 0 : v.HorzM / (double)v.HorzN;
        }

        private static double VertScale(View v)
        {
            if (v.FitWindow || v.FitWidth || v.FitHeight || v.VertN == 0)
            {
                return HorzScale(v);
            }
            return v.VertM / (double)v.VertN;
        }

        public static int Get_HorzScaleM_Actual(IntPtr view)
        {
            View v = Get(view);
            return v.FitWindow || v.FitWidth || v.FitHeight ? (int)Math.Round(HorzScale(v) * c_ScaleDenominator) : v.HorzM;
        }

        public static int Get_HorzScaleN_Actual(IntPtr view)
        {
            View v = Get(view);
            return v.FitWindow || v.FitWidth || v.FitHeight ? c_ScaleDenominator : v.HorzN;
        }

        public static int Get_ImageWidth(IntPtr view)
        {
            Bitmap image = Get(view).Image;
            return image == null ? 0 : image.Width;
        }

        public static int Get_ImageHeight(IntPtr view)
        {
            Bitmap image = Get(view).Image;
            return image == null ? 0 : image.Height;
        }

        public static int Get_ScaledImageWidth(IntPtr view)
        {
            View v = Get(view);
            return v.Image == null ? 0 : (int)(v.Image.Width * HorzScale(v) + 0.5);
        }

        public static int Get_ScaledImageHeight(IntPtr view)
        {
            View v = Get(view);
            return v.Image == null ? 0 : (int)(v.Image.Height * VertScale(v) + 0.5);
        }

        /// <summary>Loads the image file (its first page); a file that can't be read leaves the view empty.</summary>
        public static void SynchronizeFileImage(IntPtr view, string path)
        {
            View v = Get(view);
            ImageClear(view);
            try
            {
                using (var image = System.Drawing.Image.FromFile(path))
                {
                    v.Image = new Bitmap(image);
                }
            }
            catch (Exception e) when (e is IOException || e is OutOfMemoryException || e is ArgumentException)
            {
                v.Image = null;
            }
        }

        /// <summary>Loads the image that the toolkit stand-in shares by file name in place of its memory-mapped file.</summary>
        public static void SynchronizeMMFImage(IntPtr view)
        {
            var path = AppDomain.CurrentDomain.GetData("VrsMappedImage") as string;
            if (path != null)
            {
                SynchronizeFileImage(view, path);
            }
        }

        public static void ImageClear(IntPtr view)
        {
            View v = Get(view);
            if (v.Image != null)
            {
                v.Image.Dispose();
                v.Image = null;
            }
        }

        /// <summary>Draws the image into the window's client rectangle, moved by the offsets.</summary>
        public static void ImageRefresh(IntPtr view)
        {
            View v = Get(view);
            Control window = v.Control ?? Control.FromHandle(v.Window);
            if (v.Image == null || window == null || !window.IsHandleCreated)
            {
                return;
            }
            using (Graphics g = window.CreateGraphics())
            {
                g.SetClip(v.Client);
                g.InterpolationMode = InterpolationMode.HighQualityBilinear;
                g.DrawImage(v.Image, new Rectangle(v.Client.X - v.OffsetX, v.Client.Y - v.OffsetY,
                    Get_ScaledImageWidth(view), Get_ScaledImageHeight(view)));
            }
        }
    }
}
