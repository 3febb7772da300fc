/*
 * Draws a small line chart of a float series into a given rectangle of a Graphics surface, with
 * optional 3×3 squares on the minimum, maximum and last points and an optional text label for the
 * last value. PlotSparkline does the work: it settles the step and vertical bounds, scales each
 * value to a point, then draws the line, markers and label. Any exception thrown while plotting,
 * such as an empty array failing in EvaluateResults, is caught and replaced by PlotError's white
 * box with a red cross. A negative Step or bound is filled on the first plot and kept in its
 * field, so later calls reuse that value. PlotRandomSparkline feeds the same path with random
 * whole numbers from 0 to 9.
 */
#region Includes
using System;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace VpxClient.VirtualizationManagement.Controls
{
    internal class SparklinePlotter
    {
        public enum Type { Smooth, Discrete };

        /// <summary>
        /// Describes the text drawn at the top right: every "%d" in StringFormat is replaced by the
        /// last data value before drawing.
        /// </summary>
        public class PointAnnotation
        {
            public Font Font;
            public Color Color;
            public string StringFormat;

            public PointAnnotation(Font font, Color color, string format)
            {
                Font = font;
                Color = color;
                StringFormat = format;
            }
        }

        /// <summary>
        /// Holds the extremes of one series and where they occur; the -1 defaults stay only if the
        /// private constructor is used.
        /// </summary>
        class ResultsInfo
        {
            public readonly float Min = -1;
            public readonly int MinIndex = -1;
            public readonly float Max = -1;
            public readonly int MaxIndex = -1;
            public readonly float Range = -1;

            private ResultsInfo() {}

            public ResultsInfo(float min, int minIndex, float max, int maxIndex)
            {
                Min = min;
                MinIndex = minIndex;
                Max = max;
                MaxIndex = maxIndex;
                // Range is derived here, so it always matches the Min and Max passed in.
                Range = Max - Min;
            }
        }

        /// <summary>
        /// Negative means "choose automatically"; PlotSparkline overwrites it on first use.
        /// </summary>
        private float       mStep           = -1;
        private bool        mMinMarker      = true;
        private bool        mMaxMarker      = true;
        private bool        mLastMarker     = true;

        private Color       mBackgroundColor = Color.White;
        private Color       mLineColor       = Color.Gray;
        private Color       mMinMarkerColor  = Color.Blue;
        private Color       mMaxMarkerColor  = Color.Red;
        private Color       mLastMarkerColor = Color.Green;

        private Type        mType = Type.Smooth;
        /// <summary>
        /// Both bounds use -1 as "take from the data"; a real bound below zero would also be
        /// replaced.
        /// </summary>
        private float       mUpperBound = -1;
        private float       mLowerBound = -1;
        private float       mDiscreteUpper;

        private Color       mAboveColor;
        private Color       mBelowColor;

        private PointAnnotation mAnnotateLast = null;

        private System.Random mRandom = null;

        public Type LineType
        {
            get { return mType; }
            set { mType = value; }
        }

        public float Step
        {
            get { return mStep; }
            set { mStep = value; }
        }

        public float DataUpperBound
        {
            get { return mUpperBound; }
            set { mUpperBound = value; }
        }

        public float DataLowerBound
        {
            get { return mLowerBound; }
            set { mLowerBound = value; }
        }

        public Color BackgroundColor
        {
            get { return mBackgroundColor; }
            set { mBackgroundColor = value; }
        }

        public Color LineColor
        {
            get { return mLineColor; }
            set { mLineColor = value; }
        }

        public bool MinMarker
        {
            get { return mMinMarker; }
            set { mMinMarker = value; }
        }

        public bool MaxMarker
        {
            get { return mMaxMarker; }
            set { mMaxMarker = value; }
        }

        public bool LastMarker
        {
            get { return mLastMarker; }
            set { mLastMarker = value; }
        }

        public Color MinMarkerColor
        {
            get { return mMinMarkerColor; }
            set { mMinMarkerColor = value; }
        }

        public Color MaxMarkerColor
        {
            get { return mMaxMarkerColor; }
            set { mMaxMarkerColor = value; }
        }

        public Color LastMarkerColor
        {
            get { return mLastMarkerColor; }
            set { mLastMarkerColor = value; }
        }

        public float DiscreteUpper
        {
            get { return mDiscreteUpper; }
            set { mDiscreteUpper = value; }
        }

        public Color AboveColor
        {
            get { return mAboveColor; }
            set { mAboveColor = value; }
        }

        public Color BelowColor
        {
            get { return mBelowColor; }
            set { mBelowColor = value; }
        }

        public PointAnnotation LastPointAnnotation
        {
            get { return mAnnotateLast; }
            set { mAnnotateLast = value; }
        }

        public void PlotRandomSparkline(Graphics g, Point loc, Size size, int numDataPoints)
        {
            // A non-positive count is not checked here; an empty array goes on to PlotSparkline,
            // which falls into its catch and draws the error cross.
            float [] data = new float [numDataPoints];
            if (mRandom == null)
                mRandom = new Random();
            for (int i = 0; i < numDataPoints; i++)
            {
                data[i] = mRandom.Next(10);
            }
            PlotSparkline(g, loc, size, data);
        }

        public void PlotSparkline(Graphics g, Point loc, Size size, float [] data)
        {
            try
            {
                if (mStep < 0)
                {
                    // auto determine step size
                    if (mType == Type.Smooth)
                        mStep = (float) size.Width / (float) data.Length;
                    else
                        mStep = 2;
                }

                int width = size.Width;
                float height = size.Height;

                // Throws on an empty array because results[0] is read first, which lands in the
                // catch below.
                ResultsInfo results = EvaluateResults(data);
                if (mUpperBound < 0)
                    mUpperBound = results.Max;
                if (mLowerBound < 0)
                    mLowerBound = results.Min;

                PointF [] coordinates = new PointF[data.Length];
                for (int i = 0; i < data.Length; i++)
                {
                    float x = loc.X + (i * mStep);
                    float y;
                    // A flat range (upper equal to lower, or lower above upper) would divide by
                    // zero or invert, so every point goes on the bottom row instead.
                    if (mUpperBound > mLowerBound)
                    {
                        // Maps the value to a fraction of the height and flips it, since screen Y
                        // grows downward: with bounds 0..10 and height 20, value 5 gives 10 and y
                        // = loc.Y + 10; the upper bound lands on loc.Y.
                        y = ((data[i] - mLowerBound) / (mUpperBound - mLowerBound)) * height;
                        y = loc.Y + (height - y);
                    }
                    else
                        y = loc.Y + (height - 1);
                    coordinates[i] = new PointF(x, y);
                }

                // DrawLines needs at least two points, so a single value gets markers but no line.
                if (coordinates.Length >= 2)
                {
                    using (Pen pen = new Pen(mLineColor))
                    {
                        g.DrawLines(pen, coordinates);
                    }
                }

                // Marker indices come from the data, so they line up with coordinates of the same
                // series.
                if (mMinMarker)
                    DrawTick(g, mMinMarkerColor, coordinates[results.MinIndex]);

                if (mMaxMarker)
                    DrawTick(g, mMaxMarkerColor, coordinates[results.MaxIndex]);

                if (mLastMarker)
                    DrawTick(g, mLastMarkerColor, coordinates[data.Length - 1]);

                // The label is right-aligned to the plot's right edge and placed one pixel below
                // its top.
                if (mStep > 0 && mAnnotateLast != null)
                {
                    string str = mAnnotateLast.StringFormat;
                    str = str.Replace("%d", data[data.Length - 1].ToString());
                    SizeF strSize = g.MeasureString(str, mAnnotateLast.Font);
                    int x = loc.X + size.Width - (int) strSize.Width;
                    int y = loc.Y + 1;
                    using (Brush brush = new SolidBrush(mAnnotateLast.Color))
                    {
                        g.DrawString(str, mAnnotateLast.Font, brush, x, y);
                    }
                }
            }
            catch
            {
                PlotError(g, new Rectangle(loc.X, loc.Y, size.Width, size.Height));
            }
        }

        private void DrawTick(Graphics g, Color color, PointF coord)
        {
            using (SolidBrush brush = new SolidBrush(color))
            {
                // Offsetting by one and filling 3×3 centres the square on the point.
                g.FillRectangle(brush, coord.X - 1, coord.Y - 1, 3, 3);
            }
        }

        private void PlotError(Graphics g, Rectangle rect)
        {
            {
                using (SolidBrush brush = new SolidBrush(Color.White))
                {
                    g.FillRectangle(brush, rect);
                }
                using (Pen pen = new Pen(Color.Red))
                {
                    g.DrawLine(pen, 0, 0, rect.Width, rect.Height);
                    g.DrawLine(pen, 0, rect.Height, rect.Width, 0);
                }
            }
        }

        private ResultsInfo EvaluateResults(float [] results, bool scale)
        {
            ResultsInfo info = EvaluateResults(results);
            if (scale == false)
                return info;

            float scaleFactor = (info.Max - info.Min);
            for (int i = 0; i < results.Length; i++)
            {
                results[i] = ((results[i] - info.Min) / scaleFactor) * 100;
                results[i] = Math.Max((int) results[i], 1);
            }

            return EvaluateResults(results);
        }

        /// <summary>
        /// Uses strict comparisons, so for repeated extremes the first index is kept; e.g. {3, 1,
        /// 1} gives MinIndex 1.
        /// </summary>
        private ResultsInfo EvaluateResults(float [] results)
        {
            float min = results[0];
            float max = results[0];
            int minIndex = 0;
            int maxIndex = 0;

            for (int i = 0; i < results.Length; i++)
            {
                float f = results[i];
                if (f < min)
                {
                    min = f;
                    minIndex = i;
                }
                if (f > max)
                {
                    max = f;
                    maxIndex = i;
                }
            }

            return new ResultsInfo(min, minIndex, max, maxIndex);
        }
    }
}
