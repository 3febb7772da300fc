/*
 * Pairs a custom-field definition with its string value so both can be shown as one list row, and
 * supplies localized labels for the field-type column. FieldName returns an empty string while no
 * definition is set.
 */
using System.Data;
using System.Text;
using Vmomi;
using static Vmomi.CustomFieldsManager;
using VpxClient.Common;
using VpxClientCommon.Util;
using VpxClient.Common.Localization;


namespace VpxClient
{
	public class FieldType
	{
		public FieldType()
		{
		}
		/// <summary>
		/// These labels are read from resources once, when the class is first used.
		/// </summary>
		public static string VIRTUAL_MACHINE = Resource.GetString("FieldType.VirtualMachine");
        public static string HOST = Resource.GetString("FieldType.Host");
		public static string GLOBAL = Resource.GetString("FieldType.Global");
	}

	public class FieldInfo
	{
		private FieldDef mFieldDef;
		private string mValue;
		public FieldDef FieldDef
		{
			get{return mFieldDef;}
			set{mFieldDef = value;}
		}
		public string Value
		{
			get{return mValue;}
			set{mValue = value;}
		}
		public string FieldName
		{
			get
			{
				// Covers a FieldInfo made with the default constructor before FieldDef is
				// assigned.
				if (mFieldDef != null)
				{
					return mFieldDef.Name;
				}
				else
				{
					return string.Empty;
				}
			}
		}
		public FieldInfo()
		{
		}
	}
}
