/*
 * A list control that shows each recommendation as its own row control, stacked in a background
 * panel. Each row has an icon, text, subtext, a star rating image and Details and Apply links.
 * Items enter through the nested collection: its Add stores the data item, then asks the owning
 * list to build a row, which keeps the item in its Tag and a reference back to the list. Clicking
 * a row's link calls back into the list, which raises DetailsClicked or ApplyClicked with that
 * item. The list's ImageList must be set before adding, because row icons are looked up in it by
 * index.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using VpxClient.Common.Localization;

namespace VpxClient.Common.Controls
{
	public class RecommendationList : EvteTo.CustomControls.ListViewEx
	{
		private Panel mBackgroundPanel;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// One row of the list, a white panel that fills the row and holds the icon, the text and
		/// subtext, the rating label, the star image and the two links.
		/// </summary>
		public class RecommendationListItemControl : UserControl
		{
	private Panel mBackgroundPanel;
	private Label mImageLabel;
	private Label mRankingImageLabel;
	private Label mTextLabel;
	private LinkLabel mDetailsLinkLabel;
	private LinkLabel mApplyLinkLabel;
	private Label mSubTextLabel;
	private Label mRatingLabel;
	private System.ComponentModel.Container components = null;
	
	public RecommendationListItemControl() 
	{
		// This call is required by the Windows.Forms Designer.
		InitializeComponent();
		// Localized strings replace the designer defaults, so they must come after
		// InitializeComponent, which creates the labels.
		mRatingLabel.Text = Resource.GetString("Controls.RecommendationList.Rating");
		mTextLabel.Text = Resource.GetString("Controls.RecommendationList.Text");
		mApplyLinkLabel.Text = Resource.GetString("Controls.RecommendationList.Apply");
		mDetailsLinkLabel.Text = Resource.GetString("Controls.RecommendationList.Details");
		
		InitImages();
		
		// Both handlers reach the owner through RecommendationList and the data item through Tag,
		// so the owner must set both before the user can click.
		mDetailsLinkLabel.Click += new EventHandler(DetailsLinkLabelClick);
		mApplyLinkLabel.Click += new EventHandler(ApplyLinkLabelClick);
	}
	
	public string Text
	{
		get { return mTextLabel.Text; }
		set { mTextLabel.Text = value; }
	}
	
	public string SubText
	{
		get { return mSubTextLabel.Text; }
		set { mSubTextLabel.Text = value; }
	}

	private int mRating;
	private ImageList mImageList;
	/// <summary>
	/// The images go in as one to five stars, in that order, sized to match the 46 by 12 rating
	/// label.
	/// </summary>
	protected void InitImages()
	{
		mImageList = new ImageList();
		mImageList.ImageSize = new Size(46, 12);
		mImageList.ColorDepth = ColorDepth.Depth16Bit;
		mImageList.Images.Add(Resource.GetImage("icons/1-star"));
		mImageList.Images.Add(Resource.GetImage("icons/2-star"));
		mImageList.Images.Add(Resource.GetImage("icons/3-star"));
		mImageList.Images.Add(Resource.GetImage("icons/4-star"));
		mImageList.Images.Add(Resource.GetImage("icons/5-star"));
	}
	
	/// <summary>
	/// Rating is one-based: a rating of 3 reads index 2, the three-star image, so only values 1 to
	/// 5 map to an image.
	/// </summary>
	protected void SetRating()
	{
		mRankingImageLabel.Image = mImageList.Images[mRating-1];
	}

	public int Rating
	{
		get { return mRating; }
		set { mRating = value; SetRating(); }
	}
	
	public System.Drawing.Image Image
	{
		get { return mImageLabel.Image; }
		set { mImageLabel.Image = value; }
	}
	
	private RecommendationList mRecommendationList;
	public RecommendationList RecommendationList
	{
		get { return mRecommendationList; }
		set { mRecommendationList = value; }
	}
	
	private void DetailsLinkLabelClick(object sender, System.EventArgs e)
	{
		// The nested class may call the owner's protected raise method because nested types can
		// reach members of their enclosing type.
		RecommendationList.DetailsLinkClicked((RecommendationListItem)this.Tag);
	}
	
	private void ApplyLinkLabelClick(object sender, System.EventArgs e)
	{
		RecommendationList.ApplyLinkClicked((RecommendationListItem)this.Tag);
	}
	
	/// <summary> 
	/// Clean up any resources being used.
	/// </summary>
	protected override void Dispose( bool disposing )
	{
		if( disposing )
		{
			if(components != null)
				components.Dispose();
		}
		base.Dispose( disposing );
	}

	#region Component Designer generated code
	/// <summary> 
	/// Required method for Designer support - do not modify 
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent()
	{
		System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(RecommendationList.RecommendationListItemControl));
		this.mBackgroundPanel = new System.Windows.Forms.Panel();
		this.mImageLabel = new System.Windows.Forms.Label();
		this.mRankingImageLabel = new System.Windows.Forms.Label();
		this.mTextLabel = new System.Windows.Forms.Label();
		this.mDetailsLinkLabel = new System.Windows.Forms.LinkLabel();
		this.mApplyLinkLabel = new System.Windows.Forms.LinkLabel();
		this.mSubTextLabel = new System.Windows.Forms.Label();
		this.mRatingLabel = new System.Windows.Forms.Label();
		this.mBackgroundPanel.SuspendLayout();
		this.SuspendLayout();
		// 
		// mBackgroundPanel
		// 
		this.mBackgroundPanel.Controls.Add(this.mRatingLabel);
		this.mBackgroundPanel.Controls.Add(this.mSubTextLabel);
		this.mBackgroundPanel.Controls.Add(this.mApplyLinkLabel);
		this.mBackgroundPanel.Controls.Add(this.mDetailsLinkLabel);
		this.mBackgroundPanel.Controls.Add(this.mTextLabel);
		this.mBackgroundPanel.Controls.Add(this.mImageLabel);
		this.mBackgroundPanel.Controls.Add(this.mRankingImageLabel);
		this.mBackgroundPanel.Dock = System.Windows.Forms.DockStyle.Fill;
		this.mBackgroundPanel.Location = new System.Drawing.Point(0, 0);
		this.mBackgroundPanel.Name = "mBackgroundPanel";
		this.mBackgroundPanel.Size = new System.Drawing.Size(400, 56);
		this.mBackgroundPanel.TabIndex = 0;
		// 
		// mImageLabel
		// 
		this.mImageLabel.Location = new System.Drawing.Point(16, 10);
		this.mImageLabel.Name = "mImageLabel";
		this.mImageLabel.Size = new System.Drawing.Size(20, 13);
		this.mImageLabel.TabIndex = 0;
		// 
		// mRankingImageLabel
		// 
		this.mRankingImageLabel.Location = new System.Drawing.Point(176, 28);
		this.mRankingImageLabel.Name = "mRankingImageLabel";
		this.mRankingImageLabel.Size = new System.Drawing.Size(46, 12);
		this.mRankingImageLabel.TabIndex = 0;
		// 
		// mTextLabel
		// 
		this.mTextLabel.Location = new System.Drawing.Point(40, 10);
		this.mTextLabel.Name = "mTextLabel";
		this.mTextLabel.RightToLeft = System.Windows.Forms.RightToLeft.No;
		this.mTextLabel.Size = new System.Drawing.Size(216, 16);
		this.mTextLabel.TabIndex = 1;
		this.mTextLabel.Text = "Text";
		// 
		// mDetailsLinkLabel
		// 
		this.mDetailsLinkLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
		this.mDetailsLinkLabel.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
		this.mDetailsLinkLabel.Location = new System.Drawing.Point(280, 10);
		this.mDetailsLinkLabel.Name = "mDetailsLinkLabel";
		this.mDetailsLinkLabel.Size = new System.Drawing.Size(48, 16);
		this.mDetailsLinkLabel.TabIndex = 2;
		this.mDetailsLinkLabel.TabStop = true;
		this.mDetailsLinkLabel.Text = "Details...";
		// 
		// mApplyLinkLabel
		// 
		this.mApplyLinkLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
		this.mApplyLinkLabel.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
		this.mApplyLinkLabel.Location = new System.Drawing.Point(344, 10);
		this.mApplyLinkLabel.Name = "mApplyLinkLabel";
		this.mApplyLinkLabel.Size = new System.Drawing.Size(40, 16);
		this.mApplyLinkLabel.TabIndex = 3;
		this.mApplyLinkLabel.TabStop = true;
		this.mApplyLinkLabel.Text = "Apply";
		this.mApplyLinkLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
		// 
		// mSubTextLabel
		// 
		this.mSubTextLabel.Location = new System.Drawing.Point(40, 26);
		this.mSubTextLabel.Name = "mSubTextLabel";
		this.mSubTextLabel.RightToLeft = System.Windows.Forms.RightToLeft.No;
		this.mSubTextLabel.Size = new System.Drawing.Size(112, 16);
		this.mSubTextLabel.TabIndex = 4;
		this.mSubTextLabel.Text = "Text";
		// 
		// mRatingLabel
		// 
		this.mRatingLabel.Location = new System.Drawing.Point(132, 26);
		this.mRatingLabel.Name = "mRatingLabel";
		this.mRatingLabel.RightToLeft = System.Windows.Forms.RightToLeft.No;
		this.mRatingLabel.Size = new System.Drawing.Size(40, 16);
		this.mRatingLabel.TabIndex = 5;
		this.mRatingLabel.Text = "rating:";
		// 
		// RecommendationListItemControl
		// 
		this.BackColor = System.Drawing.Color.White;
		this.Controls.Add(this.mBackgroundPanel);
		this.Name = "RecommendationListItemControl";
		this.Size = new System.Drawing.Size(400, 40);
		this.mBackgroundPanel.ResumeLayout(false);
		this.ResumeLayout(false);
	}
	#endregion
		}
		
		/// <summary>
		/// Holds the data items; Add keeps the stored list and the visible rows in step, while
		/// Insert only changes the stored list and builds no row.
		/// </summary>
		public class RecommendationListItemCollection : CollectionBase
		{
	private RecommendationList mRecommendationList;
	public RecommendationList RecommendationList
	{
		get { return mRecommendationList; }
		set { mRecommendationList = value; }
	}

			public RecommendationListItem this[int index]
			{
				get {  return List[index] as RecommendationListItem; }
				set {  List[index] = value; }
			}

			public int Add(RecommendationListItem item)
			{
				int index = List.Add(item);
				// Calls the protected AddItem overload on the owner, which builds a row control
				// from the item.
				this.RecommendationList.AddItem(item);
				return index;
			}
			
			public RecommendationListItem Add(string text, string subtext, int rating, int imageIndex, object tag)
			{
				// Builds the data item, routes it through the Add above so a row is created, and
				// returns the stored item.
				int index = Add(new RecommendationListItem(text, subtext, rating, imageIndex, tag));
				return this[index];
			}
			
			public void Insert(int index, RecommendationListItem item)
			{
				List.Insert(index, item);
			}
		}
		
		protected ArrayList mItemControls;
		protected RecommendationListItemCollection mItems;

		private ImageList mImageList;
		public ImageList ImageList
		{
			get
			{
				return mImageList;
			}
			set
			{
				mImageList = value;
			}
		}

		public delegate void DetailsLinkLabelClickedEventHandler(object sender, RecommendationListItem item);
		/// <summary>
		/// Handlers are kept in private delegates behind explicit add and remove accessors, so only
		/// the raise methods below invoke them.
		/// </summary>
		private DetailsLinkLabelClickedEventHandler onDetailsLinkClicked;
		public event DetailsLinkLabelClickedEventHandler DetailsClicked
		{
			add { onDetailsLinkClicked += value; }
			remove { onDetailsLinkClicked -= value; }
		}
		
		public delegate void ApplyLinkLabelClickedEventHandler(object sender, RecommendationListItem item);
		private ApplyLinkLabelClickedEventHandler onApplyLinkClicked;
		public event ApplyLinkLabelClickedEventHandler ApplyClicked
		{
			add { onApplyLinkClicked += value; }
			remove { onApplyLinkClicked -= value; }
		}

		public RecommendationList()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			
			mItemControls = new ArrayList();
			mItems = new RecommendationListItemCollection();
			// The collection needs its owner before any Add, since Add calls back into this list
			// to build the row.
			mItems.RecommendationList = this;
		}

		/// <summary>
		/// Sizes the row to the list's width and 56 pixels tall, then copies the text, subtext,
		/// icon and rating. It ties the row back to the item and the list, adds it to the panel and
		/// restacks all rows. Any exception is swallowed, so the caller may get null or a row that
		/// was never placed in the panel.
		/// </summary>
		protected RecommendationListItemControl AddItem(RecommendationListItem item)
		{
			RecommendationListItemControl itemControl = null;
			
			try
			{
				itemControl = new RecommendationListItemControl();
				itemControl.Size = new Size(this.Width, 56);
				itemControl.Text = item.Text;
				itemControl.SubText = item.SubText;
				// ImageIndex must be valid in this list's ImageList; if the lookup throws, the row
				// is never added.
				itemControl.Image = mImageList.Images[item.ImageIndex];
				itemControl.Rating = item.Rating;
				itemControl.Visible = true;
				itemControl.Tag = item;
				itemControl.RecommendationList = this;
				
				mBackgroundPanel.Controls.Add(itemControl);
				mItemControls.Add(itemControl);
				LayoutItems();
			}
			catch (Exception)
			{
				// an exception here isn't worse than not showing this control
			}

			return itemControl;
		}
		
		/// <summary>
		/// Adds a fixed placeholder entry to the underlying list view through the base class
		/// helpers, apart from the recommendation rows.
		/// </summary>
		public void AddItem()
		{
			ListViewItem item = base.AddItem("test item", 0);
			AddSubItem(item, "reason...", -1);
			base.Items.Add(item);
		}
		
		/// <summary>
		/// Stacks rows from y = 0 downward and grows the list when the running total passes its
		/// height. With three rows of height 56 in a list 100 tall, the second row brings y to 112
		/// and the height becomes 56 × 3 = 168, so the third row's bottom at 168 also fits.
		/// </summary>
		protected void LayoutItems()
		{
			int y = 0;
			// loop through each item control and layout one under the other
			foreach (RecommendationListItemControl item in mItemControls)
			{
				item.Location = new Point(0, y);
				y += item.Height;
				
				// we might need to expand our height
				if (y > this.Height)
				{
					this.Height = item.Height * mItemControls.Count;
				}
			}
		}
		
		protected void DetailsLinkClicked(RecommendationListItem item)
		{
			// With no subscribers nothing happens; the sender passed on is the list, not the
			// clicked row.
			if (onDetailsLinkClicked != null)
			{
				onDetailsLinkClicked(this, item);
			}
		}
		
		protected void ApplyLinkClicked(RecommendationListItem item)
		{
			if (onApplyLinkClicked != null)
			{
				onApplyLinkClicked(this, item);
			}
		}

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

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(RecommendationList));
			this.mBackgroundPanel = new System.Windows.Forms.Panel();
			this.SuspendLayout();
			// 
			// mBackgroundPanel
			// 
			this.mBackgroundPanel.AccessibleDescription = ((string)(resources.GetObject("mBackgroundPanel.AccessibleDescription")));
			this.mBackgroundPanel.AccessibleName = ((string)(resources.GetObject("mBackgroundPanel.AccessibleName")));
			this.mBackgroundPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mBackgroundPanel.Anchor")));
			this.mBackgroundPanel.AutoScroll = ((bool)(resources.GetObject("mBackgroundPanel.AutoScroll")));
			this.mBackgroundPanel.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("mBackgroundPanel.AutoScrollMargin")));
			this.mBackgroundPanel.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("mBackgroundPanel.AutoScrollMinSize")));
			this.mBackgroundPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mBackgroundPanel.BackgroundImage")));
			this.mBackgroundPanel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mBackgroundPanel.Dock")));
			this.mBackgroundPanel.Enabled = ((bool)(resources.GetObject("mBackgroundPanel.Enabled")));
			this.mBackgroundPanel.Font = ((System.Drawing.Font)(resources.GetObject("mBackgroundPanel.Font")));
			this.mBackgroundPanel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mBackgroundPanel.ImeMode")));
			this.mBackgroundPanel.Location = ((System.Drawing.Point)(resources.GetObject("mBackgroundPanel.Location")));
			this.mBackgroundPanel.Name = "mBackgroundPanel";
			this.mBackgroundPanel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mBackgroundPanel.RightToLeft")));
			this.mBackgroundPanel.Size = ((System.Drawing.Size)(resources.GetObject("mBackgroundPanel.Size")));
			this.mBackgroundPanel.TabIndex = ((int)(resources.GetObject("mBackgroundPanel.TabIndex")));
			this.mBackgroundPanel.Text = resources.GetString("mBackgroundPanel.Text");
			this.mBackgroundPanel.Visible = ((bool)(resources.GetObject("mBackgroundPanel.Visible")));
			// 
			// RecommendationList
			// 
			this.AccessibleDescription = ((string)(resources.GetObject("$this.AccessibleDescription")));
			this.AccessibleName = ((string)(resources.GetObject("$this.AccessibleName")));
			this.BackColor = System.Drawing.Color.White;
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.mBackgroundPanel);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "RecommendationList";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.ResumeLayout(false);

		}
		#endregion
	}
	
	/// <summary>
	/// Plain data for one recommendation; AddItem copies its values into a row once, when the row
	/// is built.
	/// </summary>
	public class RecommendationListItem
	{
		public RecommendationListItem()
		{
		}
		
		public RecommendationListItem(string text, string subtext, int rating, int imageIndex, object tag)
		{
			mText = text;
			mSubText = subtext;
			mRating = rating;
			mImageIndex = imageIndex;
			mTag = tag;
		}
		
		private string mText;
		public string Text
		{
			get { return mText; }
			set { mText = value; }
		}
		
		private string mSubText;
		public string SubText
		{
			get { return mSubText; }
			set { mSubText = value; }
		}
		
		private int mImageIndex;
		public int ImageIndex
		{
			get { return mImageIndex; }
			set { mImageIndex = value; }
		}
		
		private int mRating;
		public int Rating
		{
			get { return mRating; }
			set { mRating = value; }
		}
		
		/// <summary>
		/// Items start visible, and StateChanged fires only when the value actually changes.
		/// </summary>
		private bool mbVisible = true;
		public delegate void RecommendationListItemStateChangedEventHandler(object sender, bool bVisible);
		public event RecommendationListItemStateChangedEventHandler StateChanged;
		public bool Visible
		{
			get {
				return mbVisible;
			}
			set {
				bool bChanged = (mbVisible != value);
				mbVisible = value;

				// notify any listeners
				if (bChanged && StateChanged != null) {
					StateChanged(this, mbVisible);
				}
			}
		}

		private object mTag;
		public Object Tag
		{
			get { return mTag; }
			set { mTag = value; }
		}
	}
}
