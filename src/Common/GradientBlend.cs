/*
 * One point of a gradient's falloff (GradientBlend: a Factor at a Position) and the collection of
 * such points that PaintStyle and BorderStyle hold. The collection turns itself into a GDI+ Blend
 * for LinearGradientBrush, sorting the points and adding the 0 and 1 ends that GDI+ demands.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing.Drawing2D;

namespace Draterio.Windows.Forms.v1.Common
{
	/// <summary>
	/// One point of a gradient blend: at Position (0 = start, 1 = end of the gradient) the colour
	/// is Factor of the way from the start colour to the end colour.
	/// </summary>
	[Serializable]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class GradientBlend
	{
		#region Fields

		protected float PFactor = 0f;
		protected float PPosition = 0f;

		#endregion

		#region Constructor

		public GradientBlend()
		{
		}

		#endregion

		#region Properties

		/// <summary>
		/// How far the colour is from the start colour (0) towards the end colour (1).
		/// </summary>
		[DefaultValue(0f)]
		[Category("Appearance")]
		[Description("Indicates how far the colour is from the start colour (0) towards the end colour (1).")]
		public float Factor
		{
			get { return this.PFactor; }
			set { this.PFactor = value; }
		}

		/// <summary>
		/// Where along the gradient the factor applies, from 0 (start) to 1 (end).
		/// </summary>
		[DefaultValue(0f)]
		[Category("Appearance")]
		[Description("Indicates where along the gradient the factor applies, from 0 (start) to 1 (end).")]
		public float Position
		{
			get { return this.PPosition; }
			set { this.PPosition = value; }
		}

		#endregion

		public override string ToString()
		{
			return "Factor " + this.PFactor.ToString() + " at " + this.PPosition.ToString();
		}
	}

	/// <summary>
	/// The blend points of a gradient.
	/// </summary>
	[Serializable]
	public class GradientBlendCollection : CollectionBase
	{
		#region Fields

		/// <summary>Raised after any change, so the owning style can repaint.</summary>
		[NonSerialized]
		internal EventHandler Changed;

		#endregion

		#region Methods

		public int Add(GradientBlend value)
		{
			return this.List.Add(value);
		}

		/// <summary>
		/// Replaces the content of this collection by copies of the points of another one.
		/// </summary>
		internal void CopyFrom(GradientBlendCollection source)
		{
			this.InnerList.Clear();
			if (source != null)
			{
				foreach (GradientBlend Blend in source)
				{
					GradientBlend Copy = new GradientBlend();
					Copy.Factor = Blend.Factor;
					Copy.Position = Blend.Position;
					this.InnerList.Add(Copy);
				}
			}
			this.RaiseChanged();
		}

		/// <summary>
		/// The points as a GDI+ Blend, or null when there are none. The points are sorted by
		/// position, clamped to 0..1, and the 0 and 1 ends are added (with the nearest factor)
		/// when missing, since LinearGradientBrush.Blend refuses anything else.
		/// </summary>
		internal Blend ToBlend()
		{
			if (this.Count == 0)
			{
				return null;
			}

			ArrayList Points = new ArrayList();
			foreach (GradientBlend Item in this.InnerList)
			{
				Points.Add(new float[] { Clamp(Item.Position), Clamp(Item.Factor) });
			}
			Points.Sort(new PositionComparer());

			float[] First = (float[])Points[0];
			if (First[0] > 0f)
			{
				Points.Insert(0, new float[] { 0f, First[1] });
			}
			float[] Last = (float[])Points[Points.Count - 1];
			if (Last[0] < 1f)
			{
				Points.Add(new float[] { 1f, Last[1] });
			}

			Blend MyBlend = new Blend(Points.Count);
			for (int i = 0; i < Points.Count; i++)
			{
				float[] Point = (float[])Points[i];
				MyBlend.Positions[i] = Point[0];
				MyBlend.Factors[i] = Point[1];
			}
			return MyBlend;
		}

		private static float Clamp(float value)
		{
			if (float.IsNaN(value) || value < 0f)
			{
				return 0f;
			}
			return (value > 1f) ? 1f : value;
		}

		private class PositionComparer : IComparer
		{
			public int Compare(object x, object y)
			{
				return ((float[])x)[0].CompareTo(((float[])y)[0]);
			}
		}

		private void RaiseChanged()
		{
			if (this.Changed != null)
			{
				this.Changed(this, EventArgs.Empty);
			}
		}

		protected override void OnValidate(object value)
		{
			if (!(value is GradientBlend))
			{
				throw new ArgumentException("Only GradientBlend objects can be added to a GradientBlendCollection.");
			}
		}

		protected override void OnInsertComplete(int index, object value)
		{
			base.OnInsertComplete(index, value);
			this.RaiseChanged();
		}

		protected override void OnRemoveComplete(int index, object value)
		{
			base.OnRemoveComplete(index, value);
			this.RaiseChanged();
		}

		protected override void OnSetComplete(int index, object oldValue, object newValue)
		{
			base.OnSetComplete(index, oldValue, newValue);
			this.RaiseChanged();
		}

		protected override void OnClearComplete()
		{
			base.OnClearComplete();
			this.RaiseChanged();
		}

		#endregion

		#region Properties

		public GradientBlend this[int index]
		{
			get { return (GradientBlend)this.List[index]; }
			set { this.List[index] = value; }
		}

		#endregion
	}
}
