/*
 * Splits the container into a 3x3 grid of regions, each tied to anchor styles, and picks a
 * sub-control's anchoring from the cell holding that control's center. A container resize only
 * sets a flag. The grid is rebuilt when UpdateAnchorLayout is next called, and GetAnchorStyles
 * reads whatever grid exists, so calling UpdateAnchorLayout after a resize keeps results current.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace WelraNia.UI.InteractiveViewer.Controls.Docking
{
	internal class AnchorStylesManager
	{
		public AnchorStylesManager(Control container)
		{
			m_Container = container;
			m_Container.SizeChanged += container_SizeChanged;
			UpdateAnchorLayout();
		}
		~AnchorStylesManager()
		{
			if (m_Container != null)
				m_Container.SizeChanged -= container_SizeChanged;
		}

		public AnchorStyles GetAnchorStyles(Control subControl)
		{
			// Integer division rounds the center down, so Left 10 and Width 5 give x = 12.
			Point subControlCenter = new Point(subControl.Left + subControl.Width / 2, subControl.Top + subControl.Height / 2);

			// This is returned when no cell holds the center, such as for leftover pixels: a width
			// of 100 gives cells 33 wide covering x 0 to 98, so x = 99 matches no cell.
			AnchorStyles anchorStyles = AnchorStyles.Left | AnchorStyles.Top;
			foreach (RegionAnchorRef region in m_Regions)
			{
				if (region.Region.IsVisible(subControlCenter))
				{
					anchorStyles = region.AnchorStyles;
					break;
				}
			}
			Utils.Debugger.Instance.Log(this, "GetAnchorStyles:" + anchorStyles.ToString());

			return anchorStyles;
		}

		public void UpdateAnchorLayout()
		{
			// The empty check forces the first build even without a resize. Old regions are
			// disposed because Region holds GDI resources.
			if (NeedUpdateAnchorLayout || m_Regions.Count == 0)
			{
				foreach (RegionAnchorRef oldRegion in m_Regions)
					oldRegion.Region.Dispose();
				m_Regions.Clear();

				int wV = m_Container.Width / 3;
				int hV = m_Container.Height / 3;

				// The offsets move one cell at a time, left to right along the top row, right to
				// left along the middle row, then left to right along the bottom row.
				Rectangle sectionArea = new Rectangle(0, 0, wV, hV);
				// top.left
				m_Regions.Add(new RegionAnchorRef(new Region(sectionArea), AnchorStyles.Top | AnchorStyles.Left));
				// top
				sectionArea.Offset(wV, 0);
				m_Regions.Add(new RegionAnchorRef(new Region(sectionArea), AnchorStyles.Top));
				// top.right
				sectionArea.Offset(wV, 0);
				m_Regions.Add(new RegionAnchorRef(new Region(sectionArea), AnchorStyles.Top | AnchorStyles.Right));
				// right
				sectionArea.Offset(0, hV);
				m_Regions.Add(new RegionAnchorRef(new Region(sectionArea), AnchorStyles.Right));
				// center
				sectionArea.Offset(-wV, 0);
				m_Regions.Add(new RegionAnchorRef(new Region(sectionArea), AnchorStyles.None));
				// left
				sectionArea.Offset(-wV, 0);
				m_Regions.Add(new RegionAnchorRef(new Region(sectionArea), AnchorStyles.Left));
				// bottom.left
				sectionArea.Offset(0, hV);
				m_Regions.Add(new RegionAnchorRef(new Region(sectionArea), AnchorStyles.Bottom | AnchorStyles.Left));
				// bottom
				sectionArea.Offset(wV, 0);
				m_Regions.Add(new RegionAnchorRef(new Region(sectionArea), AnchorStyles.Bottom));
				// bottom.right
				sectionArea.Offset(wV, 0);
				m_Regions.Add(new RegionAnchorRef(new Region(sectionArea), AnchorStyles.Bottom | AnchorStyles.Right));
				
				NeedUpdateAnchorLayout = false;
			}
		}

		private bool NeedUpdateAnchorLayout { get; set; }

		private void container_SizeChanged(object sender, System.EventArgs e)
		{
			// This only marks the grid as stale and does not rebuild it.
			NeedUpdateAnchorLayout = true;
		}

		private Control m_Container = null;
		private List<RegionAnchorRef> m_Regions = new List<RegionAnchorRef>();
	}
}
