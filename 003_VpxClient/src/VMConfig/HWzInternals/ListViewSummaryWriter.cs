/*
 * Writes wizard summary rows into a ListView, one item per caption with the text in the second
 * column, and resolves resource names to localized strings for the localized variants.
 */
using System.Windows.Forms;
using VirtualInfrastructure;
using Vmomi.Option;
using Resource = VpxClient.Common.Localization.Resource;


namespace VpxClient.VMConfig.HWzInternals
{
	internal class ListViewSummaryWriter : ISummaryWriter
	{
		protected ListViewSummaryWriter()
		{

		}

		public ListViewSummaryWriter(ListView list)
		{
            VpxDebug.Assert(null != list);
			mListView = list;
		}

		void ISummaryWriter.AddSummaryItem(string caption, string text)
		{
			AddItem(caption, text);
		}

		/// <summary>
		/// A null or empty name gives an empty string, and a name with no resource falls back to
		/// the name itself.
		/// </summary>
		private string GetLocString(string name)
		{
			if (name == null || string.Empty == name)
			{
				return string.Empty;
			}
			string result = Resource.GetString(name);
			if (null == result)
			{
				result = name;
			}
            VpxDebug.Assert(null != result);
			return result;
		}

		void ISummaryWriter.AddLocalizedItem2(string caption_name, string text_name)
		{
			string caption = GetLocString(caption_name);
			string text = GetLocString(text_name);
			AddItem(caption, text);
		}



		void ISummaryWriter.AddLocalizedItem(string caption_name, string text)
		{
			string caption = GetLocString(caption_name);
			AddItem(caption, text);
		}

		/// <summary>
		/// Appends a colon to the caption, so ("Memory", "512 MB") shows as "Memory:" with "512 MB"
		/// beside it. When there is no list, as after the protected constructor, nothing is
		/// written.
		/// </summary>
		public void AddItem(string caption, string text)
		{

            VpxDebug.Assert(null != caption);
            VpxDebug.Assert(null != text);

			if (null != mListView)
			{
				ListViewItem item = new ListViewItem( caption + ":" );
				item.SubItems.Add( text );
				mListView.Items.Add( item );
			}
		}


		protected ListView mListView;


	}
}
