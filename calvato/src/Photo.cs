/*
 * Holds one photo's file path, resolution, millimetre width and height, and a thumbnail image as
 * plain properties, each of which only reads or writes its own backing field with no checks or
 * conversion.
 */
using System;
using System.Drawing;

/// <summary>
/// Zusammenfassung für Photo.
/// </summary>
public class Photo
{
	#region Properties

	private string sFullFileName;
	private int uiResolutionDPI;
	private int uiMMWidth;
	private int uiMMHeight;
	/// <summary>
	/// The thumbnail is held by reference as a System.Drawing.Image, and the Thumbnail property
	/// returns that same object.
	/// </summary>
	private Image imageThumbnail;

	public string FullFileName
	{
		get
		{
			return sFullFileName;
		}
		set
		{
			sFullFileName = value;
		}
	}
	public int ResolutionDPI
	{
		get
		{
			return uiResolutionDPI;
		}
		set
		{
			uiResolutionDPI = value;
		}
	}
	public int MMWidth
	{
		get
		{
			return uiMMWidth;
		}
		set
		{
			uiMMWidth = value;
		}
	}
	public int MMHeight
	{
		get
		{
			return uiMMHeight;
		}
		set
		{
			uiMMHeight = value;
		}
	}
	public void ChangeSize(int x, int y)
	{

	}
	public int CalculateDPI(Object Image, int x, int y)
	{
		return 0;
	}
	#endregion
	#region Object
	public System.Drawing.Image Thumbnail 
	{
		get 
		{
			return imageThumbnail;
		} 
		set 
		{
			imageThumbnail = value;
		}
	}

    #endregion
}
