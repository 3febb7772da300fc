using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using VirtualInfrastructure;
using VpxClient.Common.Util;
using VpxClient.Common.Localization;


namespace VpxClient.Cluster
{
   /// <summary>
   /// Summary description for HistorgramChart.
   /// </summary>
   public class HistorgramChart : UserControl
   {
      private Container components = null;


      /// <summary>
      /// Buckets in divider order. The last one always has end -1 and catches every value above the
      /// largest divider.
      /// </summary>
      HistogramBucketArray mBuckets;
      Rectangle mChartRect;
      /// <summary>
      /// Ids in order of first appearance. An id's position picks its bar color and its slot inside
      /// a bucket, and mBarColors holds two colors, so at most two distinct ids may be charted.
      /// ClearData leaves this list as is, so an id keeps its position across SetChartData calls.
      /// </summary>
      ArrayList mUniqueIds;

      float mBarWidth = 10;
      float mBucketBuffer = 5;
      float mBucketWidth;
      int mMaxCountInBucket;

      Font mLabelFont;
      Font mLabelFontBold;

      protected Image mBackgroundImage;
      int mLegendSize = 11;
      protected string mHorzLabel = "";


      /// <summary>bar colors per id</summary>
      public Color[] mBarColors = new Color[] { Color.FromArgb( 0, 162, 255 ), Color.FromArgb( 255, 162, 0 ) };

      public HistorgramChart()
      {
         InitializeComponent();

         // Double buffering with all painting done in WM_PAINT avoids flicker, and ResizeRedraw
         // repaints the whole control on every resize.
         SetStyle( ControlStyles.DoubleBuffer, true );
         SetStyle( ControlStyles.ResizeRedraw, true );
         SetStyle( ControlStyles.AllPaintingInWmPaint, true );

         // assume only 2 different categories will be able to be charted
         mUniqueIds = new ArrayList( 4 );

         // Used until SetChartExtents is called.
         mChartRect = this.ClientRectangle;

         // create the fonts to use
         mLabelFont = Helper.CreateDefaultFont( FontStyle.Regular );
         mLabelFontBold = Helper.CreateDefaultFont( FontStyle.Bold );
      }


      /// <summary>
      /// What part of the actual control is used for the histogram (exclude the axes)
      /// </summary>
      public void SetChartExtents( Rectangle chartRect )
      {
         mChartRect = chartRect;
         CalculateDrawingConstants();
      }


      /// <summary>
      /// Specify the 'invisible' dividers in which to bucket up the input points.
      /// Since, two 'invisible' dividers make a bucket, the buckets are above the lowest number
      /// given, and below the next highest number given.  ANy input point is below the biggest
      /// divider given.
      /// Set buckets before setting data points
      /// </summary>
      public void SetBuckets( FloatArray bucketDividers )
      {
         VpxDebug.Assert( bucketDividers.Count > 1, "specify at least 2 extents to the histogram" );

         // Replacing the buckets discards all counts, so SetChartData must follow.
         mBuckets = new HistogramBucketArray();
         for ( int i = 0; i < bucketDividers.Count; ++i )
         {
            HistogramBucket bucket = new HistogramBucket();
            bucket.end = bucketDividers[i];
            mBuckets.Add( bucket );
         }
         // need invisible -1 as final bucket
         {
            HistogramBucket bucket = new HistogramBucket();
            // The search in SetChartData stops at the last bucket without comparing its end, so
            // this bucket takes every value above the largest divider. With dividers 10 to 90
            // there are 10 buckets, and 95 lands here.
            bucket.end = -1;
            mBuckets.Add( bucket );
         }
         CalculateDrawingConstants();
      }


      /// <summary>
      /// given data points, create the itemsInBucket hashtables for each bucket to be drawn
      /// </summary>
      public void SetChartData( HistogramValueArray values )
      {
         // Resets counts and the vertical scale so that only these values are drawn.
         ClearData();

         foreach ( HistogramValue val in values )
         {
            int index = 0;
            // A value goes into the first bucket whose end is at least the value. With dividers
            // 10, 20, ..., 10 goes to bucket 0 and 10.5 to bucket 1. Anything at or below the
            // first divider, negatives included, lands in bucket 0.
            while ( ( val.val > mBuckets[index].end ) && ( index != mBuckets.Count - 1 ) )
            {
               ++index;
            }

            // A null table means an empty bucket, and DrawChart skips it.
            if ( mBuckets[index].itemsInBucket == null )
            {
               mBuckets[index].itemsInBucket = new Hashtable( 4 );
            }
            // The Hashtable indexer returns null for a missing key. Counts are stored as boxed
            // ints.
            if ( mBuckets[index].itemsInBucket[val.id] == null )
            {
               mBuckets[index].itemsInBucket[val.id] = 1;
            }
            else
            {
               mBuckets[index].itemsInBucket[val.id] = (int) ( mBuckets[index].itemsInBucket[val.id] ) + 1;
            }

            // The highest single-id count over all buckets sets the vertical scale.
            mMaxCountInBucket = Math.Max( mMaxCountInBucket, (int) ( mBuckets[index].itemsInBucket[val.id] ) );

            // keep track of unique ids
            if ( mUniqueIds.Contains( val.id ) == false )
            {
               mUniqueIds.Add( val.id );
            }
         }

         CalculateDrawingConstants();
      }


      /// <summary>
      /// Clears counts and the scale but keeps the bucket boundaries.
      /// </summary>
      public void ClearData()
      {
         if ( mBuckets != null )
         {
            foreach ( HistogramBucket bucket in mBuckets )
            {
               bucket.itemsInBucket = null;
            }
         }
         mMaxCountInBucket = 0;
      }
      

      /// <summary>
      /// Do any calculations needed after a resize/switch of buckets
      /// </summary>
      private void CalculateDrawingConstants()
      {
         if ( ( mBuckets != null ) && ( mBuckets.Count > 0 ) )
         {
            // Integer division: 320 px over 10 buckets gives 32 px per bucket, and any remainder
            // is left unused on the right.
            mBucketWidth = mChartRect.Width / mBuckets.Count;
         }
      }


      private void DrawXYLabels( Graphics g, Image backgroundImage )
      {
         // X and Y axis labels

         // draw vertical label
         string vertString = Resource.GetString( "HistorgramChart.VertLabel" );
         SizeF textExtent = Helper.GetTextExtent( g, mLabelFont, vertString, false );
         GraphicsContainer vertContainer = g.BeginContainer();
         using ( SolidBrush vertBrush = new SolidBrush( ForeColor ) )
         {
            g.RotateTransform( -90 );
            int vertStringStart = ( mChartRect.Height - (int) textExtent.Width ) / 2;
            // A label longer than the chart height starts at the chart bottom and runs past the
            // top.
            if ( vertStringStart < 0 )
            {
               vertStringStart = 0;
            }
            // The translation is applied before the rotation, so text drawn at the origin starts
            // at y = Bottom - start and runs upward at the left edge. With a 77 px chart ending at
            // 98 and a 50 px label, start is 13 and the text spans y 85 to 35.
            g.TranslateTransform( -mChartRect.Bottom + vertStringStart, 0 );
            g.DrawString( vertString, mLabelFont, vertBrush, 0, 0 );
            g.ResetTransform();
         }
         g.EndContainer( vertContainer );

         // draw horz label
         using ( SolidBrush horzBrush = new SolidBrush( ForeColor ) )
         {
            textExtent = Helper.GetTextExtent( g, mLabelFont, mHorzLabel, false ); // measure the text
            // Centered under the chart, and clamped so a label wider than the control starts at
            // the left edge.
            int horzStringStart = ( mChartRect.Width - (int) textExtent.Width ) / 2 + mChartRect.Left;
            if ( horzStringStart < 0 )
            {
               horzStringStart = 0;
            }
            g.DrawString( mHorzLabel, mLabelFont, horzBrush, horzStringStart, mChartRect.Bottom + 25 );
         }
      }


      /// <summary>
      /// Draw a legend item at the desired point
      /// </summary>
      private void DrawLegend( Graphics g, int x, int y, Color color )
      {
         using ( SolidBrush legendBrush = new SolidBrush( color ) )
         {
            g.FillRectangle( legendBrush, x, y, mLegendSize, mLegendSize );
         }
         using ( Pen legendPen = new Pen( Color.Black ) )
         {
            g.DrawRectangle( legendPen, x, y, mLegendSize, mLegendSize );
         }
      }


      /// <summary>
      /// this is hard coded to the drs chart type; should be smarter
      /// </summary>
      private void DrawLegend( Graphics g, Image backgroundImage )
      {
         // Laid out right to left from the chart's right edge: memory label, its square, then the
         // CPU label and its square. The squares use color 0 for CPU and color 1 for memory, so
         // they match the bars only when the CPU id is the first id passed to SetChartData.
         int legendPlacement;
         using ( SolidBrush fontBrushMem = new SolidBrush( ForeColor ) )
         {
            string memString = Resource.GetString( "HistorgramChart.MemoryLabel" );
            SizeF textExtent = Helper.GetTextExtent( g, mLabelFontBold, memString, false );
            legendPlacement = mChartRect.Right - (int) textExtent.Width;

            g.DrawString( memString, mLabelFontBold, fontBrushMem, legendPlacement, 0 );
         }
         legendPlacement = legendPlacement - mLegendSize - 2;    // 2 px padding between square and text

         DrawLegend( g, legendPlacement, 2, mBarColors[1] );

         using ( SolidBrush fontBrushCpu = new SolidBrush( ForeColor ) )
         {
            string cpuString = Resource.GetString( "HistorgramChart.CpuLabel" );
            SizeF textExtent = Helper.GetTextExtent( g, mLabelFontBold, cpuString, false );
            legendPlacement = legendPlacement - (int) textExtent.Width - 4; // 4px padding between groups

            g.DrawString( cpuString, mLabelFontBold, fontBrushCpu, legendPlacement, 0 );
         }
         legendPlacement -= mLegendSize + 2;

         DrawLegend( g, legendPlacement, 2, mBarColors[0] );
      }


      protected override void OnPaint( PaintEventArgs e )
      {
         base.OnPaint( e );

         Graphics g = e.Graphics;

         // background
         if ( mBackgroundImage != null )
         {
            g.DrawImage( mBackgroundImage, 0, 0 );
            DrawXYLabels( g, mBackgroundImage );

            // Axis labels and legend are drawn only when there is a background image, and the
            // legend only for the utilization chart.
            if ( this is DrsUtilizationChart )
            {
               DrawLegend( g, mBackgroundImage );
            }
         }

         // paint bars on this background
         DrawChart( g );
      }


      public void DrawChart( Graphics g )
      {
         // Nothing is drawn before SetBuckets.
         if ( mBuckets == null )
         {
            return;
         }

         // --- calculate the start and the scaling (use y axis probabilities to scale)
         float currStart = mChartRect.Left;
         float layer = mChartRect.Bottom;

         for ( int bkt = 0; bkt < mBuckets.Count; ++bkt )
         {
            // Each bucket starts with a 5 px gap, so two 10 px bars take 25 of the 32 px.
            float currBucketStart = currStart + mBucketBuffer;
            if ( mBuckets[bkt].itemsInBucket != null )
            {
               // Each id keeps a fixed slot at idx * mBarWidth, so a bucket holding only the
               // second id leaves the first slot empty.
               foreach ( string id in mBuckets[bkt].itemsInBucket.Keys )
               {
                  // translate the id into an index
                  int idx = 0;
                  for ( idx = 0; idx < mUniqueIds.Count; ++idx )
                  {
                     if ( id == (string) ( mUniqueIds[idx] ) )
                     {
                        break;
                     }
                  }

                  // draw bar for this bucket for this id
                  float unitHeight = mChartRect.Height * (int) ( mBuckets[bkt].itemsInBucket[id] ) / mMaxCountInBucket;
                  // The height above uses integer arithmetic, and mMaxCountInBucket is at least 1
                  // once any bucket has items. With 77 px, count 4 and max 6 it gives 308 / 6 = 51
                  // px, and the largest count fills the chart.
                  using ( SolidBrush brush = new SolidBrush( mBarColors[idx] ) )
                  {
                     // Bars grow upward from the chart bottom.
                     g.FillRectangle( brush, currBucketStart + idx * mBarWidth, layer - unitHeight, mBarWidth, unitHeight );
                     g.DrawRectangle( Pens.Black, currBucketStart + idx * mBarWidth, layer - unitHeight, mBarWidth, unitHeight );
                  }
               }
            }

            // next bucket....
            currStart += mBucketWidth;
         }
         // draw the largest unit on the y axis
         {
            // The scale label uses the control Font, not mLabelFont, and is drawn even when the
            // count is 0.
            float width = g.MeasureString( mMaxCountInBucket.ToString(), Font ).Width;
            float x = mChartRect.Left - ( width + 4 );      // 4 px of padding between number and rectangle
            int y = mChartRect.Top - ( Font.Height / 2 );   // need to offset the string starting point by half of the height of the text so the text will be in the middle of the y axis
            g.DrawString( mMaxCountInBucket.ToString(), Font, Brushes.Black, x, y );
         }
      }


      /// <summary> 
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose( bool disposing )
      {
         if( disposing )
         {
            if( components != null )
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
        this.components = new System.ComponentModel.Container();
      }
      #endregion
   }



   /// <summary>
   /// Holds a single value that is to be charted.
   /// </summary>
   public class HistogramValue
   {
      /// <summary>Used for categorizing values (example: 'cpu' and 'mem')</summary>
      public string id;
      /// <summary>Actual value to be charted (based in buckets)</summary>
      public float val;
   }


   /// <summary>
   /// List of values to be charted
   /// </summary>
   public class HistogramValueArray : System.Collections.CollectionBase
   {
      /// <summary>
      /// Access the HistogramValue objects in the collection
      /// </summary>
      public HistogramValue this[ int index ]
      {
         get
         {
            // The as cast gives null for an entry that is not a HistogramValue.
            return List[index] as HistogramValue;
         }
         set
         {
            List[index] = value;
         }
      }

      /// <summary>
      /// Add a HistogramValue.
      /// </summary>
      public void AddValue( string id, float val )
      {
         HistogramValue temp = new HistogramValue();
         temp.id = id;
         temp.val = val;

         Add( temp );
      }

      /// <summary>
      /// Add a HistogramValue.
      /// </summary>
      public void Add( HistogramValue val )
      {
         List.Add( val );
      }
   }


   class HistogramBucket
   {
      /// <summary>inclusive end of range to count as in this bucket; end as -1 means infinity</summary>
      public float end;
      /// <summary>bucket itself, future duplicates are counters in the hashtable</summary>
      public Hashtable itemsInBucket;
   }


   class HistogramBucketArray : System.Collections.CollectionBase
   {
      /// <summary>
      /// Access the HistogramBucket objects in the collection
      /// </summary>
      public HistogramBucket this[ int index ]
      {
         get
         {
            return List[index] as HistogramBucket;
         }
         set
         {
            List[index] = value;
         }
      }

      /// <summary>
      /// Add a HistogramBucket.
      /// </summary>
      public void Add( HistogramBucket bucket )
      {
         List.Add( bucket );
      }
   }
}
