/*
 * Declares the designer's shared types: drag actions for eight resize handles plus Move, a
 * three-way horizontal alignment, the kinds of design item, and an interface for items sized and
 * placed in millimetres that can be marked and locked.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.Drawing.Drawing2D;
using Utility.NiceMenu;

namespace SmartDesigner
{
	enum ActionMode
	{
		None, 
		ResizeLeftTop, ResizeLeftMiddle, ResizeLeftBottom,
		ResizeCenterTop, ResizeCenterBottom,
		ResizeRightTop, ResizeRightMiddle, ResizeRightBottom,
		Move
	}

	enum eAlignment
	{
		Left, 
		Center, 
		Right
	}

	/// <summary>
	/// Unknown is set to -1, so TextItem and ImageItem take 0 and 1.
	/// </summary>
	public enum DesignItemType {Unknown= -1, TextItem, ImageItem};

	public interface IDesignItem
	{
		event System.EventHandler Marked;
		event System.EventHandler Unmarked;
		event System.EventHandler Locked;
		event System.EventHandler Unlocked;
		SizeF SizeInMM {get; set;}
		PointF LocationInMM {get; set;}
		bool IsMarked {get;}
		Matrix ItemMatrix {get; set;}
		bool IsLocked { get;}
		void Lock();
		void Unlock();
	}
}
