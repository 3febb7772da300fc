/*
 * Integer model field that marks itself Modified and raises ValueChanged whenever Value changes.
 */
using System;

namespace VpxClient.Common.ControlBinding
{

	internal class NumericalField : IDataFieldImpl, INumericalField
	{
		private int mValue;
		/// <summary>
		/// The bounds default to the full int range and are not applied by the Value setter.
		/// Binders such as DigitsBoxBinder check them, and changing them raises no event.
		/// </summary>
		private int mMaximum = int.MaxValue;
		private int mMinimum = int.MinValue;
		
		public NumericalField( int mValue)
		{
			this.mValue = mValue;
			
		}

		public NumericalField(int mValue, object tag) : base(tag)
		{
			this.mValue = mValue;
		}

		#region INumericalField Members

		public int Value 
		{
			get
			{
				return mValue;
			}
			set
			{
				if( value != mValue)
				{
					mValue = value;
					this.Modified = true;
					FireValueChanged();
				}
			}
		}

		public event EventHandler ValueChanged;

		private void FireValueChanged()
		{
			if (null != ValueChanged) 
			{
				ValueChanged(this, EventArgs.Empty);
			}
		}

		public int Maximum
		{
			get
			{
				return mMaximum;
			}
			set
			{
				mMaximum = value;
			}
		}

		public int Minimum
		{
			get
			{
				return mMinimum;
			}
			set
			{
				mMinimum = value;
			}
		}

		#endregion
	}
}
