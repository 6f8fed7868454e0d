/*
 * Computes eight 8-pixel handle squares around a crop rectangle, paints them, and maps a mouse
 * point to a resize cursor and a numeric handle code. MyRectangle stores two corner points in any
 * order and normalizes them only when converted to a Rectangle. Every public RectTracker method
 * first calls InitTrackerRects. The handle fields therefore reflect only the rectangle from the
 * latest call, and one tracker can serve different rectangles in turn.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using WelraNia.Common;

namespace WelraNia.UI.Common.SingleImageViewer.ImageViewer
{
    /// <summary>
    /// 自定义矩形
    /// </summary>
    public class MyRectangle
    {
        /// <summary>
        /// Two corners in any order; nothing keeps P1 at the top-left, so P1 may lie right of or
        /// below P2.
        /// </summary>
        private Point _p1 = Point.Empty;
        private Point _p2 = Point.Empty;
        /// <summary>
        /// 初始化一个 <see cref="MyRectangle"/> 实例
        /// </summary>
        /// <param name="p1"></param>
        /// <param name="p2"></param>
        public MyRectangle(Point p1, Point p2)
        {
            _p1 = p1;
            _p2 = p2;
        }
        /// <summary>
        /// 矩形的左边
        /// </summary>
        public int X
        {
            // X and Y read and write P1 only, so they give the left and top edge only while P1 is
            // the top-left corner; GetRectangle gives the normalized edges.
            get { return _p1.X; }
            set { _p1.X = value; }
        }
        /// <summary>
        /// top
        /// </summary>
        public int Y
        {
            get { return _p1.Y; }
            set { _p1.Y = value; }
        }
        /// <summary>
        /// width
        /// </summary>
        public int Width
        {
            // Width is the absolute horizontal distance, and the setter moves whichever point lies
            // to the right while the left one stays fixed. For P1.X=30 and P2.X=10, setting Width
            // to 5 moves P1.X to 15; for P1.X=10 and P2.X=30 it moves P2.X to 15.
            get { return Math.Abs(_p1.X - _p2.X); }
            set
            {
                if (_p1.X > _p2.X)
                {
                    _p1.X = _p2.X + value;
                }
                else
                {
                    _p2.X = _p1.X + value;
                }
            }
        }
        /// <summary>
        ///  height
        /// </summary>
        public int Height
        {
            // Same scheme vertically: the lower point moves and the upper one stays.
            get { return Math.Abs(_p1.Y - _p2.Y); }
            set
            {
                if (_p1.Y > _p2.Y)
                {
                    _p1.Y = _p2.Y + value;
                }
                else
                {
                    _p2.Y = _p1.Y + value;
                }
            }
        }

        /// <summary>
        /// 初始化一个 <see cref="MyRectangle"/> 实例
        /// </summary>
        /// <param name="p1"></param>
        /// <param name="s"></param>
        public MyRectangle(Point p1, Size s)
        {
            // P2 is P1 plus the size, so a negative Width or Height in s places P2 left of or
            // above P1.
            _p1 = p1;
            _p2.X = p1.X + s.Width;
            _p2.Y = p1.Y + s.Height;
        }

        /// <summary>
        /// 初始化 <see cref="MyRectangle"/> 的一个新实例
        /// </summary>
        public MyRectangle()
        { }

        /// <summary>
        ///  起始坐标
        /// </summary>
        public Point P1
        {
            get { return _p1; }
            set { _p1 = value; }
        }
        /// <summary>
        /// 结束坐标
        /// </summary>
        public Point P2
        {
            get { return _p2; }
            set { _p2 = value; }
        }

        /// <summary>
        /// 转化为 Rectangle
        /// </summary>
        /// <returns>Rectangle</returns>
        public Rectangle GetRectangle()
        {
            Rectangle rect = new Rectangle();
            try
            {
                // Taking the minimum and the absolute differences normalizes the corners:
                // P1=(50,40) and P2=(10,20) give X=10, Y=20, Width=40, Height=20.
                rect.X = Math.Min(_p1.X, _p2.X);
                rect.Y = Math.Min(_p1.Y, _p2.Y);
                rect.Width = Math.Abs(_p1.X - _p2.X);
                rect.Height = Math.Abs(_p1.Y - _p2.Y);
            }
            catch { }
            return rect;
        }

        /// <summary>
        /// 由 Rectangle 设置
        /// </summary>
        /// <param name="rect">rect</param>
        internal void SetRectangle(Rectangle rect)
        {
            try
            {
                // This is the inverse of GetRectangle: P1 becomes the location and P2 the opposite
                // corner, so afterwards P1 is the top-left whenever rect has a non-negative size.
                _p1.X = rect.Location.X;
                _p1.Y = rect.Location.Y;
                _p2.X = rect.Location.X + rect.Width;
                _p2.Y = rect.Location.Y + rect.Height;
            }
            catch { }
        }

    }
    /// <summary>
    /// 裁剪矩形
    /// </summary>
    public class RectTracker
    {
        /// <summary>
        /// Eight handle squares for the corners and edge midpoints of the last rectangle passed in,
        /// rebuilt by InitTrackerRects on every call.
        /// </summary>
        private MyRectangle m_TopLeft;  //  left Top
        private MyRectangle m_TopCenter; // Center Top
        private MyRectangle m_TopRight; //right Top
        private MyRectangle m_CenterLeft; //left Center
        private MyRectangle m_CenterRight;//Right Center
        private MyRectangle m_BottomLeft;//left bottom
        private MyRectangle m_BottomCenter;//bottom Center
        private MyRectangle m_BottomRight;//Right bottom

        private ViewerControl _view; // 视图显示控件

        /// <summary>
        /// Side length of every handle square in pixels; half of it (4) is subtracted from each
        /// position so the square is centred on its anchor point.
        /// </summary>
        int m_nOffset = 8;  // 矩形点大小尺寸-- 应该是以它的中心点计算,使点居于中心

        /// <summary>
        /// 初始化一个 <see cref="RectTracker"/> 实例
        /// </summary>
        public RectTracker(ViewerControl view )
        {
            _view = view;
        }

        /// <summary>
        /// 初始化 绘制 裁剪节点
        /// </summary>
        /// <param name="rc"></param>
        public void InitTrackerRects(MyRectangle rc)
        {
            // Positions count from the normalized left and top edges of rc, plus the absolute
            // Width and Height, with integer halving for midpoints. For X=100, Y=50, Width=200,
            // Height=100, the top-left handle sits at (96,46), top-center at (196,46) and
            // bottom-right at (296,146), each 8 by 8.
            Size s = new Size(m_nOffset, m_nOffset);
            rc = new MyRectangle(rc.GetRectangle().Location, rc.GetRectangle().Size);
            m_TopLeft = new MyRectangle(new Point(rc.X - m_nOffset / 2, rc.Y - m_nOffset / 2), s);
            m_TopCenter = new MyRectangle(new Point(rc.X + rc.Width / 2 - m_nOffset / 2, rc.Y - m_nOffset / 2), s);
            m_TopRight = new MyRectangle(new Point(rc.X + rc.Width - m_nOffset / 2, rc.Y - m_nOffset / 2), s);
            m_CenterLeft = new MyRectangle(new Point(rc.X - m_nOffset / 2, rc.Y + rc.Height / 2 - m_nOffset / 2), s);
            m_CenterRight = new MyRectangle(new Point(rc.X + rc.Width - m_nOffset / 2, rc.Y + rc.Height / 2 - m_nOffset / 2), s);
            m_BottomLeft = new MyRectangle(new Point(rc.X - m_nOffset / 2, rc.Y + rc.Height - m_nOffset / 2), s);
            m_BottomCenter = new MyRectangle(new Point(rc.X + rc.Width / 2 - m_nOffset / 2, rc.Y + rc.Height - m_nOffset / 2), s);
            m_BottomRight = new MyRectangle(new Point(rc.X + rc.Width - m_nOffset / 2, rc.Y + rc.Height - m_nOffset / 2), s);
        }
        
        /// <summary>
        ///  绘制 裁剪节点
        /// </summary>
        /// <param name="g">绘图对象</param>
        /// <param name="rc">裁剪矩形</param>
        public void DrawSelectionTrackers(Graphics g, MyRectangle rc)
        {
            // Handle positions are recomputed from rc first, so the drawing matches the rectangle
            // given rather than an earlier one.
            InitTrackerRects(rc);

            // All eight squares are filled before any outline is drawn, so the black borders lie
            // on top of the gold fills even where handles overlap on a small rectangle.
            g.FillRectangle(Brushes.Gold, m_TopLeft.GetRectangle());    //  绘制 左 上角顶点
            g.FillRectangle(Brushes.Gold, m_TopCenter.GetRectangle());  // 绘制 中 上 点
            g.FillRectangle(Brushes.Gold, m_TopRight.GetRectangle());   // 绘制 右 上 点
            g.FillRectangle(Brushes.Gold, m_CenterLeft.GetRectangle()); // 绘制 左 中点
            g.FillRectangle(Brushes.Gold, m_CenterRight.GetRectangle());    // 绘制 右 中点
            g.FillRectangle(Brushes.Gold, m_BottomLeft.GetRectangle()); // 绘制 左 下 顶点
            g.FillRectangle(Brushes.Gold, m_BottomCenter.GetRectangle());   // 绘制 中 下 点
            g.FillRectangle(Brushes.Gold, m_BottomRight.GetRectangle());    // 绘制 右 下 点

            // GDI+ DrawRectangle outlines the width plus one pixel, so each black border runs one
            // pixel past the right and bottom of its gold fill.
            g.DrawRectangle(Pens.Black, m_TopLeft.GetRectangle().X, m_TopLeft.GetRectangle().Y, m_TopLeft.GetRectangle().Width, m_TopLeft.GetRectangle().Height);
            g.DrawRectangle(Pens.Black, m_TopCenter.GetRectangle().X, m_TopCenter.GetRectangle().Y, m_TopCenter.GetRectangle().Width, m_TopCenter.GetRectangle().Height);
            g.DrawRectangle(Pens.Black, m_TopRight.GetRectangle().X, m_TopRight.GetRectangle().Y, m_TopRight.GetRectangle().Width, m_TopRight.GetRectangle().Height);
            g.DrawRectangle(Pens.Black, m_CenterLeft.GetRectangle().X, m_CenterLeft.GetRectangle().Y, m_CenterLeft.GetRectangle().Width, m_CenterLeft.GetRectangle().Height);
            g.DrawRectangle(Pens.Black, m_CenterRight.GetRectangle().X, m_CenterRight.GetRectangle().Y, m_CenterRight.GetRectangle().Width, m_CenterRight.GetRectangle().Height);
            g.DrawRectangle(Pens.Black, m_BottomLeft.GetRectangle().X, m_BottomLeft.GetRectangle().Y, m_BottomLeft.GetRectangle().Width, m_BottomLeft.GetRectangle().Height);
            g.DrawRectangle(Pens.Black, m_BottomCenter.GetRectangle().X, m_BottomCenter.GetRectangle().Y, m_BottomCenter.GetRectangle().Width, m_BottomCenter.GetRectangle().Height);
            g.DrawRectangle(Pens.Black, m_BottomRight.GetRectangle().X, m_BottomRight.GetRectangle().Y, m_BottomRight.GetRectangle().Width, m_BottomRight.GetRectangle().Height);

        }

        /// <summary>
        /// 7+1 光标坐标系统
        /// </summary>
        /// <param name="rc"></param>
        /// <param name="pt"></param>
        /// <param name="enResult"></param>
        /// <returns></returns>
        public Cursor CursorCheck(MyRectangle rc, Point pt, ref int enResult)
        {
            // The tests run in a fixed order and the first hit wins, which matters when handles
            // overlap. On a rectangle 4 pixels wide the top-center square spans X-2 to X+5,
            // overlaps the top-left one, and is chosen.
            InitTrackerRects(rc);
            if (m_TopCenter.GetRectangle().Contains(pt))
            {
                // Handle codes written to enResult: 1 top-center, 2 top-left, 3 top-right, 4
                // center-right, 5 bottom-center, 6 bottom-left, 7 bottom-right, 8 center-left.
                enResult = 1;
                return Cursors.SizeNS;
            }
            else if (m_TopLeft.GetRectangle().Contains(pt))
            {
                enResult = 2;
                return Cursors.SizeNWSE;
            }
            else if (m_TopRight.GetRectangle().Contains(pt))
            {
                enResult = 3;
                return Cursors.SizeNESW;
            }
            else if (m_CenterRight.GetRectangle().Contains(pt))
            {
                enResult = 4;
                return Cursors.SizeWE;
            }
            else if (m_BottomCenter.GetRectangle().Contains(pt))
            {
                enResult = 5;
                return Cursors.SizeNS;
            }
            else if (m_BottomLeft.GetRectangle().Contains(pt))
            {
                enResult = 6;
                return Cursors.SizeNESW;
            }
            else if (m_BottomRight.GetRectangle().Contains(pt))
            {
                enResult = 7;
                return Cursors.SizeNWSE;
            }
            else if (m_CenterLeft.GetRectangle().Contains(pt))
            {
                enResult = 8;
                return Cursors.SizeWE;
            }
            else if (rc.GetRectangle().Contains(pt))
            {
                // A point inside the rectangle but on no handle gives the move cursor and leaves
                // enResult with whatever value the caller passed in.
                return Cursors.SizeAll;
            }
            else
            {
                // A point outside both the handles and the rectangle yields code 0 and a
                // crosshair.
                enResult = 0;
                return Cursors.Cross;
            }
        }

        /// <summary>
        /// 是否在8个节点区域内
        /// </summary>
        /// <param name="rc"></param>
        /// <param name="pt"></param>
        /// <returns></returns>
        public bool InNodeRects(MyRectangle rc, Point pt)
        {
            // Uses the same hit tests in the same order as CursorCheck but only reports whether
            // any handle contains pt, so a point inside the rectangle body gives false.
            // Rectangle.Contains includes the left and top edges and excludes the right and
            // bottom, so each handle answers for an 8 by 8 block of pixels.
            InitTrackerRects(rc);
            if (m_TopCenter.GetRectangle().Contains(pt)) return true;
            if (m_TopLeft.GetRectangle().Contains(pt)) return true;
            if (m_TopRight.GetRectangle().Contains(pt)) return true;
            if (m_CenterRight.GetRectangle().Contains(pt)) return true;
            if (m_BottomCenter.GetRectangle().Contains(pt)) return true;
            if (m_BottomLeft.GetRectangle().Contains(pt)) return true;
            if (m_BottomRight.GetRectangle().Contains(pt)) return true;
            if (m_CenterLeft.GetRectangle().Contains(pt)) return true;
            return false;
        }

    }
}
