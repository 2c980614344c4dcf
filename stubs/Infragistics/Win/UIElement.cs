// Stand-in for Infragistics.Win.UIElement (Infragistics is served by no registry here): a
// rectangle of a control with child elements that are laid out when dirty, drawn and hit-tested.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	public abstract class UIElement
	{
		private readonly UIElement parent;
		private readonly List<UIElement> childElements = new List<UIElement>();
		private bool childElementsDirty = true;
		private Rectangle rect;

		protected UIElement(UIElement parent)
		{
			this.parent = parent;
		}

		public UIElement Parent
		{
			get { return this.parent; }
		}

		public Rectangle Rect
		{
			get { return this.rect; }
			set { this.rect = value; }
		}

		/// <summary>The control this element belongs to.</summary>
		public virtual Control Control
		{
			get { return this.parent == null ? null : this.parent.Control; }
		}

		protected List<UIElement> ChildElements
		{
			get { return this.childElements; }
		}

		/// <summary>Marks the child elements for a new layout; with true, repaints the element.</summary>
		public void DirtyChildElements(bool invalidate)
		{
			this.childElementsDirty = true;
			if (invalidate)
				this.Invalidate();
		}

		/// <summary>Lays out the child elements if dirty, and with true their children too.</summary>
		public void VerifyChildElements(bool recursive)
		{
			if (this.childElementsDirty)
			{
				this.childElementsDirty = false;
				this.PositionChildElements();
			}
			if (recursive)
			{
				foreach (UIElement child in this.childElements)
					child.VerifyChildElements(true);
			}
		}

		protected virtual void PositionChildElements()
		{
		}

		/// <summary>The innermost element at the point, or null when the point is outside.</summary>
		public UIElement ElementFromPoint(Point point)
		{
			if (!this.rect.Contains(point))
				return null;
			this.VerifyChildElements(false);
			for (int i = this.childElements.Count - 1; i >= 0; i--)
			{
				UIElement found = this.childElements[i].ElementFromPoint(point);
				if (found != null)
					return found;
			}
			return this;
		}

		/// <summary>This element or the nearest parent of the type, or null.</summary>
		public UIElement GetAncestor(Type type)
		{
			for (UIElement element = this; element != null; element = element.parent)
			{
				if (type.IsInstanceOfType(element))
					return element;
			}
			return null;
		}

		/// <summary>True when the point lies in the element (and, unless ignoring clipping, in its parents).</summary>
		public bool Contains(Point point, bool ignoreClipping)
		{
			if (!this.rect.Contains(point))
				return false;
			return ignoreClipping || this.parent == null || this.parent.Contains(point, false);
		}

		public void Invalidate()
		{
			Control control = this.Control;
			if (control != null && !control.IsDisposed)
				control.Invalidate(this.rect);
		}

		internal void Draw(Graphics g)
		{
			this.VerifyChildElements(false);
			this.DrawSelf(g);
			foreach (UIElement child in this.childElements)
				child.Draw(g);
		}

		protected virtual void DrawSelf(Graphics g)
		{
		}

		/// <summary>Handles a click on the element; unhandled clicks go to the parent.</summary>
		internal virtual void OnClick()
		{
			if (this.parent != null)
				this.parent.OnClick();
		}
	}
}
