/*
 * Builds the list of log-bundle download items for a set of hosts by pairing each host with its
 * diagnostic bundle info and working out where each bundle should be saved on disk. The factory
 * makes one choice, based on whether the inventory is a single host and whether a file name was
 * given. Either every bundle goes into a new timestamped subfolder, or the bundle goes to the
 * exact path the user chose. For each matched host, any asterisk in the bundle URL is replaced
 * with the DNS host name of the connected endpoint, and in folder mode a timestamped file name is
 * built. Hosts with no bundle become items left in the Missing status. An item whose target file
 * already exists is kept only if the user agrees to overwrite it in a Yes/No dialog.
 */
using System;
using System.IO;
using System.Collections;
using System.Net;
using VirtualInfrastructure;
using System.Windows.Forms;
using VpxClient.Common;
using VpxClient.Common.Localization;
using VpxClient.Common.Util;

namespace VpxClient.Admin
{
	#region DownloadItem
	/// <summary>
	/// Holds the state of one bundle download. The host and name constructors set the status to
	/// Missing, while the bundle constructor keeps the Pending default.
	/// </summary>
	internal class DownloadItem : IDownloadItem
	{
		private EnumDownloadStatus mEnumDownloadStatus = EnumDownloadStatus.Pending;
		private string mTargetFolder = string.Empty;
		private string mTargetFile = string.Empty;
		private string mTargetPath = string.Empty;
		private string mSourceName = string.Empty;
		private string mStatus = string.Empty;
		private string mSourceUrl = string.Empty;
		private Vmomi.DiagnosticManager.BundleInfo mBundleInfo;
		private Exception mException;

		#region IDownloadItem Properties
		public EnumDownloadStatus DownloadStatus
		{
			get { return mEnumDownloadStatus; }
			set { mEnumDownloadStatus = value; }
		}

		public Exception Exception
		{
			get { return mException; }
			set { mException = value; }
		}

		public string TargetFolder
		{
			get { return mTargetFolder; }
			set { mTargetFolder = value; }
		}

		public string TargetFile
		{
			get { return mTargetFile; }
			set { mTargetFile = value; }
		}

		public string TargetPath
		{
			get { return mTargetPath; }
			set { mTargetPath = value; }
		}

		public string SourceName
		{
			get { return mSourceName; }
		}

		public string SourceUrl
		{
			get { return mSourceUrl; }
			set { mSourceUrl = value; }
		}

		public string Status
		{
			get { return mStatus; }
			set { mStatus = value; }
		}
		#endregion IDownloadItem Properties

		public DownloadItem(string sourceName)
		{
			mSourceName = sourceName;
			DownloadStatus = EnumDownloadStatus.Missing;
		}

		public DownloadItem(Vmomi.HostSystem hostSystem)
		{
			mSourceName = GetHostDisplayName(hostSystem);

			DownloadStatus = EnumDownloadStatus.Missing;
		}

		/// <summary>
		/// A null bundleInfo leaves SourceName empty and the status Pending.
		/// </summary>
		public DownloadItem(Vmomi.DiagnosticManager.BundleInfo bundleInfo)
		{
			mBundleInfo = bundleInfo;
			if (bundleInfo != null)
			{
				Vmomi.HostSystem hostSystem = bundleInfo.System;
				mSourceName = GetHostDisplayName(hostSystem);
			}
		}

		/// <summary>
		/// Tries the host's own name first, then the inventory root name when connected to a single
		/// host, then a localized server label.
		/// </summary>
		private string GetHostDisplayName(Vmomi.HostSystem hostSystem)
		{
			if (hostSystem != null)
				return hostSystem.GetName();

			// NOTE: hostSystem argument is okay to be null!
			if (Globals.Vmomi.Service.Inventory.IsSingleHost)
				return Globals.Vmomi.Service.Inventory.Root.Name;

			return Resource.GetString("Admin.DownloadItem.VCServer");
		}

	}
	#endregion DownloadItem


	#region DownloadItemFactory
	internal class DownloadItemFactory
	{
		/// <summary>
		/// Neither format contains colons or slashes, so the stamps are valid in folder and file
		/// names.
		/// </summary>
		private static readonly string sFolderStampFormat = @"yyyy-MM-dd@HH-mm-ss";
		private static readonly string sFileStampFormat = @"yyyy-MM-dd@HH-mm-ss";
		private string mUserSelectedName = string.Empty;
		private string mSelectedPath = string.Empty;
		private string mDownloadFolder = string.Empty;

		#region Props
		public string DownloadFolder
		{
			get { return mDownloadFolder; }
		}
		#endregion Props

		#region Ctor
		/// <summary>
		/// In folder mode the timestamped folder is created on disk here, so DownloadFolder is
		/// fixed once construction finishes.
		/// </summary>
		public DownloadItemFactory(string userSelectedName, string selectedPath)
		{
			mUserSelectedName = userSelectedName;
			mSelectedPath = selectedPath;
			mDownloadFolder = mSelectedPath;
			if (DownloadToFolder())
			{
				mDownloadFolder = MakeTimeStampedFolder();
			}

		}
		#endregion Ctor

		public ICollection CreateDownloadItems(Vmomi.HostSystemArray hostSystemArray, Vmomi.DiagnosticManager.BundleInfoArray bundleInfoArray)
		{
			ArrayList arrayOfIDownloadItems = new ArrayList();
			// In single-file mode this stays empty until a matched host sets it from the user's
			// path, and later hosts reuse that value.
			string targetFolder = string.Empty;
			if (DownloadToFolder())
			{
				targetFolder = mDownloadFolder;
			}
			foreach (Vmomi.HostSystem hostSystem in hostSystemArray)
			{

				Vmomi.DiagnosticManager.BundleInfo matchingBundleInfo = null;
				// Matching compares the bundle's System with the host by equality, and the first
				// match wins.
				foreach (Vmomi.DiagnosticManager.BundleInfo bundleInfo in bundleInfoArray)
				{
					if (bundleInfo.System == hostSystem)
					{
						matchingBundleInfo = bundleInfo;
						break;
					}
				}

				IDownloadItem item;
				if (matchingBundleInfo != null)
				{
					item = new DownloadItem(matchingBundleInfo);

					string targetFile = string.Empty;
					string targetPath = string.Empty;
					string bundleUrl = matchingBundleInfo.Url;
					if (DownloadToFolder())
					{
						// Override the filename to make it appear more nicely.
						targetFile = DownloadItemFactory.GetFileName(matchingBundleInfo);
						targetPath = Path.Combine(targetFolder, targetFile);
					}
					else
					{
						// Every matched host gets this same path in this mode, so a later item
						// targets the same file as an earlier one.
						targetPath = mUserSelectedName;
						targetFile = Path.GetFileName(targetPath);
						targetFolder = Path.GetDirectoryName(targetPath);
					}

					// Substitute * in the bundle url with the host name of the system we are connected to.
					string endPoint = Globals.TheApp.Host;

					// The DNS lookup inside can throw, and the exception is not caught, so it
					// leaves CreateDownloadItems.
					string updatedurl = DownloadItemFactory.TranslateAsterisk(bundleUrl, endPoint);
					item.SourceUrl = updatedurl;

					item.TargetFile = targetFile;
					item.TargetFolder = targetFolder;
					item.TargetPath = targetPath;
				}
				else
				{
					// An unmatched item has an empty TargetPath, so the overwrite check below
					// always keeps it.
					item = new DownloadItem(hostSystem);
				}

				// If the user declines the overwrite, the item is left out of the returned
				// collection entirely.
				if (ConfirmOverwriteExistingFile(item.TargetPath))
				{
					arrayOfIDownloadItems.Add(item);
				}

			}

			return arrayOfIDownloadItems;
		}

		//This function replaces * in a bundle url with appropriate endpoint address.  
		//It converts * to proper hostname so others don't have to worry about the conversion in code
		private static string TranslateAsterisk(string url, string endPoint)
		{
			string updatedurl = url;
			int found = url.IndexOf("*");
			if (found >= 0)
			{
				IPHostEntry endPointDns = Dns.GetHostEntry(endPoint);
				string endPointHostname = endPointDns.HostName;
				updatedurl = url.Substring(0, found) + endPointHostname + url.Substring(found + 1);
			}
			return updatedurl;
		}

		private static string GetFileName(Vmomi.DiagnosticManager.BundleInfo bundleInfo)
		{
			string name = string.Empty;
			char[] delim = { '\\', '/' };
			// The bundle name is the last segment after any slash or backslash. The assert expects
			// at least one separator.
			string[] arrName = bundleInfo.Url.Split(delim);
			int highestIndex = arrName.GetUpperBound(0);
			VpxDebug.Assert(highestIndex > 0);
			name = arrName[highestIndex];

			// Add printable timestamps.
			Vmomi.HostSystem hostSystem = bundleInfo.System;
			// A bundle with no host system gets a name without a host prefix, and a host bundle
			// gets its host name in front.
			if (hostSystem == null)
			{
				name = MakeVcSupportTimestampName(name);
			}
			else
			{
				string hostName = hostSystem.GetName();
				name = MakeEsxSupportTimestampName(name, hostName);
			}

			VpxDebug.Assert(null != name);
			VpxDebug.Assert(string.Empty != name);
			return name;
		}

		public static string MakeEsxSupportTimestampName(string bundleName, string hostName)
		{
			string fileSuffix = GetFileSuffix(bundleName);
			DateTime dt = DateTime.Now;

			// With bundle "abc-def.tgz" and host "h1", the prefix is "abc-", the suffix is ".tgz",
			// and the result is "h1-abc-" plus the stamp plus ".tgz". With no dash, IndexOf gives
			// -1 and the prefix is empty.
			int indexOfFistDash = bundleName.IndexOf('-');
			string prefix = bundleName.Substring(0, indexOfFistDash + 1);

			string printableDateTimeString = dt.ToString(sFileStampFormat);
			string uniqueName = hostName + "-" + prefix + printableDateTimeString + fileSuffix;
			return uniqueName;
		}

		public static string MakeVcSupportTimestampName(string bundleName)
		{
			string fileSuffix = GetFileSuffix(bundleName);
			DateTime dt = DateTime.Now;

			// The same prefix and suffix rules apply as in the host version, but no host name is
			// added.
			int indexOfFistDash = bundleName.IndexOf('-');
			string prefix = bundleName.Substring(0, indexOfFistDash + 1);

			string printableDateTimeString = dt.ToString(sFileStampFormat);
			string uniqueName = prefix + printableDateTimeString + fileSuffix;
			return uniqueName;
		}

		private static string GetFileSuffix(string name)
		{
			string fileSuffix = string.Empty;
			// The suffix starts at the last dot, so "x.tar.gz" gives only ".gz", and a name with
			// no dot gives no suffix.
			int lastDot = name.LastIndexOf(".");
			if (lastDot >= 0)
			{
				fileSuffix = name.Substring(lastDot);
			}
			return fileSuffix;
		}

		private bool DownloadToFolder()
		{
			// Folder mode applies when there are several hosts or when no file name was chosen. A
			// single host with a chosen name downloads to that exact file.
			return false == Globals.Vmomi.Service.Inventory.IsSingleHost
				|| null == mUserSelectedName
				|| String.Empty == mUserSelectedName;
		}

		private string MakeTimeStampedFolder()
		{
			DateTime dt = DateTime.Now;
			string timeSubFolderName = "VMware-VirtualCenter-support-" + dt.ToString(sFolderStampFormat);
			// On success, files go in the subfolder under the selected path. If creating it fails,
			// the exception is consumed and the selected path itself is used.
			string timeStampedFolder = System.IO.Path.Combine(mSelectedPath, timeSubFolderName);
			try
			{
				if (false == System.IO.Directory.Exists(timeStampedFolder))
				{
					System.IO.Directory.CreateDirectory(timeStampedFolder);
				}

				return timeStampedFolder;
			}
			catch (Exception e)
			{
				Helper.ConsumeException(e);
				return mSelectedPath;
			}
		}

		private bool ConfirmOverwriteExistingFile(string filePath)
		{
			// An empty path has nothing to overwrite, so the item is always accepted.
			if (null == filePath || String.Empty == filePath)
			{
				return true;
			}

			if (File.Exists(filePath))
			{
				String conMessage = String.Format(Resource.GetString("Admin.LogBundles.Override"), filePath);
				String conCaption = Resource.GetString("Admin.LogBundles.AlreadyExists");
				DialogResult result = MessageBox.Show(conMessage, conCaption, MessageBoxButtons.YesNo,
					MessageBoxIcon.Question);
				bool nResult = DialogResult.Yes == result;

				return nResult;
			}
			return true;
		}
	}
	#endregion DownloadItemFactory

}
