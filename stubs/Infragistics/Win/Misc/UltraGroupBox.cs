// Stand-in for Infragistics.Win.Misc.UltraGroupBox (Infragistics is served by no registry here):
// a container that paints a border and a header with its Text, lays its children out below the
// header, and keeps the element tree (header, expansion indicator) that UltraExpandableGroupBox uses.
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.Misc
{
	/// <summary>
	/// Changes to Appearance, BorderStyle, ViewStyle, SupportThemes, Text and Font all go through
	/// OnLookChanged. It marks the element tree dirty, then repaints, lays out and refreshes the
	/// panel, but does nothing while a BeginInit/EndInit count is open. The final EndInit runs it
	/// once. The Resolved properties turn the view style and theme state into a border, a header
	/// position and a border width. For example, Default view style with themes active gives
	/// WindowsXP, so the border is Rounded and 1 pixel wide. DisplayRectangle and OnPaint verify
	/// the element tree first so that ContentRect is current. A left mouse-up is sent to the
	/// element under the pointer, and the header is repainted only when its hot state changes.
	/// </summary>
	public class UltraGroupBox : Control, ISupportInitialize
	{
		/// <summary>The licence this control was granted; no provider grants one, so it stays null.</summary>
		internal UltraLicense license;

		private GroupBoxUIElement uiElement;
		private AppearanceHolder appearanceHolder;
		private SubObjectPropChangeEventHandler subObjectPropChangeHandler;
		private GroupBoxBorderStyle borderStyle = GroupBoxBorderStyle.Default;
		private GroupBoxViewStyle viewStyle = GroupBoxViewStyle.Default;
		private bool supportThemes = true;
		private bool useMnemonic = true;
		private bool headerHot;
		private int initializing;

		public UltraGroupBox()
		{
			this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
				| ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor | ControlStyles.ContainerControl, true);
			this.SetStyle(ControlStyles.Selectable, false);
			this.TabStop = false;
		}

		protected override Size DefaultSize
		{
			get { return new Size(200, 110); }
		}

		#region Settings

		public AppearanceBase Appearance
		{
			get
			{
				if (this.appearanceHolder == null)
					this.appearanceHolder = GroupBoxUtil.CreateAppearanceHolder(this.SubObjectPropChangeHandler);
				return this.appearanceHolder.Appearance;
			}
			set
			{
				if (GroupBoxUtil.ShouldUseNewAppearance(this.appearanceHolder, value))
				{
					if (this.appearanceHolder == null)
						this.appearanceHolder = GroupBoxUtil.CreateAppearanceHolder(this.SubObjectPropChangeHandler);
					this.appearanceHolder.Appearance = value;
					this.NotifyPropChange(GroupBoxPropertyIds.Appearance);
				}
			}
		}

		public GroupBoxBorderStyle BorderStyle
		{
			get { return this.borderStyle; }
			set
			{
				GroupBoxUtil.ValidateEnumValue(typeof(GroupBoxBorderStyle), value);
				this.borderStyle = value;
				this.NotifyPropChange(GroupBoxPropertyIds.BorderStyle);
			}
		}

		/// <summary>The border style in effect: the one set, or the view style's.</summary>
		public virtual GroupBoxBorderStyle BorderStyleResolved
		{
			get
			{
				if (this.borderStyle != GroupBoxBorderStyle.Default)
					return this.borderStyle;
				switch (this.ViewStyleResolved)
				{
					case GroupBoxViewStyle.Office2003:
					case GroupBoxViewStyle.VisualStudio2005:
						return GroupBoxBorderStyle.RectangularSolid;
					case GroupBoxViewStyle.WindowsXP:
						return GroupBoxBorderStyle.Rounded;
					default:
						return GroupBoxBorderStyle.Rectangular3D;
				}
			}
		}

		public virtual GroupBoxViewStyle ViewStyle
		{
			get { return this.viewStyle; }
			set
			{
				GroupBoxUtil.ValidateEnumValue(typeof(GroupBoxViewStyle), value);
				this.viewStyle = value;
				this.NotifyPropChange(GroupBoxPropertyIds.ViewStyle);
			}
		}

		/// <summary>Whether the Default view style follows the system's visual styles.</summary>
		public bool SupportThemes
		{
			get { return this.supportThemes; }
			set
			{
				this.supportThemes = value;
				this.NotifyPropChange(GroupBoxPropertyIds.SupportThemes);
			}
		}

		private GroupBoxViewStyle ViewStyleResolved
		{
			get
			{
				if (this.viewStyle == GroupBoxViewStyle.Default && this.supportThemes && XPThemes.IsThemeActive)
					return GroupBoxViewStyle.WindowsXP;
				return this.viewStyle;
			}
		}

		/// <summary>The header position in effect for the view style.</summary>
		public virtual GroupBoxHeaderPosition HeaderPositionResolved
		{
			get
			{
				GroupBoxViewStyle style = this.ViewStyleResolved;
				if (style == GroupBoxViewStyle.Office2003 || style == GroupBoxViewStyle.VisualStudio2005)
					return GroupBoxHeaderPosition.TopInsideBorder;
				return GroupBoxHeaderPosition.TopOnBorder;
			}
		}

		/// <summary>Whether an ampersand in Text marks a mnemonic.</summary>
		public bool UseMnemonic
		{
			get { return this.useMnemonic; }
			set
			{
				this.useMnemonic = value;
				this.Invalidate();
			}
		}

		#endregion

		#region Layout figures

		internal bool HeaderIsInsideBorder
		{
			get { return this.HeaderPositionResolved == GroupBoxHeaderPosition.TopInsideBorder; }
		}

		internal bool HeaderIsOutsideBorder
		{
			get { return this.HeaderPositionResolved == GroupBoxHeaderPosition.TopOutsideBorder; }
		}

		/// <summary>All header positions are along the top edge.</summary>
		internal bool HeaderIsHorizontal
		{
			get { return this.HeaderPositionResolved != GroupBoxHeaderPosition.Default; }
		}

		internal int HeaderInsideBorderOffset
		{
			get { return 2; }
		}

		internal int HeaderOutsideBorderOffset
		{
			get { return 2; }
		}

		internal int BorderWidth
		{
			get
			{
				switch (this.BorderStyleResolved)
				{
					case GroupBoxBorderStyle.None:
						return 0;
					case GroupBoxBorderStyle.HeaderDoubleSolid:
					case GroupBoxBorderStyle.Header3D:
					case GroupBoxBorderStyle.ParallelDoubleSolid:
					case GroupBoxBorderStyle.Parallel3D:
					case GroupBoxBorderStyle.RectangularDoubleSolid:
					case GroupBoxBorderStyle.Rectangular3D:
						return 2;
					default:
						return 1;
				}
			}
		}

		#endregion

		#region State

		internal bool IsInitializing
		{
			get { return this.initializing > 0; }
		}

		internal bool IsDesignMode
		{
			get { return this.DesignMode; }
		}

		/// <summary>No expansion events are raised while a designer loads the form.</summary>
		internal bool SuppressExpansionEvents
		{
			get
			{
				IDesignerHost host = this.GetService(typeof(IDesignerHost)) as IDesignerHost;
				return host != null && host.Loading;
			}
		}

		protected internal virtual bool HasExpansionIndicator
		{
			get { return false; }
		}

		internal GroupBoxUIElement ControlUIElement
		{
			get
			{
				if (this.uiElement == null)
					this.uiElement = new GroupBoxUIElement(this);
				return this.uiElement;
			}
		}

		internal GroupBoxUIElement UIElement
		{
			get { return this.ControlUIElement; }
		}

		internal SubObjectPropChangeEventHandler SubObjectPropChangeHandler
		{
			get
			{
				if (this.subObjectPropChangeHandler == null)
					this.subObjectPropChangeHandler = delegate(object subObject) { this.OnLookChanged(); };
				return this.subObjectPropChangeHandler;
			}
		}

		internal void NotifyPropChange(GroupBoxPropertyIds propertyId)
		{
			this.OnLookChanged();
		}

		private void OnLookChanged()
		{
			if (this.IsInitializing)
				return;
			this.ControlUIElement.DirtyChildElements(true);
			this.Invalidate();
			this.PerformLayout();
			this.RefreshPanel();
		}

		/// <summary>Header appearance: the control's appearance fills what is still requested.</summary>
		internal virtual void ResolveHeaderAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			if (this.appearanceHolder != null && this.appearanceHolder.HasAppearance)
				this.appearanceHolder.Appearance.MergeData(ref appearance, ref requestedProps);
		}

		internal void ResolveAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			if (this.appearanceHolder != null && this.appearanceHolder.HasAppearance)
				this.appearanceHolder.Appearance.MergeData(ref appearance, ref requestedProps);
		}

		#endregion

		#region Initialization

		void ISupportInitialize.BeginInit()
		{
			this.initializing++;
		}

		void ISupportInitialize.EndInit()
		{
			if (this.initializing > 0 && --this.initializing == 0)
				this.OnEndInit();
		}

		protected virtual void OnEndInit()
		{
			this.OnLookChanged();
		}

		#endregion

		#region Overrides

		/// <summary>Children are laid out in the area below the header, inside the border.</summary>
		public override Rectangle DisplayRectangle
		{
			get
			{
				this.ControlUIElement.VerifyChildElements(true);
				return this.ControlUIElement.ContentRect;
			}
		}

		protected override void OnResize(EventArgs e)
		{
			this.ControlUIElement.DirtyChildElements(true);
			base.OnResize(e);
		}

		protected override void OnTextChanged(EventArgs e)
		{
			this.OnLookChanged();
			base.OnTextChanged(e);
		}

		protected override void OnFontChanged(EventArgs e)
		{
			this.OnLookChanged();
			base.OnFontChanged(e);
		}

		protected override void OnEnabledChanged(EventArgs e)
		{
			this.Invalidate();
			base.OnEnabledChanged(e);
		}

		protected override void OnPaintBackground(PaintEventArgs e)
		{
			AppearanceData data = new AppearanceData();
			AppearancePropFlags flags = AppearancePropFlags.BackColor;
			this.ResolveAppearance(ref data, ref flags);
			Color back = data.BackColor;
			if (back.IsEmpty && this.ViewStyleResolved == GroupBoxViewStyle.Office2003)
				back = SystemColors.GradientInactiveCaption;
			else if (back.IsEmpty && this.ViewStyleResolved == GroupBoxViewStyle.VisualStudio2005)
				back = SystemColors.ControlLight;
			if (back.IsEmpty)
			{
				base.OnPaintBackground(e);
				return;
			}
			using (SolidBrush brush = new SolidBrush(back))
				e.Graphics.FillRectangle(brush, this.ClientRectangle);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			this.ControlUIElement.VerifyChildElements(true);
			this.ControlUIElement.Draw(e.Graphics);
			base.OnPaint(e);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			if (e.Button != MouseButtons.Left)
				return;
			Infragistics.Win.UIElement element = this.ControlUIElement.ElementFromPoint(e.Location);
			if (element != null)
				element.OnClick();
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			this.SetHeaderHot(this.ControlUIElement.Header.Contains(e.Location, false));
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			this.SetHeaderHot(false);
		}

		private void SetHeaderHot(bool hot)
		{
			if (hot != this.headerHot)
			{
				this.headerHot = hot;
				this.ControlUIElement.Header.Invalidate();
			}
		}

		/// <summary>Whether the designer lets a click at the client point through to the control.</summary>
		protected virtual bool IsPointDesignTimeActive(Point pt)
		{
			return false;
		}

		/// <summary>Repaints the embedded panel, if there is one.</summary>
		protected virtual void RefreshPanel()
		{
		}

		protected override AccessibleObject CreateAccessibilityInstance()
		{
			return new GroupBoxAccessibleObject(this);
		}

		#endregion

		/// <summary>Accessibility information of a group box: a grouping named by its Text.</summary>
		protected class GroupBoxAccessibleObject : ControlAccessibleObject
		{
			public GroupBoxAccessibleObject(UltraGroupBox groupBox) : base(groupBox)
			{
			}

			public override AccessibleRole Role
			{
				get { return AccessibleRole.Grouping; }
			}
		}
	}
}
