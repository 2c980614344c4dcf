using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Soap;

namespace Infragistics.Win.UltraWinDataSource
{
	/// <summary>
	/// Collection of the root rows of a band.
	/// </summary>
	[ Serializable(), ListBindableAttribute( false ), TypeConverter( typeof(System.ComponentModel.ExpandableObjectConverter) ) ]
	internal class UltraDataRootRowsCollection : UltraDataRowsCollection
	{
		#region Constructor
		/// <summary>
		/// Initializes a new instance of the <see cref="UltraDataRootRowsCollection"/> class.
		/// </summary>
		/// <param name="band">Band that the collection belongs to.</param>
		internal UltraDataRootRowsCollection( UltraDataBand band )  : base( band, null )
		{
		}

		/// <summary>
		/// Method used for de-serializing an object.
		/// </summary>
		protected UltraDataRootRowsCollection(SerializationInfo info, StreamingContext context)
			: base( info, context ) 
		{
		}
		#endregion Constructor
	}
}
