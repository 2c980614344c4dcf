using System;
namespace calvato
{
	/// <summary>
	/// Class for the event that 
	/// occurs when a form does not have an ideal resolution.
	/// </summary>
	public class BadResolutionEventArgs:EventArgs
	{
		/// <summary>
		/// Both values stay zero until assigned, because the default constructor sets neither.
		/// </summary>
		private int iResolution;
		private int iRequiredResolution;

		/// <summary>
		/// The resolution of the form that caused the event to occur.
		/// </summary>
		public int Resolution 
		{
			get
			{
				return this.iResolution;
			}
			set
			{
				this.iResolution = value;
			}
		}

		/// <summary>
		/// The required resolution for the form that caused the event to occur.
		/// </summary>
		public int RequiredResolution 
		{
			get
			{
				return this.iRequiredResolution;
			}
			// Any int is accepted, including negatives, with no comparison against Resolution.
			set
			{
				this.iRequiredResolution = value;
			}
		}

		/// <summary>
		/// default constructor
		/// </summary>
		public BadResolutionEventArgs()
		{
		}
	}
}
