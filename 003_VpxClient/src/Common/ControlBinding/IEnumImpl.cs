/*
 * Holds an integer choice among states that can each be enabled or disabled.
 */
using System;
using System.Collections;

namespace VpxClient.Common.ControlBinding
{

	internal class IEnumImpl : IEnum
	{
		private int mState;
		private Hashtable mStates = new Hashtable();

		public IEnumImpl(int initState) {
			mState = initState;
		}

		public int State {
			get {
				return mState;
			}
			// Unlike SetChoice, this setter raises no ChoiceChanged event.
			set {
				mState = value;
			}
		}	

		public event EventHandler ChoiceChanged;
		public event EventHandler EnabledChanged;

		public int GetChoice() {
			return mState;
		}

		public void SetChoice( int state ) {
			if ( state != this.mState ) {
				mState = state;
				FireChoiceChanged();
			}
		}

		public bool IsEnabled( int state ) {
			// States never registered with AddState count as enabled. For example, after
			// AddState(2, false), IsEnabled(2) is false and IsEnabled(5) is true.
			if ( ! mStates.ContainsKey( state ) ) {
				return true;
			}
			return (bool) mStates[ state ];
		}

		public void SetEnabled( int state, bool enabled ) {
			// Unregistered states are ignored, so SetEnabled(5, false) in the example above leaves
			// IsEnabled(5) true.
			if ( ! mStates.ContainsKey( state ) ) {
				return;
			}
			if ( enabled != (bool) mStates[ state ]) {
				mStates[ state ] = enabled;
				if (null != EnabledChanged) {
					EnabledChanged(this, EventArgs.Empty);					                        
				}
			}
		}

		public void AddState( int state, bool enabled ) 
		{
			// Registering an existing state again keeps its first enabled value.
			if ( !mStates.ContainsKey( state ) ) {
				mStates.Add( state, enabled );
			}
		}

		private void FireChoiceChanged() 
		{
			if (null != ChoiceChanged) {
				ChoiceChanged(this, EventArgs.Empty);					                        
			}
		}
	}
}
