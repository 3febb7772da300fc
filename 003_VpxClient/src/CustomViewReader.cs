using System;
using System.Collections;
using System.Collections.Specialized;
using VpxClient.Common.Util;
using VpxClientCommon.Util;

namespace VpxClient
{
	/// <summary>
	/// This class is used to store the definitions of the custom views which
	/// can be used to divide up the virtual machines list.
	/// </summary>
	public class CustomViewReader
	{
		public StringDictionary mEntityDict;
		public StringDictionary mCategoryDict;

		public CustomViewReader()
		{
			mEntityDict = new StringDictionary();
			mCategoryDict = new StringDictionary();

			mEntityDict.Add("/vpx/vm/#/", "Virtual Machines");
			mEntityDict.Add("/vpx/host/#/", "Hosts");
			// Category keys are an entity prefix plus a property path. "State" and "Status" appear
			// under both entities, so the reverse lookup must also match the prefix.
			mCategoryDict.Add("/vpx/host/#/" +"info/state", "State");
			mCategoryDict.Add("/vpx/host/#/" +"info/status/overall", "Status");
			mCategoryDict.Add("/vpx/vm/#/" +"conf/host", "Host");
			mCategoryDict.Add("/vpx/vm/#/" +"info/guest/os", "Guest Operating System");
			mCategoryDict.Add("/vpx/vm/#/" +"info/state", "State");
			mCategoryDict.Add("/vpx/vm/#/" +"info/status/overall", "Status");
		}

		/// <summary>
		/// Reads the previously saved custom view keys that are used to populate
		/// the View menu.  If there aren't any saved custom views, some default
		/// ones are returned.
		/// </summary>
		/// <param name="list">list of view keys, in the order in which they
		/// should appear in the menu</param>
		public void GetSavedCustomViews(ref ArrayList list)
		{
			string views = null;
			RegKey.GetUIProp("CustomViewMenuItems", ref views);
			// Null means nothing was ever saved. A saved empty list comes back as "" and yields no
			// views, not the defaults.
			if (views == null)
			{
				list.Add("/vpx/vm/#/" +"conf/host");
				list.Add("/vpx/vm/#/" +"info/guest/os");
				list.Add("/vpx/vm/#/" +"info/state");
			}
			else
			{
				// Keys are space separated, so a key must not contain a space. The empty entry
				// left by the trailing space is skipped.
				string[] views2 = views.Split(' ');
				foreach (string view in views2)
				{
					if (view != "")
					{
						list.Add(view);
					}
				}
			}
		}

		/// <summary>
		/// Saves the List of custom view keys so they can be accessed
		/// in the next invocation of the client
		/// </summary>
		/// <param name="list">list of view keys</param>
		public void SaveCustomViews(ArrayList list)
		{
			string val = "";
			for (int i=0; i<list.Count; i++)
			{
				// Each key is followed by one space, e.g. ["a", "b"] saves "a b ".
				val = val + (string)list[i] + ' ';
			}
			RegKey.SaveUIProp("CustomViewMenuItems", val);
		}

		/// <summary>
		/// Generates the human-readable string presented in the View menu
		/// given the propertyName selection
		/// </summary>
		/// <param name="key">categorization of the tree view</param>
		/// <returns>human-readable label representing the key</returns>
		public string PrettyPrintViewKey(string key)
		{
			string ret = "";

			foreach (string objKey in mEntityDict.Keys)
			{
				if (key.StartsWith(objKey))
				{
					ret = mEntityDict[objKey];
					break;
				}
			}
			VpxDebug.Assert(ret != "");

			// For example "/vpx/vm/#/info/state" gives "Virtual Machines by State". A key missing
			// from mCategoryDict reads as null, leaving a label that ends in " by ".
			ret = ret + " by " + mCategoryDict[key];

			return ret;
		}

		/// <summary>
		/// Inverse operation of PrettyPrintViewKey
		/// </summary>
		/// <param name="prettyEntity">human-readable label of the entity type</param>
		/// <param name="prettyCategory">human-readable label of the category</param>
		/// <returns>categorization of the tree view</returns>
		public string GetKeyFromPrettyPrint(string prettyEntity, string prettyCategory)
		{
			string ret = "";

			foreach (string key in mEntityDict.Keys)
			{
				if (prettyEntity == mEntityDict[key])
				{
					ret = key;
					break;
				}
			}

			VpxDebug.Assert(ret != "");

			// An empty category yields the bare entity key.
			if (prettyCategory == "")
			{
				return ret;
			}

			foreach (string key in mCategoryDict.Keys)
			{
				// The prefix test keeps a shared label such as "State" under the matched entity.
				if (prettyCategory == mCategoryDict[key] && key.StartsWith(ret))
				{
					ret = key;
					return ret;
				}
			}

			// No category matched, so "" is returned.
			VpxDebug.Assert(false);
			return "";
		}

		/// <summary>
		/// Inverse of PrettyPrintViewKey
		/// </summary>
		/// <param name="prettyPrint">human-readable label representing the propertyKey</param>
		/// <returns>categorization of the tree view</returns>
		public string GetKeyFromPrettyPrint(string prettyPrint)
		{
			// Splits at the last " by ". A label without it gives -1, and Substring throws.
			int pos = prettyPrint.LastIndexOf(" by ");
			string prettyEntity = prettyPrint.Substring(0, pos);
			string prettyCategory = prettyPrint.Substring(pos + " by ".Length);
			return GetKeyFromPrettyPrint(prettyEntity, prettyCategory);
		}
	}
}
