#region Using directives

using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Reflection;
using ComponentModel = System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.IO;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Infragistics.Win;
using Infragistics.Shared;
using Infragistics.Win.Misc;

#endregion // Using directives

namespace Infragistics.Win.Misc
{
	/// <summary>
	/// An UltraGroupBox with Panel autocreated and embedded and with added expansion functionality.
	/// </summary>
	[DefaultEvent("ExpandedStateChanging")]
	[Designer(typeof(Infragistics.Win.Misc.Design.UltraExpandableGroupBoxDesigner))]
	[LicenseProvider(typeof(UltraLicenseProvider))]
	[UltraLicense("UltraExpandableGroupBox")]
	[ToolboxBitmap(typeof(UltraExpandableGroupBox), "GroupBox.UltraExpandableGroupBox.bmp")]
	public class UltraExpandableGroupBox : UltraGroupBox, Infragistics.Shared.IUltraLicensedComponent
	{
		#region Private Members

		private bool expanded = true;
		private Size expandedSize = Size.Empty;
		private GroupBoxExpansionIndicator expansionIndicator = GroupBoxExpansionIndicator.Near;
		private Image expansionIndicatorCollapsedCustom = null;
		private Image expansionIndicatorCollapsedDefault = null;
		private Image expansionIndicatorExpandedCustom = null;
		private Image expansionIndicatorExpandedDefault = null;
		private GroupBoxHeaderClickAction headerClickAction = GroupBoxHeaderClickAction.Default;
		private AppearanceHolder headerCollapsedAppearanceHolder = null;
		private AppearanceHolder headerExpandedAppearanceHolder = null;
		private AppearanceHolder headerHotTrackingAppearanceHolder = null;
		private bool hotTracking = false;
		private UltraExpandableGroupBoxPanel panel = null;
		private bool showFocus = true;
		private DefaultableBoolean isExpandedWhileInitializing = DefaultableBoolean.Default;

		#endregion // Private Members

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="UltraExpandableGroupBox"/> class.
		/// </summary>
		public UltraExpandableGroupBox()
		{
			// Need to explicitly turn this on since we derive from a base class where it's hidden.
			//
			this.TabStop = true;

			// Selectable together with TabStop lets the box take keyboard focus, which Space,
			// Enter and the focus cue depend on.
			this.SetStyle( ControlStyles.Selectable, true );
		}
		#endregion // Constructor

		#region Non-Browsable Properties

		#region BorderStyleResolved

		/// <summary>
		/// Returns the border style that is in effect for this control.
		/// </summary>
		public override GroupBoxBorderStyle BorderStyleResolved
		{
			// The collapsed styles map each full-border style to its header-only equivalent, or to
			// the rectangular form when the header sits inside the border, so the collapsed strip
			// still draws a closed outline.
			get
			{
				GroupBoxBorderStyle baseStyle = base.BorderStyleResolved;

				// For an expanded group box, no need to do anything special.
				//
				if ( this.Expanded == true )
					return base.BorderStyleResolved;

				// If we are not expanded, we want to exclude certain styles,
				// and use certain styles instead.
				//

				if ( baseStyle == GroupBoxBorderStyle.Header3D ||
					 baseStyle == GroupBoxBorderStyle.HeaderDoubleSolid ||
					 baseStyle == GroupBoxBorderStyle.HeaderSolid ||
					 baseStyle == GroupBoxBorderStyle.None )
					return baseStyle;

				// Same as Header3D/HeaderSolid except it should have a border around everything.
				//
				if ( baseStyle == GroupBoxBorderStyle.Parallel3D ||
					 baseStyle == GroupBoxBorderStyle.Rectangular3D  )
				{
					if ( this.HeaderIsInsideBorder == true )
						return GroupBoxBorderStyle.Rectangular3D;

					return GroupBoxBorderStyle.Header3D;
				}

				if ( baseStyle == GroupBoxBorderStyle.ParallelDoubleSolid ||
					 baseStyle == GroupBoxBorderStyle.RectangularDoubleSolid )
				{
					if ( this.HeaderIsInsideBorder == true )
						return GroupBoxBorderStyle.RectangularDoubleSolid;
					
					return GroupBoxBorderStyle.HeaderDoubleSolid;
				}

				if ( baseStyle == GroupBoxBorderStyle.ParallelSolid ||
					 baseStyle == GroupBoxBorderStyle.RectangularSolid )
				{
					if ( this.HeaderIsInsideBorder == true )
						return GroupBoxBorderStyle.RectangularSolid;
					
					return GroupBoxBorderStyle.HeaderSolid;
				}
	
				// For a Rounded border style, no header only style available--
				// use either a rounded rect (if view style is Office2000) or 
				// a rect (for other view styles).
				//
				if ( baseStyle == GroupBoxBorderStyle.Rounded )
				{
					if ( this.HeaderIsInsideBorder == true )
					{
						// Only Office2000 and Default draw a rounded rectangle; any other view
						// style falls back to a solid rectangle.
						if ( this.ViewStyle==GroupBoxViewStyle.Office2000 || this.ViewStyle==GroupBoxViewStyle.Default )
							return GroupBoxBorderStyle.Rounded;

						return GroupBoxBorderStyle.RectangularSolid;
					}

					return GroupBoxBorderStyle.HeaderSolid;
				}

				// If we haven't returned yet, use this as the default.
				//
				return GroupBoxBorderStyle.Header3D;
			}
		}

		#endregion BorderStyleResolved

		#region Controls

		/// <summary>
		/// Container for members of an <see cref="ControlUIElement"/>.
		/// </summary>
		public new ControlCollection Controls
		{
			get
			{
				return base.Controls;
			}
		}

		#endregion Controls

		#region Expanded

		/// <summary>
		/// Returns/sets whether this instance is expanded.
		/// </summary>
		[LocalizedDescription("LD_UltraExpandableGroupBox_P_Expanded")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(true)]
		[RefreshProperties(RefreshProperties.Repaint)]
		public bool Expanded 
		{
			get
			{
				return this.expanded;
			}
			set
			{
				// While initializing, the requested state is only recorded; it is applied later by
				// SetExpandedStateOnceControlIsCreatedAndInitialized, so no events fire, no size
				// is stored and the panel is not touched until the control exists and EndInit has
				// run.
				if ( this.IsInitializing )
				{
					this.isExpandedWhileInitializing = value ? DefaultableBoolean.True : DefaultableBoolean.False;
					return;
				}

				if ( value != this.expanded )
				{
					if ( this.SuppressExpansionEvents == false )
					{
						// A handler that sets Cancel stops the change before any state, size or
						// panel visibility is touched, and ExpandedStateChanged is then not
						// raised.
						System.ComponentModel.CancelEventArgs e = new System.ComponentModel.CancelEventArgs();
						this.FireEvent( GroupBoxEventId.ExpandedStateChanging, e );

						if ( e.Cancel == true )
							return;
					}

					// If we're not expanded, store the expanded size of this control.
					//
					if ( value == false && this.isExpandedWhileInitializing == DefaultableBoolean.Default )
						this.ExpandedSize = this.Size;
					
					// The field has to change before SetPanelVisibility and ModifyControlSize,
					// because ModifyControlSize reads Expanded to choose between restoring
					// ExpandedSize and shrinking to the header.
					this.expanded = value;

					this.SetPanelVisibility( value );

					this.ModifyControlSize( );

					// We need to dirty the children and verify their positions.
					//
					this.ControlUIElement.DirtyChildElements(true);
					this.ControlUIElement.VerifyChildElements(true);

					if (this.SuppressExpansionEvents == false)
					{
						this.PerformLayout();
					}

					this.NotifyPropChange( GroupBoxPropertyIds.Expanded );

					if ( this.SuppressExpansionEvents == false )
						this.FireEvent( GroupBoxEventId.ExpandedStateChanged, EventArgs.Empty );
				}
			}
		}

		#endregion Expanded

		#region ExpandedSize

		/// <summary>
		/// Returns/sets the size to be used when this instance is expanded.
		/// </summary>
		[Browsable( false )]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public Size ExpandedSize 
		{
			get
			{
				return this.expandedSize;
			}
			set
			{
				this.expandedSize = value;
			}
		}

		#endregion ExpandedSize

		#region ExpansionIndicator

		/// <summary>
		/// Specifies where under certain <see cref="GroupBoxViewStyle"/>s should an image indicating the <see cref="Expanded"/> state of the <see cref="UltraExpandableGroupBox"/> be displayed.
		/// </summary>
		[LocalizedDescription("LD_UltraExpandableGroupBox_P_ExpansionIndicator")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue( GroupBoxExpansionIndicator.Near )]
		[RefreshProperties(RefreshProperties.Repaint)]
		public GroupBoxExpansionIndicator ExpansionIndicator
		{
			get
			{
				return this.expansionIndicator;
			}

			set
			{
				if ( value != this.ExpansionIndicator )
				{
					GroupBoxUtil.ValidateEnumValue( typeof(GroupBoxExpansionIndicator), value );

					this.expansionIndicator = value;
					
					// We need to re-create the UIElement tree to display or hide the indicator 
					// when we change this setting.
					//
					if ( this.IsInitializing == false )
						this.ControlUIElement.DirtyChildElements( true );

					this.NotifyPropChange( GroupBoxPropertyIds.ExpansionIndicator );
				}
			}
		}

		#endregion ExpansionIndicator

		#region ExpansionIndicatorCollapsed

		/// <summary>
		/// Indicates the expansion indicator to use when the <see cref="Expanded"/> property is false and the <see cref="UltraExpandableGroupBox"/> is not using the default image for a <see cref="Expanded"/> state indicator.
		/// </summary>
		[LocalizedDescription("LD_UltraExpandableGroupBox_P_ExpansionIndicatorCollapsed")]
		[LocalizedCategory("LC_Appearance")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public Image ExpansionIndicatorCollapsed
		{
			get
			{
				return this.expansionIndicatorCollapsedCustom;
			}
			set
			{
				if ( value != this.ExpansionIndicatorCollapsed )
				{
					this.expansionIndicatorCollapsedCustom = value;

					if ( this.IsInitializing == false )
						this.ControlUIElement.DirtyChildElements( true );

					this.NotifyPropChange( GroupBoxPropertyIds.ExpansionIndicatorCollapsed );
				}
			}
		}
		
		/// <summary>
		/// Indicates whether the <see cref="ExpansionIndicatorCollapsed"/> property has been set.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasExpansionIndicatorCollapsed
		{
			get
			{
				return this.expansionIndicatorCollapsedCustom != null;
			}
		}
		
		/// <summary>
		/// WinForms designer optimization to determine whether the <see cref="ExpansionIndicatorCollapsed"/> should be serialized.
		/// </summary>
		/// <returns>True if the <see cref="ExpansionIndicatorCollapsed"/> property has been set.</returns>
		protected bool ShouldSerializeExpansionIndicatorCollapsed()
		{
			return this.HasExpansionIndicatorCollapsed;
		}

		/// <summary>
		/// Resets the <see cref="ExpansionIndicatorCollapsed"/> back to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetExpansionIndicatorCollapsed()
		{
			if ( this.HasExpansionIndicatorCollapsed == true )
			{
				this.expansionIndicatorCollapsedCustom = null;

				// You also need to refresh the UIElement to make sure it uses the changed value.
				//
				if ( this.UIElement != null )
					this.UIElement.DirtyChildElements(true);

				this.NotifyPropChange( GroupBoxPropertyIds.ExpansionIndicatorCollapsed );
			}
		}
		#endregion ExpansionIndicatorCollapsed

		#region ExpansionIndicatorExpanded

		/// <summary>
		/// Indicates the expansion indicator to use when the <see cref="Expanded"/> property is true and the <see cref="UltraExpandableGroupBox"/> is not using the default image for a <see cref="Expanded"/> state indicator.
		/// </summary>
		[RefreshProperties(RefreshProperties.Repaint)]
		[LocalizedDescription("LD_UltraExpandableGroupBox_P_ExpansionIndicatorExpanded")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		public Image ExpansionIndicatorExpanded
		{
			get
			{
				return this.expansionIndicatorExpandedCustom;
			}
			set
			{
				if ( value != this.ExpansionIndicatorExpanded )
				{
					this.expansionIndicatorExpandedCustom = value;
					
					if ( this.IsInitializing == false )
						this.ControlUIElement.DirtyChildElements( true );

					this.NotifyPropChange( GroupBoxPropertyIds.ExpansionIndicatorExpanded );
				}
			}
		}
		
		/// <summary>
		/// Indicates whether the <see cref="ExpansionIndicatorExpanded"/> property has been set.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasExpansionIndicatorExpanded
		{
			get
			{
				return this.expansionIndicatorExpandedCustom != null;
			}
		}
		
		/// <summary>
		/// WinForms designer optimization to determine whether the <see cref="ExpansionIndicatorExpanded"/> should be serialized.
		/// </summary>
		/// <returns>True if the <see cref="ExpansionIndicatorExpanded"/> property has been set.</returns>
		protected bool ShouldSerializeExpansionIndicatorExpanded()
		{
			return this.HasExpansionIndicatorExpanded;
		}

		/// <summary>
		/// Resets the <see cref="ExpansionIndicatorExpanded"/> back to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetExpansionIndicatorExpanded()
		{
			if ( this.HasExpansionIndicatorExpanded == true )
			{
				this.expansionIndicatorExpandedCustom = null;

				// You also need to refresh the UIElement to make sure it uses the changed value.
				//
				if ( this.UIElement != null )
					this.UIElement.DirtyChildElements(true);

				this.NotifyPropChange( GroupBoxPropertyIds.ExpansionIndicatorExpanded );
			}
		}

		#endregion ExpansionIndicatorExpanded

		#region HeaderClickAction

		/// <summary>
		/// Returns/sets a value indicating what action the control should take when the header is clicked.
		/// </summary>
		[LocalizedDescription("LD_UltraExpandableGroupBox_P_HeaderClickAction")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue( GroupBoxHeaderClickAction.Default )]
		[RefreshProperties(RefreshProperties.Repaint)]
		public GroupBoxHeaderClickAction HeaderClickAction
		{
			get
			{
				return this.headerClickAction;
			}
			set
			{
				GroupBoxUtil.ValidateEnumValue( typeof(GroupBoxHeaderClickAction), value );

				this.headerClickAction = value;

				this.NotifyPropChange( GroupBoxPropertyIds.HeaderClickAction );
			}
		}

		/// <summary>
		/// Returns a value indicating what action the control should take when the header is clicked, taking into consideration both the <see cref="UltraExpandableGroupBox.HeaderClickAction"/> and <see cref="ExpansionIndicator"/> properties.
		/// </summary>
		[Browsable( false )]
		public GroupBoxHeaderClickAction HeaderClickActionResolved
		{
			get
			{
				// If headerClickAction is set to Default, delegate to the expansionIndicator value.
				// This helps with backward compatibility policy as well.
				if (this.HeaderClickAction != GroupBoxHeaderClickAction.Default)
					return this.HeaderClickAction;

				if (this.ExpansionIndicator == GroupBoxExpansionIndicator.None)
					return GroupBoxHeaderClickAction.ToggleExpansion;
				else if (this.ExpansionIndicator == GroupBoxExpansionIndicator.Far || this.ExpansionIndicator == GroupBoxExpansionIndicator.Default)
					return GroupBoxHeaderClickAction.None;
				else
					return GroupBoxHeaderClickAction.None;
			}
		}

		#endregion HeaderClickAction

		#region HeaderCollapsedAppearance

		/// <summary>
		/// Applies to the <see cref="UltraExpandableGroupBox"/> when its <see cref="Expanded"/> property is False.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraExpandableGroupBox_P_HeaderCollapsedAppearance")]
		public AppearanceBase HeaderCollapsedAppearance 
		{
			get
			{
				if ( this.headerCollapsedAppearanceHolder == null )
					this.headerCollapsedAppearanceHolder = GroupBoxUtil.CreateAppearanceHolder( this.SubObjectPropChangeHandler );

				return this.headerCollapsedAppearanceHolder.Appearance;
			}
			set
			{
				if (GroupBoxUtil.ShouldUseNewAppearance(this.headerCollapsedAppearanceHolder, value))
				{
					if ( this.headerCollapsedAppearanceHolder == null )
						this.headerCollapsedAppearanceHolder = GroupBoxUtil.CreateAppearanceHolder( this.SubObjectPropChangeHandler );

					this.headerCollapsedAppearanceHolder.Appearance = value;
					this.NotifyPropChange( GroupBoxPropertyIds.HeaderCollapsedAppearance );
				}
			}
		}
		
		/// <summary>
		/// Indicates whether the <see cref="AppearanceBase"/> is currently being used.
		/// </summary>
		[ Browsable( false ),
		  DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public bool HasHeaderCollapsedAppearance
		{
			get
			{
				return this.headerCollapsedAppearanceHolder != null &&
					   this.headerCollapsedAppearanceHolder.HasAppearance == true;
			}
		}
		
		/// <summary>
		/// WinForms designer optimization for appearance objects.
		/// </summary>
		/// <remarks>
		/// <br />This method returns a boolean value that indicates 
		/// whether the <see cref="HeaderCollapsedAppearance"/> property
		/// should be persisted in InitializeComponent code.
		/// </remarks>
		/// <returns>True if the <see cref="HeaderCollapsedAppearance"/> property should be serialized.</returns>
		protected bool ShouldSerializeHeaderCollapsedAppearance()
		{
			return this.HasHeaderCollapsedAppearance &&
				this.headerCollapsedAppearanceHolder.ShouldSerialize();
		}
		
		/// <summary>
		/// Resets the <see cref="HeaderCollapsedAppearance"/> back to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetHeaderCollapsedAppearance()
		{
			if ( this.HasHeaderCollapsedAppearance )
			{
				this.headerCollapsedAppearanceHolder.Reset();

				// You also need to refresh the UIElement to make sure it uses the changed value.
				//
				if ( this.UIElement != null )
					this.UIElement.DirtyChildElements( true );

				this.NotifyPropChange( GroupBoxPropertyIds.HeaderCollapsedAppearance );
			}
		}
		#endregion HeaderCollapsedAppearance

		#region HeaderExpandedAppearance

		/// <summary>
		/// Applies to the <see cref="UltraExpandableGroupBox"/> when its <see cref="Expanded"/> property is True.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraExpandableGroupBox_P_HeaderExpandedAppearance")]
		public AppearanceBase HeaderExpandedAppearance 
		{
			get
			{
				if ( this.headerExpandedAppearanceHolder == null )
					this.headerExpandedAppearanceHolder = GroupBoxUtil.CreateAppearanceHolder( this.SubObjectPropChangeHandler );

				return this.headerExpandedAppearanceHolder.Appearance;
			}
			set
			{
				if (GroupBoxUtil.ShouldUseNewAppearance(this.headerExpandedAppearanceHolder, value))
				{
					if ( this.headerExpandedAppearanceHolder == null )
						this.headerExpandedAppearanceHolder = GroupBoxUtil.CreateAppearanceHolder( this.SubObjectPropChangeHandler );

					this.headerExpandedAppearanceHolder.Appearance = value;
					this.NotifyPropChange( GroupBoxPropertyIds.HeaderExpandedAppearance );
				}
			}
		}
		
		/// <summary>
		/// Indicates whether the <see cref="AppearanceBase"/> is currently being used.
		/// </summary>
		[ Browsable( false ),
		  DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public bool HasHeaderExpandedAppearance
		{
			get
			{
				return this.headerExpandedAppearanceHolder != null &&
					   this.headerExpandedAppearanceHolder.HasAppearance == true;
			}
		}
		
		/// <summary>
		/// WinForms designer optimization for appearance objects.
		/// </summary>
		/// <remarks>
		/// <br />This method returns a boolean value that indicates 
		/// whether the <see cref="HeaderExpandedAppearance"/> property
		/// should be persisted in InitializeComponent code.
		/// </remarks>
		/// <returns>True if the <see cref="HeaderExpandedAppearance"/> property should be serialized.</returns>
		protected bool ShouldSerializeHeaderExpandedAppearance()
		{
			return this.HasHeaderExpandedAppearance &&
				this.headerExpandedAppearanceHolder.ShouldSerialize();
		}
		
		/// <summary>
		/// Resets the <see cref="HeaderExpandedAppearance"/> back to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetHeaderExpandedAppearance()
		{
			if ( this.HasHeaderExpandedAppearance )
			{
				this.headerExpandedAppearanceHolder.Reset();

				// You also need to refresh the UIElement to make sure it uses the changed value.
				//
				if ( this.UIElement != null )
					this.UIElement.DirtyChildElements( true );

				this.NotifyPropChange( GroupBoxPropertyIds.HeaderExpandedAppearance );
			}
		}
		#endregion HeaderExpandedAppearance

		#region HeaderHotTrackingAppearance

		/// <summary>
		/// Applies to the <see cref="UltraExpandableGroupBox"/> when its <see cref="HotTracking"/> property is True and the mouse is over the header.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraExpandableGroupBox_P_HeaderHotTrackingAppearance")]
		public AppearanceBase HeaderHotTrackingAppearance 
		{
			get
			{
				if ( this.headerHotTrackingAppearanceHolder == null )
					this.headerHotTrackingAppearanceHolder = GroupBoxUtil.CreateAppearanceHolder( this.SubObjectPropChangeHandler );

				return this.headerHotTrackingAppearanceHolder.Appearance;
			}
			set
			{
				if (GroupBoxUtil.ShouldUseNewAppearance(this.headerHotTrackingAppearanceHolder, value))
				{
					if ( this.headerHotTrackingAppearanceHolder == null )
						this.headerHotTrackingAppearanceHolder = GroupBoxUtil.CreateAppearanceHolder( this.SubObjectPropChangeHandler );

					this.headerHotTrackingAppearanceHolder.Appearance = value;
					this.NotifyPropChange( GroupBoxPropertyIds.HeaderHotTrackingAppearance );
				}
			}
		}
		
		/// <summary>
		/// Indicates whether the <see cref="AppearanceBase"/> is currently being used.
		/// </summary>
		[ Browsable( false ),
		  DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public bool HasHeaderHotTrackingAppearance
		{
			get
			{
				return this.headerHotTrackingAppearanceHolder != null &&
					   this.headerHotTrackingAppearanceHolder.HasAppearance == true;
			}
		}
		
		/// <summary>
		/// WinForms designer optimization for appearance objects.
		/// </summary>
		/// <remarks>
		/// <br />This method returns a boolean value that indicates 
		/// whether the <see cref="HeaderHotTrackingAppearance"/> property
		/// should be persisted in InitializeComponent code.
		/// </remarks>
		/// <returns>True if the <see cref="HeaderHotTrackingAppearance"/> property should be serialized.</returns>
		protected bool ShouldSerializeHeaderHotTrackingAppearance()
		{
			return this.HasHeaderHotTrackingAppearance &&
				this.headerHotTrackingAppearanceHolder.ShouldSerialize();
		}
		
		/// <summary>
		/// Resets the <see cref="HeaderHotTrackingAppearance"/> back to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetHeaderHotTrackingAppearance()
		{
			if ( this.HasHeaderHotTrackingAppearance )
			{
				this.headerHotTrackingAppearanceHolder.Reset();

				// You also need to refresh the UIElement to make sure it uses the changed value.
				//
				if ( this.UIElement != null )
					this.UIElement.DirtyChildElements( true );

				this.NotifyPropChange( GroupBoxPropertyIds.HeaderHotTrackingAppearance );
			}
		}
		#endregion HeaderHotTrackingAppearance		
		
		#region HeaderPositionResolved

		/// <summary>
		/// Returns the GroupBoxHeaderPosition value that is in effect for this control.
		/// </summary>
		[Browsable(false)]
		public override GroupBoxHeaderPosition HeaderPositionResolved
		{
			get 
			{
				return base.HeaderPositionResolved;
			}
		}
		
		#endregion HeaderPositionResolved

		#region HotTracking

		/// <summary>
		/// Returns/sets whether the <see cref="UltraExpandableGroupBox"/> should use appearance settings specified within the <see cref="HeaderHotTrackingAppearance"/> property when the mouse is over a portion of the header.
		/// </summary>
		[LocalizedDescription("LD_UltraExpandableGroupBox_P_HotTracking")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue( false )]
		[RefreshProperties( RefreshProperties.Repaint )]
		public bool HotTracking
		{
			get
			{
				return this.hotTracking;
			}

			set
			{
				if ( value != this.hotTracking )
				{
					this.hotTracking = value;

					if ( this.IsInitializing == false )
						this.ControlUIElement.DirtyChildElements( true );

					this.NotifyPropChange( GroupBoxPropertyIds.HotTracking );
				}
			}
		}

		#endregion HotTracking

		#region Panel

		/// <summary>
		/// Gets the auto-embedded panel.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public UltraExpandableGroupBoxPanel	Panel
		{
			get
			{
				return this.panel;
			}
		}
		#endregion Panel

		#region ShowFocus

		/// <summary>
		/// Specifies whether to show the control's when it has focus. Refer to <see cref="UltraExpandableGroupBox"/> remarks for important details about viewstyles that do not support showing this kind of focus.
		/// </summary>
		[LocalizedDescription("LD_UltraExpandableGroupBox_P_ShowFocus")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue( true )]
		[RefreshProperties( RefreshProperties.Repaint )]
		public bool ShowFocus
		{
			get
			{
				return this.showFocus;
			}

			set
			{
				if ( value != this.showFocus )
				{
					this.showFocus = value;

					if ( this.IsInitializing == false )
					{
						this.ControlUIElement.DirtyChildElements( true );
						this.ControlUIElement.VerifyChildElements( true );
					}						

					this.NotifyPropChange( GroupBoxPropertyIds.ShowFocus );
				}
			}
		}

		#endregion ShowFocus

		/// <summary>
		/// Gets or sets a value indicating whether the user can give the focus to this control using the <![CDATA[TAB]]> key.
		/// </summary>
		[DefaultValue( true )]
		[Browsable( true ), EditorBrowsable( EditorBrowsableState.Always )]
		public new bool TabStop 
		{
			get
			{
				return base.TabStop;
			}
			set
			{
				base.TabStop = value;
			}
		}

		#region ViewStyle

		/// <summary>
		/// Returns/sets the value which specifies the looks of the <see cref="UltraExpandableGroupBox"/> and its header.
		/// </summary>
		public override GroupBoxViewStyle ViewStyle
		{
			get
			{
				return base.ViewStyle;
			}
			set
			{
				// When the view style was changed, invalidate the default expansion indicator
				// images if they had been loaded already.
				// 
				if (null != this.expansionIndicatorCollapsedDefault)
				{
					this.expansionIndicatorCollapsedDefault.Dispose();
					this.expansionIndicatorCollapsedDefault = null;
				}
				if (null != this.expansionIndicatorExpandedDefault)
				{
					this.expansionIndicatorExpandedDefault.Dispose();
					this.expansionIndicatorExpandedDefault = null;
				}

				base.ViewStyle = value;
			}
		}
		#endregion ViewStyle

		#endregion Non-Browsable Properties

		#region Non-Browsable Events

		#region ExpandedStateChanged

		/// <summary>
		/// Invoked after the <see cref="Expanded"/> value has been changed.
		/// </summary>
		[LocalizedDescription( "LD_UltraExpandableGroupBox_E_ExpandedStateChanged" )]
		[LocalizedCategory( "LC_Action" )]

		public event System.EventHandler ExpandedStateChanged;

		#endregion ExpandedStateChanged

		#region ExpandedStateChanging

		/// <summary>
		/// Invoked before the <see cref="Expanded"/> value is changed.
		/// </summary>
		[LocalizedDescription( "LD_UltraExpandableGroupBox_E_ExpandedStateChanging" )]
		[LocalizedCategory( "LC_Action" )]

		public event System.ComponentModel.CancelEventHandler ExpandedStateChanging;

		#endregion ExpandedStateChanging

		#endregion Non-Browsable Events

		#region Initializations

		/// <summary>
		/// Constructs the <see cref="ControlCollection "/>.
		/// </summary>
		/// <returns></returns>
		protected override ControlCollection CreateControlsInstance()
		{
			// The custom collection is created here so that child controls are handled by
			// ExpandableGroupBoxControlCollection, which is not shown.
			return new ExpandableGroupBoxControlCollection( this );
		}
		#endregion Initializations

		#region Overrides

		#region Dispose

		/// <summary>
		/// Releases all resources used by this control
		/// </summary>
		/// <param name="disposing">True = release managed and unmanaged code, false = release unmanaged code only</param>
		protected override void Dispose(bool disposing)
		{
			if ( disposing )
			{
				// Only the default images are disposed, since they were created here. Custom
				// images belong to whoever assigned them.
				if (null != this.expansionIndicatorCollapsedDefault)
				{
					this.expansionIndicatorCollapsedDefault.Dispose();
					this.expansionIndicatorCollapsedDefault = null;
				}
				if (null != this.expansionIndicatorExpandedDefault)
				{
					this.expansionIndicatorExpandedDefault.Dispose();
					this.expansionIndicatorExpandedDefault = null;
				}
			}

			base.Dispose(disposing);
		}
		#endregion Dispose

		#region IsPointDesignTimeActive

		/// <summary>
		/// Returns true if the design-time clicking and dragging of child controls is to be
		/// permitted for the specified client point.
		/// </summary>
		/// <param name="pt">Client point.</param>
		/// <returns>True if the design-time clicking and dragging of child controls is to be
		/// permitted for the specified client point, false otherwise.</returns>
		protected override bool IsPointDesignTimeActive( Point pt )
		{
			if ( this.UIElement != null )
			{
				UIElement element = this.UIElement.ElementFromPoint( pt );

				// Clicks on the expansion indicator stay active at design time so the box can be
				// toggled in the designer.
				if ( element != null && element.GetAncestor( typeof( GroupBoxExpansionIndicatorUIElement ) ) != null )
					return true;
			}

			return false;
		}
		#endregion IsPointDesignTimeActive

		#region OnCreateControl

		/// <summary>
		/// Called after the control has been created.
		/// </summary>
		protected override void OnCreateControl()
		{
			// When initializing, the container control is created in OnEndInit.
			//
			if ( this.IsInitializing == false )
				this.CreateContainerControl( );

			base.OnCreateControl();

			// If the expanded property was set while we were initializing, now is the time to
			// set the appropriate expanded state.
			//
			this.SetExpandedStateOnceControlIsCreatedAndInitialized();
		}
		#endregion OnCreateControl

		#region OnEndInit

		/// <summary>
		/// Callback sent to a control when BeginInit has been invoked and now is the time to perform other initializations on the control that had been deferred till all other controls have been initialzed.
		/// </summary>
		protected override void OnEndInit()
		{
			this.CreateContainerControl();

			// If the expanded property was set while we were initializing, now is the time to
			// set the appropriate expanded state.
			//
			this.SetExpandedStateOnceControlIsCreatedAndInitialized();

			base.OnEndInit();
		}
		#endregion OnEndInit

		#region OnExpandedStateChanged

		/// <summary>
		/// Raises the ExpandedStateChanged event.
		/// </summary>
		protected virtual void OnExpandedStateChanged( EventArgs e )
		{
			if ( this.ExpandedStateChanged != null )
				this.ExpandedStateChanged( this, e );
		}
		#endregion OnExpandedStateChanged

		#region OnExpandedStateChanging

		/// <summary>
		/// Raises the ExpandedStateChanging event.
		/// </summary>
		protected virtual void OnExpandedStateChanging( EventArgs e )
		{
			if ( this.ExpandedStateChanging != null )
				this.ExpandedStateChanging( this, e as System.ComponentModel.CancelEventArgs );
		}

		#endregion OnExpandedStateChanging

		#region OnGotFocus

		/// <summary>
		/// This virtual method is called when this element receives the focus.
		/// </summary>
		/// <param name="e">Event arguments</param>
		protected override void OnGotFocus(EventArgs e)
		{
			// The header is rebuilt only when a focus cue can appear, which requires ShowFocus and
			// a visible expansion indicator.
			if ( this.ShowFocus == true && this.ExpansionIndicator != GroupBoxExpansionIndicator.None &&
				this.UIElement != null && this.UIElement.Header != null )
			{
				this.UIElement.Header.DirtyChildElements(true);
			}

			base.OnGotFocus(e);
		}
		#endregion OnGotFocus

		#region OnKeyDown

		/// <summary>
		/// Raises the KeyDown event.
		/// </summary>
		protected override void OnKeyDown(System.Windows.Forms.KeyEventArgs e)
		{
			base.OnKeyDown(e);

			// Space or Enter toggles only when a KeyDown handler has not marked the key handled.
			if ( e.Handled == false )
			{
				if ( e.KeyCode == Keys.Space || e.KeyCode == Keys.Enter )
					this.Expanded = !this.Expanded;
			}
		}
		#endregion OnKeyDown

		#region OnLostFocus

		/// <summary>
		/// This virtual method is called when this element loses the focus.
		/// </summary>
		/// <param name="e">Event arguments</param>
		protected override void OnLostFocus( EventArgs e )		
		{
			if ( this.ShowFocus == true && this.ExpansionIndicator != GroupBoxExpansionIndicator.None &&
				this.UIElement != null && this.UIElement.Header != null )
			{
				this.UIElement.Header.DirtyChildElements(true);
			}

			base.OnLostFocus(e);
		}
		#endregion OnLostFocus

		#region OnResize

		/// <summary>
		/// Called when the control is resized.
		/// </summary>
		/// <param name="e">Event arguments.</param>
		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);

			// Store the size of this instance whenever it is resized.
			//
			if ( this.Expanded == false )
			{
				// Modify the control's size so that it stays collapsed to its header.
				//
				this.ModifyControlSize( );

				// ModifyControlSize has just reset the collapsed dimension, so only the other
				// dimension of Size reflects what the caller asked for.
				if ( this.HeaderIsHorizontal )
				{
					this.ExpandedSize = new Size( this.Size.Width, this.ExpandedSize.Height );
				}
				else
				{
					this.ExpandedSize = new Size( this.ExpandedSize.Width, this.Size.Height );
				}
			}
		}
		#endregion OnResize

		#region ProcessMnemonic

		/// <summary>
		/// Processes a mnemonic character.
		/// </summary>
		/// <param name="charCode">The character to process.</param>
		/// <returns>true if the character was processed as a mnemonic by the control; otherwise, false.</returns>
		protected override bool ProcessMnemonic(char charCode)
		{
			// Returning false here lets other controls process the mnemonic.
			if ( !this.UseMnemonic || !this.Enabled || !this.Visible )
				return false;

			if ( Control.IsMnemonic(charCode, this.Text) )
			{
				// The state toggles only when focus actually arrived. Returning true in either
				// case marks the mnemonic as consumed.
				if ( this.GiveFocus() == true )
				{
					// toggle expanded state
					this.Expanded = !this.Expanded;
				}

				// If the function returns true, 
				// the processing for a WM_SYSCHAR or 
				// WM_CHAR message can terminate and 
				// a beep signal should not be sent.
				// -----------------------------------
				return true;
			}

			return false;
		}
		#endregion ProcessMnemonic

		#region RefreshPanel

		/// <summary>
		/// Forces the owned panel to be redrawn.
		/// </summary>
		protected override void RefreshPanel( )
		{
			// Check for whether the control is being disposed after which
			// the panel instance will be null or the panel window handle will be
			// invalid.
			//
			if ( this.Panel != null && !this.Panel.Disposing )
				this.Panel.Invalidate( );
		}
		#endregion RefreshPanel

		#region DefaultSize

		/// <summary>
		/// The default size of the control.
		/// </summary>
		protected override Size DefaultSize
		{
			get
			{
				// This is the size used when no size is set, and therefore the ExpandedSize saved
				// by a collapse before any resize.
				return new Size( 200, 185 );
			}
		}

		#endregion //DefaultSize

		#region HasExpansionIndicator

		/// <summary>
		/// Returns True if this is an expandable instance.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		protected internal override bool HasExpansionIndicator
		{
			get
			{
				return this.ExpansionIndicator != GroupBoxExpansionIndicator.None;
			}
		}
		#endregion HasExpansionIndicator

		#endregion Overrides

		#region Methods

		#region FireEvent

		internal void FireEvent( GroupBoxEventId eventId, EventArgs args )
		{
			switch ( eventId )
			{
				case GroupBoxEventId.ExpandedStateChanged:
					this.OnExpandedStateChanged( args );
					break;

				case GroupBoxEventId.ExpandedStateChanging:
					this.OnExpandedStateChanging(args);
					break;
			}
		}
		#endregion FireEvent

		#region GiveFocus

		// Helper method which is called when the control needs to explicitly focus itself
		// by non-keyboard stuff like if the mouse is used.
		//
		// ---------------------------------------------------------------------------------------
		internal bool GiveFocus()
		{
			if ( this.CanFocus )
			{
				this.Focus();

				return this.Focused;
			}

			return false;
		}

		#endregion GiveFocus

		#region ResolveHeaderAppearance

		internal override void ResolveHeaderAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			// Merge in the hot-tracking appearance settings when the mouse is over the header.
			if (this.ShouldMergeHotTrackingAppearanceSettings)
			{
				// Hot tracking is merged first, so its set properties take priority over the
				// expanded or collapsed appearances, which are merged after it and, depending on
				// the flags, only fill what is still requested.
				this.HeaderHotTrackingAppearance.MergeData(ref appearance, ref requestedProps);

				// If hot tracking supplied no fore color, SystemColors.HotTrack is used, and
				// ForeColor is removed from the requested flags so the later merges cannot
				// override it.
				if ((requestedProps & AppearancePropFlags.ForeColor) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor))
				{
					appearance.ForeColor = SystemColors.HotTrack;
					requestedProps = requestedProps & (~AppearancePropFlags.ForeColor);
				}
			}

			// Merge in the correct header appearance collection.
			//
			if ( this.Expanded == true )
			{
				this.HeaderExpandedAppearance.MergeData( ref appearance, ref requestedProps );
			}
			else
			{
				this.HeaderCollapsedAppearance.MergeData( ref appearance, ref requestedProps );
			}

			base.ResolveHeaderAppearance(ref appearance, ref requestedProps);
		}
		#endregion ResolveHeaderAppearance

		#region ExpansionIndicatorCollapsedResolved
		
		internal System.Drawing.Image ExpansionIndicatorCollapsedResolved
		{
			get
			{
				// Custom expansion indicators take precedence.
				// 
				if (null != this.expansionIndicatorCollapsedCustom)
					return this.expansionIndicatorCollapsedCustom;

				// Only load when we need to
				if (null == this.expansionIndicatorCollapsedDefault)
					this.LoadDefaultCollapsedExpansionIndicatorImage();

				return expansionIndicatorCollapsedDefault;
			}
		}
		#endregion ExpansionIndicatorCollapsedResolved

		#region ExpansionIndicatorExpandedResolved

		internal System.Drawing.Image ExpansionIndicatorExpandedResolved
		{
			get
			{
				// Custom expansion indicators take precedence.
				// 
				if (null != this.expansionIndicatorExpandedCustom)
					return this.expansionIndicatorExpandedCustom;

				// Only load when we need to
				if (null == this.expansionIndicatorExpandedDefault)
					this.LoadDefaultExpandedExpansionIndicatorImage();

				return this.expansionIndicatorExpandedDefault;
			}
		}
		#endregion ExpansionIndicatorExpandedResolved

		#region ExpansionIndicatorImage

		/// <summary>
		/// Indicates the current expansion indicator as determined by the <see cref="Expanded"/> property and <see cref="UltraGroupBox.ViewStyle"/>.
		/// </summary>
		internal Image ExpansionIndicatorImage
		{
			get
			{
				bool expanded;
				// While a state recorded during initialization is pending, the indicator reflects
				// that requested state rather than the current field, so the header already shows
				// the state that will be applied.
				if (this.isExpandedWhileInitializing != DefaultableBoolean.Default)
					expanded = this.isExpandedWhileInitializing == DefaultableBoolean.True;
				else
					expanded = this.Expanded;

				if (!expanded)
					return this.ExpansionIndicatorCollapsedResolved;
				else
					return this.ExpansionIndicatorExpandedResolved;
			}
		}
		#endregion ExpansionIndicatorImage

		#region ExpansionIndicatorImageIsCustom

		// Tells whether a custom expansion indicator was set for the current expanded state.
		// 
		internal bool ExpansionIndicatorImageIsCustom
		{
			get
			{
				// This reads the live Expanded field, unlike ExpansionIndicatorImage, which
				// prefers a state still pending from initialization.
				return this.Expanded ? null != this.expansionIndicatorExpandedCustom : null != this.expansionIndicatorCollapsedCustom;
			}
		}
		#endregion // ExpansionIndicatorImageIsCustom

		#region ExpansionIndicatorUsesEmbeddedChevronBitmap

		// Tells whether the embedded chevron bitmap is being used.
		// 
		internal bool ExpansionIndicatorUsesEmbeddedChevronBitmap
		{
			get 
			{
				// A custom image always wins. The chevron is used for VisualStudio2005, and for
				// Office2003 only when no visual theme is active.
				return ( ! this.ExpansionIndicatorImageIsCustom ) 
					&& ( this.ViewStyle == GroupBoxViewStyle.VisualStudio2005 
					|| ( this.ViewStyle == GroupBoxViewStyle.Office2003 && ! XPThemes.IsThemeActive ) );
			}
		}
		#endregion // ExpansionIndicatorUsesEmbeddedChevronBitmap

		#region CreateContainerControl

		private void CreateContainerControl( )
		{
			// An existing panel, for example one deserialized from InitializeComponent, is reused
			// so that a second panel is never added. Only the first UltraExpandableGroupBoxPanel
			// found is taken.
			foreach ( Control c in this.Controls )
			{
				if ( c is UltraExpandableGroupBoxPanel )
				{
					panel = (UltraExpandableGroupBoxPanel)c;
					return;
				}
			}

			// If we are in design mode, create the panel thru the designer host, so
			// the UltraExpandableGroupBoxPanel (re)initializes its license.
			//
			IDesignerHost host = this.GetService( typeof( IDesignerHost ) ) as IDesignerHost;

			// With no designer host the panel is constructed directly. CreateComponent may return
			// null, in which case no panel is added and Panel stays null. Callers check for that.
			if ( host != null )
			{
				this.panel = host.CreateComponent( typeof( Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ) ) as UltraExpandableGroupBoxPanel;
			}
			else
				this.panel = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel( );

			if ( this.panel != null )
			{
				// The panel is added before Dock is set, so docking applies inside this control's
				// client area.
				this.Controls.Add( this.panel );
				this.panel.Dock = DockStyle.Fill;
			}
		}
		#endregion CreateContainerControl

		#region LoadDefaultCollapsedExpansionIndicatorImage

		// We only need to load the default expansion indicator when we are using it.
		// 
		private void LoadDefaultCollapsedExpansionIndicatorImage()
		{
			// keyName stays null for view styles with no embedded image, so the default image
			// stays null and the Resolved getter tries to load it again on every access.
			string keyName = null;
			if ( this.ExpansionIndicatorUsesEmbeddedChevronBitmap )
				keyName = "GroupBox.ExpansionIndicator_Chevron.bmp";
			else if ( this.ViewStyle == GroupBoxViewStyle.Office2000 || this.ViewStyle == GroupBoxViewStyle.Default )
				keyName = "GroupBox.ExpansionIndicator_Plus.bmp";

			if ( null != keyName )
			{
				Stream str = typeof( UltraExpandableGroupBox ).Module.Assembly.GetManifestResourceStream( typeof( UltraExpandableGroupBox ), keyName );
				Image img = null;
				if ( null != str )
					img = Image.FromStream( str );

				// Do not call dispose on the Stream

				this.expansionIndicatorCollapsedDefault = img;
			}
		}

		#endregion // LoadDefaultCollapsedExpansionIndicatorImage

		#region LoadDefaultExpandedExpansionIndicatorImage

		// We only need to load the default expansion indicator when we are using it.
		// 
		private void LoadDefaultExpandedExpansionIndicatorImage()
		{
			string keyName = null;
			if ( this.ExpansionIndicatorUsesEmbeddedChevronBitmap )
				keyName = "GroupBox.ExpansionIndicator_Chevron.bmp";
			else if ( this.ViewStyle == GroupBoxViewStyle.Office2000 || this.ViewStyle == GroupBoxViewStyle.Default )
				keyName = "GroupBox.ExpansionIndicator_Minus.bmp";

			if ( null != keyName )
			{
				Stream str = typeof( UltraExpandableGroupBox ).Module.Assembly.GetManifestResourceStream( typeof( UltraExpandableGroupBox ), keyName );
				Image img = null;
				if ( null != str )
					img = Image.FromStream( str );

				// Only the chevron is rotated; plus and minus are already separate bitmaps.
				bool doRotate = null != img && this.ExpansionIndicatorUsesEmbeddedChevronBitmap;

				// The expanded chevron is the collapsed one turned upside down.
				if (doRotate)
				{
					// The rotated copy is cloned out before the using block disposes the working
					// bitmap. The first image loaded from the stream is replaced and disposed.
					using (Bitmap bmp = new Bitmap(img))
					{
						bmp.RotateFlip(RotateFlipType.Rotate180FlipNone);
						img.Dispose();
						img = bmp.Clone() as Image;
					}
				}
				// Do not call dispose on the Stream

				this.expansionIndicatorExpandedDefault = img;
			}
		}

		#endregion // LoadDefaultExpandedExpansionIndicatorImage

		#region ModifyControlSize

		/// <summary>
		/// Sets the size of the control based on the Expanded property and the view style used.
		/// </summary>
		private void ModifyControlSize( )
		{
			// If the control is not expanded then use the UIElement
			// to compute the size and shrink the control to that.
			//

			Size size = Size.Empty;

			if ( this.Expanded )
				size = this.ExpandedSize;
			else
			{
				// ------------------------------------------------------------------
				this.ControlUIElement.DirtyChildElements(false);
				this.ControlUIElement.VerifyChildElements(true);
				// ------------------------------------------------------------------

				int height = this.Size.Height;

				int width  = this.Size.Width;

				// When the header is horizontal then use the heigt of the header
				// and modify the ExpandedSize height. When the header is vertical
				// then use the width of the header and modify the ExpandedSize width.
				//
				if ( this.HeaderIsHorizontal )
				{
					height = this.UIElement.Header.Rect.Height;
					if (this.HeaderIsInsideBorder)
						height += this.BorderWidth * 2 + this.HeaderInsideBorderOffset * 2;
					else if (this.HeaderIsOutsideBorder)
						height += this.BorderWidth + this.HeaderOutsideBorderOffset;
					else
						height += this.BorderWidth * 2;
				}
				else
				{
					width  = this.UIElement.Header.Rect.Width;
					if (this.HeaderIsInsideBorder)
						width += this.BorderWidth * 2 + this.HeaderInsideBorderOffset * 2;
					else if (this.HeaderIsOutsideBorder)
						width += this.BorderWidth + this.HeaderOutsideBorderOffset;
					else
						width += this.BorderWidth * 2;
				}

				size = new Size( width, height );
			}
			
			// Set the size through the property descriptor so the designer is notified.
			//
			System.ComponentModel.TypeDescriptor.GetProperties(this)["Size"].SetValue(this, size );
		}
		#endregion //ModifyControlSize

		#region SetExpandedStateOnceControlIsCreatedAndInitialized

		// If the expanded property was assigned while we were initializing,
		// set the appropriate expanded state once the control is created and
		// initialized.
		//
		private void SetExpandedStateOnceControlIsCreatedAndInitialized()
		{
			// All three conditions are needed: the size calculation uses the UI element tree and
			// the panel, so it runs only after the handle exists and EndInit has finished. It is
			// called from both OnCreateControl and OnEndInit because either one can happen last.
			if (			 this.Created == true 
				&& this.IsInitializing == false
				&& this.isExpandedWhileInitializing != DefaultableBoolean.Default )
			{
				// The property assignment runs the full expand or collapse path once the control
				// is created; a handler that cancels ExpandedStateChanging keeps the current
				// state. isExpandedWhileInitializing is still set at this point,
				// so the setter does not overwrite ExpandedSize with the current size.
				this.Expanded = this.isExpandedWhileInitializing == DefaultableBoolean.True;

				// Set the value back to its default state.
				//
				this.isExpandedWhileInitializing = DefaultableBoolean.Default;
			}
		}
		#endregion //SetExpandedStateOnceControlIsCreatedAndInitialized

		#region SetPanelVisibility

		private void SetPanelVisibility( bool makeVisible )
		{
			if ( this.Panel != null )
			{
				// At run time, toggling Visible is enough to hide the panel.
				if ( false == this.IsDesignMode )
				{
					this.Panel.Visible = makeVisible;
					this.Panel.Dock = DockStyle.Fill;
					return;
				}
				
				// At design time Visible is set through the property descriptor so the designer is
				// notified. When hiding, the panel is also undocked and moved far off the client
				// area, so it does not take part in layout or hit testing while collapsed.
				PropertyDescriptor visibleProp =
					System.ComponentModel.TypeDescriptor.GetProperties(this.Panel)["Visible"];

				if ( makeVisible )
				{
					visibleProp.SetValue(this.Panel, true);
					// Dock is restored to Fill on every expand because collapsing at design time
					// sets it to None.
					this.Panel.Dock = DockStyle.Fill;
				}
				else
				{
					visibleProp.SetValue(this.Panel, false);
					this.Panel.Location = new Point( -10000, -10000 );
					this.Panel.Dock = DockStyle.None;
				}
			}
		}
		#endregion //SetPanelVisibility

		#endregion Methods

		#region Properties

		#region Private Properties

		#region ShouldMergeHotTrackingAppearanceSetings

		// Returns true if we should merge in the hot-tracking
		// appearance settings into the appearance data when resolving headers.
		// ---------------------------------------------------------------------------------------
		private bool ShouldMergeHotTrackingAppearanceSettings
		{
			get
			{
				// This is never true in design mode. It hit-tests the current mouse position each
				// time it is resolved, so the result depends on when the header is repainted.
				return	! this.DesignMode 
					 && this.HotTracking 
					 && this.UIElement != null && this.UIElement.Header != null
					 && this.UIElement.Header.Contains( this.PointToClient(Control.MousePosition), false );
			}
		}
		#endregion ShouldMergeHotTrackingAppearanceSettings

		#endregion Private Properties

		#endregion Properties

		#region UltraControlBase Overrides

		#region Designer

		#region About

		/// <summary>
		/// About
		/// </summary>
		[ LocalizedCategory( "LC_Design" ),
		  LocalizedDescription("LD_UltraGroupBox_P_About"),
		  Editor(typeof(Infragistics.Shared.AboutDialogEditor), typeof(UITypeEditor)),
		  EditorBrowsable(EditorBrowsableState.Never),
		  DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ),
		  MergableProperty(false),
		  DesignOnly(true),
		  ParenthesizePropertyName( true )
		]

		public object About
		{
			get
			{
				return null;
			}
		}

		#endregion About

		#endregion Designer

		#region License

		Infragistics.Shared.UltraLicense Infragistics.Shared.IUltraLicensedComponent.License
		{
			get
			{
				return license;
			}
		}

		#endregion License

		#endregion UltraControlBase Overrides

		#region AccessibilityInstance

		/// <summary>
		/// Constructs the object responsible for providing accessibility information about this control.
		/// </summary>
		/// <returns></returns>
		protected override AccessibleObject CreateAccessibilityInstance()
		{
			return new ExpandableGroupBoxAccessibleObject(this);
		}


		#region ExpandableGroupBoxAccessibleObject Class

		/// <summary>
		/// Class holding accessibility information
		/// </summary>
		protected class ExpandableGroupBoxAccessibleObject : GroupBoxAccessibleObject
		{

			// Constructor that takes in the owning control.
			//
			public ExpandableGroupBoxAccessibleObject( UltraExpandableGroupBox expandableGroupBox ) : base( expandableGroupBox )
			{
				this.expandableGroupBox = expandableGroupBox;
			}

			private UltraExpandableGroupBox expandableGroupBox = null;

			#region DefaultAction

			/// <summary>
			/// Returns the default action associated with the control key.
			/// </summary>
			public override string DefaultAction
			{
				get
				{
					return this.expandableGroupBox.Expanded ?
						Shared.SR.GetString( "UltraExpandableGroupBox_DefaultAction_Collapse" ) :
						Shared.SR.GetString( "UltraExpandableGroupBox_DefaultAction_Expand" );
				}
			}
			#endregion 

			#region DoDefaultAction

			/// <summary>
			/// Performs the default action on the control key.
			/// </summary>
			public override void DoDefaultAction()
			{
				// The accessible default action goes through the Expanded setter, so
				// ExpandedStateChanging can still cancel it.
				this.expandableGroupBox.Expanded = !this.expandableGroupBox.Expanded;
			}

			#endregion // DoDefaultAction
		}


		#endregion 

		#endregion
	}
}
