/*
 * Base for model fields. It carries a caller-supplied Tag, an empty string by default, and a
 * Modified flag that derived fields set and nothing here clears.
 */
namespace VpxClient.Common.ControlBinding
{
	internal class IDataFieldImpl : IDataField
	{
		private bool mModified;
		protected object mTag = string.Empty;

		public IDataFieldImpl()
		{
		}

		public IDataFieldImpl(object mTag)
		{
			this.mTag = mTag;
		}

		#region IDataField Members

		    public object Tag
		    {
				get {
					return mTag;
				}
				set {
					mTag = value;
				}
			}

			public bool Modified
			{
				get {
					return mModified;
				}
				set {
					mModified = value;
				}
			}

			#endregion
	}
}
