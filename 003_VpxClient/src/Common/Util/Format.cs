using System;
using System.Windows.Forms;
using VpxClient.Common.Localization;

namespace VpxClient.Common.Util
{
    /// <summary>
    /// Formats various types based on locale.
    /// </summary>
    public class Format
    {
        /// <summary>
        /// Ready-made formatters for chart values, one per counter kind; each takes the raw counter
        /// value and returns display text.
        /// </summary>
        public static Delegate CpuDelegate = new Delegate(Cpu);
        public static Delegate MemDelegate = new Delegate(Mem);
        public static Delegate DskDelegate = new Delegate(Dsk);
        public static Delegate NetDelegate = new Delegate(Net);

        public delegate string Delegate(float value);
        /// <summary>
        /// Treats the value as tenths of a percent, so 1234 with precision 1 gives "123.4%".
        /// </summary>
        public static string Mil(float value, int precision)
		{
			string pFormat = "F" + precision.ToString();
			return (value / 10f).ToString(pFormat) + "%";
		}

		/// <summary>
		/// Scales the input up to base units with kb as the step (1024 for memory, 1000 for rates),
		/// then picks the largest unit the value reaches, unless unitsOut forces one. An unitsIn
		/// other than k/m/g/t is taken as already in base units.
		/// </summary>
		/// <summary>
		/// A size in bytes, in the largest unit it reaches, with two decimals and 1024 as the step.
		/// </summary>
		/// <summary>Named precisions of Storage: full shows two decimals.</summary>
		public class Prec
		{
			public const int full = 2;
		}

		public static string Storage(float value)
		{
			return Storage(value, 2, null, null, "B", 1024);
		}

		/// <summary>A size in bytes with the given decimals, in the largest unit it reaches.</summary>
		public static string Storage(float value, int precision)
		{
			return Storage(value, precision, null, null, "B", 1024);
		}

		/// <summary>As the six-argument form, with 1024 as the step.</summary>
		public static string Storage(float value, int precision, string unitsIn, string unitsOut, string unitsBase)
		{
			return Storage(value, precision, unitsIn, unitsOut, unitsBase, 1024);
		}

		public static string Storage(float value, int precision, string unitsIn,
			string unitsOut, string unitsBase, long kb)
		{
			// With kb = 1024, tb is 2^40; the long math holds, but a float keeps only about 7
			// significant digits at that size.
			long mb = kb*kb;
			long gb = mb*kb;
			long tb = gb*kb;
			switch (unitsIn)
			{
				case "k" :
					value = value * kb;
					break;
				case "m" :
					value = value * mb;
					break;
				case "g" :
					value = value * gb;
					break;
				case "t" :
					value = value * tb;
					break;
			}
			string pFormat = "F" + precision.ToString();
			string units = "";
			// A non-null unitsOut always wins, even if the value ends up below 1 in that unit.
			if ((value >= tb && unitsOut == null) || unitsOut == "t" )
			{
				value = value / tb;
				units = "T";
			}
			else	if ((value >= gb && unitsOut == null) || unitsOut == "g" )
					{
						value = value / gb;
						units = "G";
					}
					else if ((value >= mb && unitsOut == null) || unitsOut == "m")
						{
							value = value / mb;
							units = "M";
						}
						else if ((value >= kb && unitsOut == null) || unitsOut == "k")
							{
								value = value / kb;
								units = "K";
							}			
							else if (unitsBase != "")
							{
								units = "";
							}
							
			// The resource key is built from the unit letter and base, e.g. "Common.Util.GBpsVar".
			// "bps" uses "Var2" so its key stays apart from "Bps", since the two differ only in
			// case.
			string retStr = Resource.GetString("Common.Util." + units + unitsBase + ((unitsBase == "bps")?"Var2":"Var"));
			return String.Format(retStr, value.ToString(pFormat));
		}

		/// <summary>
		/// With showLabel false, removes the unit label, the unit letter before it if there is one,
		/// and the separator before that.
		/// </summary>
		public static string Storage(float value, int precision, string unitsIn, string unitsOut, string
            unitsBase, long kb, bool showLabel)
		{
			string retVal = Storage(value, precision, unitsIn, unitsOut, unitsBase, kb);
			if (!showLabel && unitsBase != null && unitsBase.Length > 0)
			{
				int index = retVal.LastIndexOf(unitsBase);
				// Requiring index > 2 keeps Remove from starting before the string or eating the
				// number itself.
				if (index != -1 && index > 2)
				{
					int cut = ("KMGT".IndexOf(retVal[index - 1]) != -1) ? 2 : 1;
					retVal = retVal.Remove( index - cut, retVal.Length - index + cut);
				}
			}
			return retVal;
		}
        private static string Cpu(float value)
        {
            return Mil(value, 0);
        }
        private static string Mem(float value)
        {
            // Memory counters come in kilobytes and use binary steps, with no unit suffix.
            return Storage(value, 0, "k", null, "", 1024);
        }
        private static string Dsk(float value)
        {
            // Disk rates use decimal steps (1000), in bytes per second.
            return Storage(value, 0, "k", null, "Bps", 1000);
        }
        private static string Net(float value)
        {
            // Network rates use decimal steps, in bits per second.
            return Storage(value, 0, "k", null, "bps", 1000);
        }

		/// <summary>
		/// Formats server time in seconds to time.
		/// Format is:   [d][hh:mm:ss] (or nn seconds if not time)
		/// </summary>
		/// <param name="t">Time in seconds of elapsed time</param>
		/// <returns>Formatted Time</returns>
		public static string Time(int t)
		{
			// -1 is the server's marker for an unknown duration.
			if (t == -1)
				return Resource.GetString("Common.Util.strUnknown");
			// Splits t into seconds, minutes, hours and whole days, e.g. 93784 gives 1 day, 2 h, 3
			// min, 4 s.
			int ss = t%60; t = (t-ss) /60;
			int mm = t%60; t = (t-mm) /60;
			int hh = t%24; t = (t-hh) /24;
			int dd = t;

			// Below two minutes the total is shown in seconds, e.g. 119 gives "119 seconds".
			if (mm < 2 && hh < 1 && dd < 1)
			{
				ss += mm*60;
				return String.Format((ss>1)? Resource.GetString("Common.Util.ParamsSeconds"):
                    Resource.GetString("Common.Util.ParamsSecond"), ss);
			}

			// Below two hours the total is shown in minutes, e.g. 7199 gives 119 minutes, with
			// leftover seconds dropped.
			if (hh < 2 && dd < 1)
			{
				return String.Format(Resource.GetString("Common.Util.MinutesVar"), mm+hh*60);
			}

			if (dd < 1)
			{
				// dd is 0 here, so this is just the hour count.
				return String.Format(Resource.GetString("Common.Util.HoursVar"), hh+dd*24);
			}

			return String.Format(Resource.GetString("Common.Util.DaysVar"), dd);
		}


		

		/// <summary>Date/Time formatting is more complicated than the ToString
		/// method should be.  </summary>
		public static string Date(System.DateTime date)
		{
			return date.ToString();
		}

        /// <summary>
        /// Transforms the FlexNet form "port@host" into "host:port".
        /// If the port is the default 27000, only the host is returned.
        /// </summary>
        /// <param name="sServerString"></param>
        /// <returns>The "host:port" string, or otherwise the part before the first '@'</returns>
        public static string LicenseServerFromFlexNet(string sServerString)
        {
            // "27000@lic1" gives "lic1" and "27001@lic1" gives "lic1:27001". A string with no '@',
            // or more than one, is returned only up to its first '@'.
            string[] sInputArr = sServerString.Split('@');
            if (2 == sInputArr.Length)
            {
                //We now check if the host concerns the default port 27000 --
                //If so, we do not display it and only show the license server,
                //otherwise the port will be shown after the host name
                if ("27000" == sInputArr[0])
                {
                    return sInputArr[1];
                }
                return String.Format("{0}:{1}", sInputArr[1], sInputArr[0]);
            }
            return sInputArr[0];
        }
        /// <summary>
        /// Converts the "host:port" format into the "port@host" scheme
        /// If no colon is present, the expression is considered a single node, and prefixed by the default
        /// port 27000
        /// 
        /// </summary>
        /// <param name="sUserString"></param>
        /// <returns>The FlexNet formatted node, otherwise the same as the input</returns>
        public static string LicenseServerToFlexNet(string sUserString)
        {
            // "lic1" gives "27000@lic1" and "lic1:27001" gives "27001@lic1". A string already
            // holding '@' and no ':' is passed through as is. Any parts after a second ':' are
            // dropped.
            string[] sInputArr = sUserString.Split(':');
            if (sInputArr.Length == 1)
            {
                if (-1 != sInputArr[0].IndexOf('@'))
                {
                    return sInputArr[ 0 ];
                }
                return String.Format("27000@{0}", sInputArr[ 0 ]);                
            }
            return String.Format("{0}@{1}", sInputArr[ 1 ], sInputArr[ 0 ] );
        }
    }
}
