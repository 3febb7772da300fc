/*
 * A settings page that edits a virtual machine's CPU or memory reservation, limit and shares, with
 * the mode fixed by the isMemory constructor argument. Activate reads the allocation from
 * mCE.OutSpec and usage from the config editor, derives slider bounds and loads them into the
 * ResAlloc control. Deactivate writes the control's values back into that same allocation object,
 * may warn about a small limit, and refreshes the summary. mResInfo, mResUsage and the saved
 * max-bar values are set in Activate and only read in Deactivate, so Activate must run first.
 * GetSummary reports the reservation recorded in OutSpec.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

using EvteTo.CustomControls;

using VpxClientCommon.Util;
using VirtualInfrastructure;
using VpxClientCommon.WizardFramework;

using VirtualInfrastructure.Utils;

using VpxClient.Common.Localization;
using VpxClient.Common.Util;
using Helper = VpxClient.Common.Util.Helper;

namespace VpxClient.VMConfig
{
	public class RPCpu : GenericPage
	{
		private System.ComponentModel.IContainer components;

		private ResAlloc mResAlloc;
		/// <summary>
		/// Marker beside the reservation bar; created at most once, by MinBarMaxMark.
		/// </summary>
		private MemoryTriangle mMinBarMaxMark;
		/// <summary>
		/// Max bar and unlimited state as Activate left them; Deactivate compares against these to
		/// tell whether the user changed the limit.
		/// </summary>
		private int mPrevMaxValue;
		private bool mPrevUnlimitedMax;
		/// <summary>
		/// Updated through the ResAlloc CanExit event; starts true so the page can be left until
		/// the control reports otherwise.
		/// </summary>
		private bool mCanExit = true;
		private bool mIsMemory;
		/// <summary>
		/// Allocation object taken from OutSpec in Activate; Deactivate sets its reservation, limit
		/// and shares directly.
		/// </summary>
		private Vmomi.ResourceAllocationInfo mResInfo;
		private Vmomi.ResourcePool.ResourceUsage mResUsage;
		private string mSummaryNull;
		private string mSummaryMB;
		private string mSummaryMHz;

		public RPCpu()
		{
			InitializeComponent();
		}

		public RPCpu( ConfigEditor ce, bool isMemory ) : base( ce )
		{
			InitializeComponent(); 

			mResAlloc.Units = Resource.GetString("VMConfig.RPCpu.MHz");
			mResAlloc.GroupBoxName = Resource.GetString("VMConfig.RPCpu.ResourceAllocation");

			mIsMemory = isMemory;
			if (isMemory)
			{
				mName = Resource.GetString("CfgEdit.RPCpu.NameMemory");
				mResAlloc.ShareType = Helper.ShareType.MEMORY;
			}
			else
			{
				mName = Resource.GetString("CfgEdit.RPCpu.NameCPU");
				mResAlloc.ShareType = Helper.ShareType.CPU;
			}
			mSummaryNull = Resource.GetString("CfgEdit.RPCpu.SummaryNull");
			mSummaryMB = Resource.GetString ("vpxClient.ResourceSummary.MBVar");
			mSummaryMHz = Resource.GetString ("vpxClient.ResourceSummary.MHzVar");
			mHelpID = 1104;
			mResAlloc.CanExit += new ResAllocCanExit(OnResAllocCanExit);
		}

		public override string GetSummary() 
		{
			Vmomi.ResourceAllocationInfo resInfo;
			string summaryString;
			if (mIsMemory) 
			{
				resInfo = mCE.OutSpec.MemoryAllocation;
				summaryString = mSummaryMB;
			} 
			else 
			{
				resInfo = mCE.OutSpec.CpuAllocation;
				summaryString = mSummaryMHz;
			}

			// A missing allocation or reservation gives the null summary text; otherwise the
			// reservation fills the MB or MHz format, e.g. a memory reservation of 512 is
			// formatted into mSummaryMB as 512.
			if (resInfo==null || resInfo.Reservation == null) 
			{
				return mSummaryNull;
			}
			else 
			{
				return String.Format(summaryString, (long)resInfo.Reservation);
			}

		}

		/// <summary>
		/// Places the marker 8 pixels from the left and 16 below the ResAlloc control, with a label
		/// to its right; the null check keeps repeated Activate calls from adding duplicates.
		/// </summary>
		void MinBarMaxMark()
		{
			if( mMinBarMaxMark == null )
			{
				int offsetx = 8;
				int y = mResAlloc.Bottom;
				y += 16;

				mMinBarMaxMark = new MemoryTriangle( offsetx, y, Color.Orange, Color.OrangeRed );
				this.Controls.Add( mMinBarMaxMark );
				mMinBarMaxMark.TabStop = false;
				
				LabelEx label = Helper.AddLabel( this, mMinBarMaxMark.Location.X + mMinBarMaxMark.Width + 2, y, 
					Resource.GetString("VMConfig.RPCpu.MaximumOfParent"), FontStyle.Regular, true);
				// Widens the label by 2 pixels beyond its measured size.
				label.Size = new Size( label.Width + 2, label.Height );
			}
		}

		public override void Activate(ListViewEx list, ListViewItem item)
		{
			base.Activate(list, item);

			if (mIsMemory)
			{
				mResInfo = mCE.OutSpec.MemoryAllocation;
				mResUsage = mCE.MemoryResUsage;
				mResAlloc.Units = Resource.GetString("VMConfig.RPCpu.MB");
			}
			else
			{
				mResInfo = mCE.OutSpec.CpuAllocation;
				mResUsage = mCE.CPUResUsage;
				mResAlloc.Units = Resource.GetString("VMConfig.RPCpu.MHz");
			}
			
			// Without both allocation and usage the control is disabled, and Deactivate skips the
			// write-back because it tests the same two fields.
			if( mResInfo == null || mResUsage == null )
			{
				mResAlloc.Enabled = false;
			}
			else
			{
				long minValue = 0;

				// compute the minBarValue - reservation
				if(mResInfo.Reservation!=null && mCE.VMPowerState == Vmomi.VirtualMachine.PowerState.poweredOn) 
				{
					// The reservation only counts toward minValue for a powered-on VM; otherwise
					// minValue stays 0.
					minValue = (long) mResInfo.Reservation;
				}

				// compute maxBarValue - limit
				long maxValue = (long)-1;
				if(mResInfo.Limit!=null) 
				{
					maxValue = (long) mResInfo.Limit;
				}

				VpxDebug.Assert(mResInfo.ExpandableReservation != true, 
					"ExpandableReservation should never be true for a VM");
				mResAlloc.ShowAllowMinimumToGrow = false;

				// compute min and max bounds
				long minBound = 0;
				long maxBound = 0; // top of the max slider
				// Memory usage and unreserved amounts go through Helper.BToMB and the result is
				// clamped to MemoryMB. Example: powered on, 1024 unreserved after conversion and a
				// 256 reservation give minBound 1280, clamped to 1024 if MemoryMB is 1024. Powered
				// off, minBound is the larger of usage and any reservation.
				if(mIsMemory)
				{
					long usage = Helper.BToMB(mResUsage.MaxUsage);

					// compute min bound
					if(mCE.VMPowerState != Vmomi.VirtualMachine.PowerState.poweredOn) 
					{
						// vm is not running
						if(mResInfo.Reservation!=null) 
						{
							// vm is not running and we already have a reservation so use that
							minBound = Math.Max(usage, (long)mResInfo.Reservation);
						} 
						else 
						{
							// vm is not running and we don't already have a reservation
							// so lets just use the current usage
							minBound = usage;
						}

					}
					// vm is running
					else 
					{
						// use avail
						if(mResUsage.UnreservedForVm!=-1) 
						{
							minBound = Helper.BToMB(mResUsage.UnreservedForVm);
						} 

						// also add reservation since its still all available for us to grow into
						// regardless of whether it is currently in use
						minBound += minValue;  
					}

					// Clamp the to max mem
					if(minBound > mCE.OutSpec.MemoryMB) 
					{
						minBound = mCE.OutSpec.MemoryMB;
					}

					// compute max bound
					if(mResInfo.Limit!=null && mResInfo.Limit!=-1) 
					{
						maxBound = Math.Max(usage, (long)mResInfo.Limit);
					} 
					else 
					{
						maxBound = Math.Max(usage, minBound);
					}
					
				} 
				else  // !memory
				{

					// compute min bound
					if(mCE.VMPowerState != Vmomi.VirtualMachine.PowerState.poweredOn) 
					{
						// not started

						if(mResInfo.Reservation!=null) 
						{
							// we already have a reservation use that
							minBound = Math.Max(mResUsage.MaxUsage, (long)mResInfo.Reservation);
						} 
						else 
						{
							// we don't have a reservation yet just
							// use the current usage
							minBound = mResUsage.MaxUsage;
						}

					} 
					else 
					{
						// we have started

						// use available
						if(mResUsage.UnreservedForVm!=-1) 
						{
							minBound = mResUsage.UnreservedForVm;
						} 

						// also add reservation since its still all available for us to grow into
						// regardless of whether it is currently in use
						minBound += minValue;  
					}

					// compute max bound
					if(mResInfo.Limit!=null && mResInfo.Limit!=-1) 
					{
						maxBound = Math.Max(mResUsage.MaxUsage, (long)mResInfo.Limit);
					} 
					else 
					{
						maxBound = Math.Max(mResUsage.MaxUsage, minBound);
					}

				}  // !memory

				// paranoia - make sure they're not negative since its unsigned
				if(mResAlloc.MaxBarValue<0) mResAlloc.MaxBarValue = 0;
				mResAlloc.MaxBarLowerBound = 0;
				mResAlloc.MaxSpinLowerBound = 0;

				// set the actual values
				mResAlloc.MaxBarUpperBound = (int)maxBound;
				mResAlloc.MaxSpinUpperBound = (Decimal)(int)maxBound;
				// A negative limit ticks unlimited and parks the max bar at the top of its range.
				if(maxValue<0) 
				{	
					mResAlloc.UnlimitedMax = true;
					mResAlloc.MaxBarValue = (int)maxBound;
				} 
				else 
				{
					// clamp unenlightened/malicious input
					if(maxValue>maxBound) 
					{
						Log.Trace("RPCPU: capping bogus max " + maxValue + " to " + maxBound);
						maxValue = maxBound;
					}

					mResAlloc.UnlimitedMax = false;
					mResAlloc.MaxBarValue = (int)maxValue;
				}
				// Saved only after all adjustments, so Deactivate compares against what the user
				// was shown.
				mPrevMaxValue = mResAlloc.MaxBarValue;
				mPrevUnlimitedMax = mResAlloc.UnlimitedMax;

				// paranoia - make sure they're not negative since its unsigned
				if(mResAlloc.MinBarValue<0) mResAlloc.MinBarValue = 0;

				// Pulls the current min bar down to minBound before its bounds are set.
				if( mResAlloc.MinBarValue > minBound )
				{
					mResAlloc.MinBarValue = (int) minBound;
				}		

				mResAlloc.MinBarLowerBound = 0;
				mResAlloc.MinSpinLowerBound = 0;
				
				// When the bounds differ, the reservation bar's scale spans maxBound but its spin
				// box and limit stop at minBound, shown by the marker. Example: minBound 1280 and
				// maxBound 2048 give a scale to 2048 with entry capped at 1280.
				if (minBound != maxBound)
				{
					MinBarMaxMark();
					mResAlloc.MinBarUpperBound = (int)maxBound;
					mResAlloc.MinSpinUpperBound = (Decimal)(int)minBound;
					mResAlloc.SetMinBarMaxLimit((int)minBound);
				}
				else
				{
					mResAlloc.MinBarUpperBound = (int)minBound;
					mResAlloc.MinSpinUpperBound = (Decimal)(int)minBound;
				}
				
				// clamp unenlightened/malicious input ("clampus clampica")
				if(minValue>minBound) 
				{
					Log.Trace("RPCPU: capping bogus min " + minValue + " to " + minBound, Log.TraceType.Configuration);
					minValue = minBound;
				} 
				else if(minValue < 0) 
				{
					Log.Trace("RPCPU: capping bogus min " + minValue + " to zero");
					minValue = 0;
				}

				// set the min value - don't be lower than the reservation
				if(mResInfo.Reservation==null)
				{
					mResAlloc.MinBarValue = 0;
				}
				else if((long)mResInfo.Reservation<minBound)
				{
					mResAlloc.MinBarValue = (int)(long) mResInfo.Reservation;
				}
				else
				{
					mResAlloc.MinBarValue = (int)minBound;
				}
				
				// MemoryMB or NumCPUs, the same size value used below to derive default shares.
				mResAlloc.Multiplier = 
					(mIsMemory ? (int)(long)mCE.OutSpec.MemoryMB : (int)mCE.OutSpec.NumCPUs);

				// Stored shares are shown as is, with the value editable only at the custom level;
				// without shares the page shows the normal level's value for this size and locks
				// the value box.
				if (mResInfo.Shares != null)
				{
					mResAlloc.SetShares( mResInfo.Shares.Level_, mResInfo.Shares.Shares);
					mResAlloc.EnableSharesValue(mResInfo.Shares.Level_ == Vmomi.SharesInfo.Level.custom);						
				}
				else
				{
					Helper.ShareType t = (mIsMemory ? Helper.ShareType.MEMORY : Helper.ShareType.CPU);
					Vmomi.SharesInfo.Level level = Vmomi.SharesInfo.Level.normal;
					int curVal = mIsMemory ? (int)(long)mCE.OutSpec.MemoryMB : (int)mCE.OutSpec.NumCPUs;
					mResAlloc.SetShares(level, Helper.GetShareValue(t, level, curVal));
					mResAlloc.EnableSharesValue(false);
				}			

				Helper.SetCustomSharesLimits(mIsMemory, mResAlloc, mResInfo, false);
			}

			// Without the Resource privilege every child control is disabled, including the marker
			// and label added earlier.
			if(!mCE.Privileges.Resource) 
			{
				foreach(Control c in this.Controls) c.Enabled = false;
			}
		}

		public override bool Deactivate()
		{
			// Runs before the exit check and before any value is read back.
			mResAlloc.SynrchronizeSpinBarValues();
			
			// While the control reports it cannot exit, nothing is written and false is returned.
			if (!mCanExit)
			{
				return false;
			}

			if( mResInfo != null && mResUsage != null )
			{
				// Warns only when a finite limit was changed or unlimited was switched off: below
				// 100 for memory, below 32 for CPU. The warning has only OK and does not stop the
				// save.
				if ( ( mResAlloc.MaxBarValue != mPrevMaxValue && !mResAlloc.UnlimitedMax ) ||			
				     ( mPrevUnlimitedMax && !mResAlloc.UnlimitedMax ) )
				{
					if (mIsMemory)
					{
						if ( mResAlloc.MaxBarValue < 100 )
						{
							String title = Resource.GetString("VMConfig.RPCpu.MemoryLimitWarningTitle");
							String msg = string.Format ( Resource.GetString("VMConfig.RPCpu.MemoryLimitWarning"), mResAlloc.MaxBarValue ) ;									
							Dialogs.ShowWarning ( msg, title, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
						}
					}
					else 
					{
						if ( mResAlloc.MaxBarValue < 32 )
						{
							String title = Resource.GetString("VMConfig.RPCpu.CPULimitWarningTitle");
							String msg = string.Format ( Resource.GetString("VMConfig.RPCpu.CPULimitWarning"), mResAlloc.MaxBarValue ) ;									
							Dialogs.ShowWarning ( msg, title, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
						}
					}
				}

				// Limit becomes -1 only when the unlimited option is both shown and ticked.
				// Missing shares are created, and the control's share selection is mapped to a
				// level through ServerEnumsList.mSharesInfoLevels.CsKey.
				mResInfo.Reservation = mResAlloc.MinBarValue;
				if (mResAlloc.ShowUnlimitedMax && mResAlloc.UnlimitedMax)
					mResInfo.Limit = -1;
				else
					mResInfo.Limit = mResAlloc.MaxBarValue;
				if (mResInfo.Shares == null)
					mResInfo.Shares = new Vmomi.SharesInfo();
				mResInfo.Shares.Level_ = (Vmomi.SharesInfo.Level)ServerEnumsList.mSharesInfoLevels.CsKey ( mResAlloc.GetShares () );
				mResInfo.Shares.Shares = mResAlloc.GetSharesValue ();

				// Refreshes the list entry so it reflects the new reservation.
				mCE.UpdateSummary( mList, mListItem );
			}
			
			return true;
		}

		#region Component Designer generated code
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(RPCpu));
			this.mResAlloc = new VpxClient.ResAlloc();
			this.SuspendLayout();
			// 
			// mResAlloc
			// 
			this.mResAlloc.AccessibleDescription = resources.GetString("mResAlloc.AccessibleDescription");
			this.mResAlloc.AccessibleName = resources.GetString("mResAlloc.AccessibleName");
			this.mResAlloc.AllowMinimumToGrow = false;
			this.mResAlloc.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mResAlloc.Anchor")));
			this.mResAlloc.AutoScroll = ((bool)(resources.GetObject("mResAlloc.AutoScroll")));
			this.mResAlloc.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("mResAlloc.AutoScrollMargin")));
			this.mResAlloc.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("mResAlloc.AutoScrollMinSize")));
			this.mResAlloc.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mResAlloc.BackgroundImage")));
			this.mResAlloc.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mResAlloc.Dock")));
			this.mResAlloc.Enabled = ((bool)(resources.GetObject("mResAlloc.Enabled")));
			this.mResAlloc.Font = ((System.Drawing.Font)(resources.GetObject("mResAlloc.Font")));
			this.mResAlloc.GroupBoxName = "Resource Allocation";
			this.mResAlloc.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mResAlloc.ImeMode")));
			this.mResAlloc.Location = ((System.Drawing.Point)(resources.GetObject("mResAlloc.Location")));
			this.mResAlloc.MaxBarUpperBound = 10;
			this.mResAlloc.MaxBarLowerBound = 0;
			this.mResAlloc.MaxBarValue = 0;
			this.mResAlloc.MinBarUpperBound = 10;
			this.mResAlloc.MinBarLowerBound = 0;
			this.mResAlloc.MinBarValue = 0;
			this.mResAlloc.Name = "mResAlloc";
			this.mResAlloc.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mResAlloc.RightToLeft")));
			this.mResAlloc.SharesIndex = -1;
			this.mResAlloc.SharesValue = 0;
			this.mResAlloc.ShowAllowMinimumToGrow = false;
			this.mResAlloc.ShowUnlimitedMax = true;
			this.mResAlloc.Size = ((System.Drawing.Size)(resources.GetObject("mResAlloc.Size")));
			this.mResAlloc.TabIndex = ((int)(resources.GetObject("mResAlloc.TabIndex")));
			this.mResAlloc.Units = "Mhz";
			this.mResAlloc.UnlimitedMax = false;
			this.mResAlloc.Visible = ((bool)(resources.GetObject("mResAlloc.Visible")));
			this.mResAlloc.Click += new System.EventHandler(this.OnResAllocClicked);
			// 
			// RPCpu
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.mResAlloc);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "RPCpu";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.Click += new System.EventHandler(this.OnResAllocClicked);
			this.ResumeLayout(false);

		}
		

		#endregion

		/// <summary>
		/// Clicks on the control or the page refresh the list summary.
		/// </summary>
		private void OnResAllocClicked(object sender, System.EventArgs e)
		{
			mCE.UpdateSummary( mList, mListItem );
		}

		/// <summary>
		/// Recomputed on each call: 1105 for memory, 1104 for CPU, replacing the value set in the
		/// constructor.
		/// </summary>
		public override int GetHelpID()
		{
			if (mIsMemory)
				mHelpID = 1105;
			else
				mHelpID = 1104;

			return mHelpID;
		}

		/// <summary>
		/// Records the control's latest answer for Deactivate.
		/// </summary>
		private void OnResAllocCanExit(bool canExit)
		{
			mCanExit = canExit;
		}
	}
}
