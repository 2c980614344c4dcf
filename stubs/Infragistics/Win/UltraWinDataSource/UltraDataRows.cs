// Stand-in for Infragistics.Win.UltraWinDataSource bands and rows (Infragistics is served by no
// registry here): a band names its columns and owns its root rows; a rows collection holds the rows
// of one band under one parent row and serializes them (arrays only, so the SOAP formatter can too).
using System;
using System.Collections;
using System.Runtime.Serialization;

namespace Infragistics.Win.UltraWinDataSource
{
	[Serializable]
	public class UltraDataBand
	{
		private readonly string key;
		private readonly string[] columns;
		[NonSerialized]
		private UltraDataRowsCollection rows;

		public UltraDataBand(string key, params string[] columns)
		{
			this.key = key;
			this.columns = columns;
		}

		public string Key
		{
			get { return this.key; }
		}

		public string[] Columns
		{
			get { return this.columns; }
		}

		/// <summary>The root rows of the band.</summary>
		public UltraDataRowsCollection Rows
		{
			get
			{
				if (this.rows == null)
					this.rows = new UltraDataRootRowsCollection(this);
				return this.rows;
			}
		}

		internal void AttachRootRows(UltraDataRowsCollection rootRows)
		{
			this.rows = rootRows;
		}

		internal int IndexOf(string columnKey)
		{
			int index = Array.IndexOf(this.columns, columnKey);
			if (index < 0)
				throw new ArgumentException("No column '" + columnKey + "' in band '" + this.key + "'.", "columnKey");
			return index;
		}
	}

	[Serializable]
	public class UltraDataRow
	{
		private readonly UltraDataBand band;
		private readonly UltraDataRow parentRow;
		private readonly object[] values;

		internal UltraDataRow(UltraDataBand band, UltraDataRow parentRow, object[] values)
		{
			this.band = band;
			this.parentRow = parentRow;
			this.values = values;
		}

		public UltraDataBand Band
		{
			get { return this.band; }
		}

		public UltraDataRow ParentRow
		{
			get { return this.parentRow; }
		}

		public object this[string columnKey]
		{
			get { return this.values[this.band.IndexOf(columnKey)]; }
			set { this.values[this.band.IndexOf(columnKey)] = value; }
		}
	}

	[Serializable]
	public class UltraDataRowsCollection : ISerializable, IEnumerable
	{
		private readonly UltraDataBand band;
		private readonly UltraDataRow parentRow;
		private readonly ArrayList rows = new ArrayList();

		internal UltraDataRowsCollection(UltraDataBand band, UltraDataRow parentRow)
		{
			this.band = band;
			this.parentRow = parentRow;
		}

		protected UltraDataRowsCollection(SerializationInfo info, StreamingContext context)
		{
			this.band = (UltraDataBand)info.GetValue("Band", typeof(UltraDataBand));
			this.parentRow = (UltraDataRow)info.GetValue("ParentRow", typeof(UltraDataRow));
			this.rows.AddRange((UltraDataRow[])info.GetValue("Rows", typeof(UltraDataRow[])));
			// Rows read without a parent row are the band's root rows again.
			if (this.parentRow == null && this.band != null)
				this.band.AttachRootRows(this);
		}

		public UltraDataBand Band
		{
			get { return this.band; }
		}

		public UltraDataRow ParentRow
		{
			get { return this.parentRow; }
		}

		public int Count
		{
			get { return this.rows.Count; }
		}

		public UltraDataRow this[int index]
		{
			get { return (UltraDataRow)this.rows[index]; }
		}

		/// <summary>Adds a row with the cell values in the band's column order.</summary>
		public UltraDataRow Add(params object[] cellValues)
		{
			object[] values = new object[this.band.Columns.Length];
			if (cellValues != null)
				Array.Copy(cellValues, values, Math.Min(cellValues.Length, values.Length));
			UltraDataRow row = new UltraDataRow(this.band, this.parentRow, values);
			this.rows.Add(row);
			return row;
		}

		public void Remove(UltraDataRow row)
		{
			this.rows.Remove(row);
		}

		public IEnumerator GetEnumerator()
		{
			return this.rows.GetEnumerator();
		}

		public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("Band", this.band);
			info.AddValue("ParentRow", this.parentRow);
			info.AddValue("Rows", (UltraDataRow[])this.rows.ToArray(typeof(UltraDataRow)));
		}
	}
}
