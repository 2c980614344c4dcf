// Stand-in for Infragistics.Win.Misc.UltraFlowLayoutManager (Infragistics is served by no registry
// here): lays the children of its container out in rows, left to right in Controls order, wrapping
// at the container's width; each row is aligned by Alignment.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.Layout;

namespace Infragistics.Win.Misc
{
	/// <summary>
	/// Setting ContainerControl hooks that control's Layout event, so container layouts reflow the
	/// children. The layingOut flag keeps the Location changes from starting a nested pass, and
	/// BeginInit/EndInit hold layout back until initialization ends. Hidden and docked children are
	/// skipped, and gaps and margins are fixed at 5 pixels.
	/// </summary>
	public class UltraFlowLayoutManager : Component, ISupportInitialize
	{
		private const int Gap = 5;
		private const int Margin = 5;
		private Control containerControl;
		private FlowLayoutAlignment alignment = FlowLayoutAlignment.Near;
		private bool initializing;
		private bool layingOut;

		public UltraFlowLayoutManager()
		{
		}

		public UltraFlowLayoutManager(IContainer container) : this()
		{
			if (container != null)
				container.Add(this);
		}

		public FlowLayoutAlignment Alignment
		{
			get { return this.alignment; }
			set
			{
				this.alignment = value;
				this.LayoutContainer();
			}
		}

		public Control ContainerControl
		{
			get { return this.containerControl; }
			set
			{
				if (this.containerControl != null)
					this.containerControl.Layout -= this.OnContainerLayout;
				this.containerControl = value;
				if (value != null)
					value.Layout += this.OnContainerLayout;
				this.LayoutContainer();
			}
		}

		void ISupportInitialize.BeginInit()
		{
			this.initializing = true;
		}

		void ISupportInitialize.EndInit()
		{
			this.initializing = false;
			this.LayoutContainer();
		}

		private void OnContainerLayout(object sender, LayoutEventArgs e)
		{
			this.LayoutContainer();
		}

		private void LayoutContainer()
		{
			Control container = this.containerControl;
			if (container == null || this.initializing || this.layingOut)
				return;
			this.layingOut = true;
			try
			{
				ScrollableControl scrollable = container as ScrollableControl;
				Point origin = scrollable == null ? Point.Empty : scrollable.AutoScrollPosition;
				int width = container.ClientSize.Width - 2 * Margin;
				List<Control> row = new List<Control>();
				int rowWidth = 0;
				int rowHeight = 0;
				int y = Margin;
				foreach (Control child in container.Controls)
				{
					if (!child.Visible || child.Dock != DockStyle.None)
						continue;
					if (row.Count > 0 && rowWidth + Gap + child.Width > width)
					{
						this.PlaceRow(row, rowWidth, width, origin, y);
						y += rowHeight + Gap;
						row.Clear();
						rowWidth = 0;
						rowHeight = 0;
					}
					rowWidth += (row.Count > 0 ? Gap : 0) + child.Width;
					rowHeight = Math.Max(rowHeight, child.Height);
					row.Add(child);
				}
				if (row.Count > 0)
					this.PlaceRow(row, rowWidth, width, origin, y);
			}
			finally
			{
				this.layingOut = false;
			}
		}

		private void PlaceRow(List<Control> row, int rowWidth, int width, Point origin, int y)
		{
			int x = Margin;
			if (this.alignment == FlowLayoutAlignment.Center)
				x += Math.Max(0, (width - rowWidth) / 2);
			else if (this.alignment == FlowLayoutAlignment.Far)
				x += Math.Max(0, width - rowWidth);
			foreach (Control child in row)
			{
				child.Location = new Point(origin.X + x, origin.Y + y);
				x += child.Width + Gap;
			}
		}
	}
}
