/*
 * Holds a boolean model value plus an enabled flag, raising StateChanged or EnabledChanged only
 * when a value actually changes.
 */
using System;
namespace VpxClient.Common.ControlBinding
{
    internal class IBooleanImpl : IDataFieldImpl, IBoolean {
        /// <summary>
        /// Both flags start true, and the constructors then replace State with the given initial
        /// value.
        /// </summary>
        private bool mState = true;
        private bool mEnabled = true;
        
        
        public IBooleanImpl(bool initial)
        {
            mState = initial;
        }
        
        public IBooleanImpl(bool initial, object tag): base(tag)
        {
            mState = initial;
        }

        #region IBoolean properties

		public bool State {
			get {
				return mState;
			}
			set {
				// Only a real change of State marks the field Modified; changing Enabled never
				// does.
				if ( value != this.mState) {
					mState = value;
					this.Modified = true;
					FireStateChanged();
				}
			}
		}

		public bool Enabled{
			get {
				return mEnabled;
			}
			set{
				if ( value != this.mEnabled) {
					mEnabled = value;
					FireEnabledChanged();
				}
			}
		}

        #endregion

		#region Events

		public event EventHandler StateChanged;
		public event EventHandler EnabledChanged;

		private void FireStateChanged()
		{
			if (null != StateChanged) {
                 StateChanged(this, EventArgs.Empty);
            }
		}

		private void FireEnabledChanged()
		{
			if (null != EnabledChanged) {
                 EnabledChanged(this, EventArgs.Empty);
            }
		}
		#endregion
    }
	
}
