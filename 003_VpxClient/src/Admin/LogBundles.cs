/*
 * Collects diagnostic log bundles. DownloadLogBundles shows a save dialog: single-host sessions
 * get one without host selection, and other sessions also choose hosts and whether to include the
 * VC log. It then starts a DiagnosticManager.GenerateLogBundles task and watches it modally. When
 * that task finishes, the returned bundle infos become download items in a download manager
 * window. The client's own log folder is then copied into a subfolder of the download folder and
 * added to that window as one extra item. The host array and VC-log flag carry the dialog's choice
 * through to the completion callback.
 */
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using VpxClient.Common;
using VpxClient.Common.Localization;
using VpxClient.Common.Util;
using VpxClientCommon;
using VpxClientCommon.Util;
using VirtualInfrastructure.Utils;
using VirtualInfrastructure;
using Vim25Api = global::Vmomi;

namespace VpxClient.Admin
{
	internal class LogBundles
	{
		/// <summary>
		/// Static, so the last folder the user chose is offered as the starting folder on the next
		/// download, even from a new instance.
		/// </summary>
		static string mSelectedPath = string.Empty;
		static string sClientSubfolder = "viclient-support";

		/// <summary>
		/// Starts empty, and in single-host sessions keeps whatever value it already has.
		/// </summary>
		private Vim25Api.HostSystemArray mHostSystemArray = new Vim25Api.HostSystemArray();
		private System.Windows.Forms.Form mOwnerForm;
		string mUserSelectedName;
		bool includeVCLog                       = true;

		public LogBundles(Form ownerForm)
		{
			mUserSelectedName = null;			
			mOwnerForm = ownerForm;
		}

		public void DownloadLogBundles()
		{
			DialogResult result = DialogResult.None;
			// The single-host branch leaves mHostSystemArray and includeVCLog unchanged;
			// includeVCLog starts as true.
			if(Globals.Vmomi.Service.Inventory.IsSingleHost)
			{
				result = ShowSaveAsDialogForHostClient();
			}
			else
			{
				result = ShowSaveAsDialogForVcClient(out mHostSystemArray, out includeVCLog);
			}

			if (DialogResult.OK == result)
			{
				GenerateLogBundles(mHostSystemArray, includeVCLog);
			}
		}

		private DialogResult ShowSaveAsDialogForHostClientOld()
		{
			using (SaveFileDialog f = new SaveFileDialog())
			{
				f.Title = Resource.GetString("Admin.LogBundles.SaveTitle");
				f.DefaultExt = "zip";
				f.AddExtension = true;
				f.CheckFileExists = false;
				f.CheckPathExists = true;
				f.FileName = Resource.GetString("Admin.LogBundles.SupportData");
				f.Filter = Resource.GetString("Admin.LogBundles.Filter");
				f.InitialDirectory = mSelectedPath;
				f.OverwritePrompt = true;

				DialogResult result = f.ShowDialog();
				if (result == DialogResult.OK)
				{
					mUserSelectedName = f.FileName;
				}
				return result;
			}
		}

		private DialogResult ShowSaveAsDialogForHostClient()
		{
			using(SaveDiagnosticDataForm d = new SaveDiagnosticDataForm())
			{
				d.SetAppearanceForHostClient();
				DialogsDisplayParams.SetDialogDisplayParams(d);
				d.SelectedPath = mSelectedPath;
				DialogResult result = d.ShowDialog();
				// The outcome used is the form's own DialogResult property, read after the dialog
				// closes.
				result = d.DialogResult;
				if(result == DialogResult.OK)
				{
					mSelectedPath = d.SelectedPath;
				}
				return result;
			}
		}

		private DialogResult ShowSaveAsDialogForVcClient(out Vim25Api.HostSystemArray hosts, out bool includeVCLog)
		{
			using(SaveDiagnosticDataForm d = new SaveDiagnosticDataForm())
			{
				DialogsDisplayParams.SetDialogDisplayParams(d);
				d.SelectedPath = mSelectedPath;
				DialogResult result = d.ShowDialog();
				result = d.DialogResult;
				if(result == DialogResult.OK)
				{
					mSelectedPath = d.SelectedPath;
					hosts = d.GetSelectedHosts();
					includeVCLog = d.IncludeVcLog;
				}
				else
				{
					// The out parameters must be assigned on every path. On cancel they are set to
					// an empty host list and false, and these values overwrite the fields.
					includeVCLog = false;
					hosts = new Vim25Api.HostSystemArray();
				}
				return result;
			}
		}

		private void GenerateLogBundles(Vim25Api.HostSystemArray hosts, bool vc)
		{
			Vim25Api.DiagnosticManager dm = Globals.Vmomi.ServiceContent.DiagnosticManager;
			VpxDebug.Assert(dm != null);
			// If the manager is missing, this returns without telling the user.
			if(dm == null)
			{
				return;
			}
			try
			{		
				Vim25Api.Task task = dm.GenerateLogBundles(vc, hosts);
				// The completion handler receives the TaskInfo and turns its result into
				// downloads.
				TaskMonitor.Watch(task, new TaskMonitor.TaskCompletionHandler(OnGenerateLogBundlesComplete), TaskMonitor.Options.Modal | TaskMonitor.Options.AutoWatchEnvironment, Globals.Vmomi.Service.UpdatesManager);
			}			
			catch(Exception ex)
			{
				Dialogs.ShowException(ex, "DiagnosticManager.GenerateLogBundles");			
			}			
		}

		private void OnGenerateLogBundlesComplete(Vim25Api.TaskInfo ti)
		{	
			// A null result, or a result of any other type, ends the process with no downloads.
			if(!(ti.Result is Vim25Api.DiagnosticManager.BundleInfoArray))
			{
				return;
			}
			Vim25Api.DiagnosticManager.BundleInfoArray bundleInfoArray = (Vim25Api.DiagnosticManager.BundleInfoArray)ti.Result;
			DownloadLogBundles(bundleInfoArray);
		}

		private void DownloadLogBundles(Vim25Api.DiagnosticManager.BundleInfoArray bundleInfoArray)
		{	
			DownloadItemFactory f = new DownloadItemFactory(mUserSelectedName, mSelectedPath);
			// Works on a clone, so appending a null entry for the VC log leaves mHostSystemArray
			// unchanged for later calls.
			Vim25Api.HostSystemArray hosts = (Vim25Api.HostSystemArray)mHostSystemArray.ValueClone();
			if(includeVCLog)
			{
				hosts.Append(null);
			}
			ICollection items = f.CreateDownloadItems(hosts, bundleInfoArray);
			FormDownloadManager mgr = new FormDownloadManager();
			try
			{
				// If setting the owner fails, the failure is only traced and the window is shown
				// anyway.
				mgr.Owner = mOwnerForm;
			}
			catch(Exception e)
			{
				Log.Trace(e);
			}
			mgr.Attach(items);
			mgr.Show();
			mgr.StartDownloadThread();
			// Copies the client logs on this thread after the download thread has started. A null
			// result means success; otherwise the result is the message shown for the failed item.
			string result = PackageClient(f.DownloadFolder);			
			DownloadItem item = new DownloadItem(Resource.GetString("vpxClient.Title"));
			if(result != null)
			{
				item.DownloadStatus = EnumDownloadStatus.Failed;
				item.Exception = new Exception(result);
			}
			else
			{
				item.DownloadStatus = EnumDownloadStatus.Complete;
				item.TargetFolder = Path.Combine(f.DownloadFolder, sClientSubfolder);
			}
			mgr.AddExternalItem(item);
		}

		private string PackageClient(string logFolder)
		{
            string dest = Path.Combine(logFolder, sClientSubfolder);
			if(!Directory.Exists(dest))
			{
				Directory.CreateDirectory(dest);
			}
            string path = Log.LOG_DIRECTORY;
			if(Directory.Exists(path))
			{
                DirectoryInfo srcDir = new DirectoryInfo(path);
				FileInfo[] files = srcDir.GetFiles();
				string currentLog = Path.GetFileName(Log.FileName);
				FileCopy fc = new FileCopy();
				SimpleDelegate operateOnCurrent = null;
				foreach(FileInfo file in files)
				{
					// The name match ignores case. The current log file is copied through
					// Log.OperateOnLogFile, using a delegate built once on the first match.
					if(String.Compare( file.Name, currentLog, true) == 0)
					{
						if(operateOnCurrent == null)
						{
							operateOnCurrent = delegate()
							{
								fc.SafeCopy(dest, file);
							};
						}
						Log.OperateOnLogFile(operateOnCurrent);
					}
					else
					{	
						fc.SafeCopy(dest, file);
					}					
				}
				// Other files are still copied after a failure, but any single failure makes the
				// whole result a failure.
				if(fc.ErrorsOccured)
				{
					return Resource.GetString("Admin.LogBundles.ClientCopyFailed");
				}
			}
			else
			{
				// The destination subfolder has already been created at this point, even though
				// nothing is copied into it.
				return Resource.GetString("Admin.LogBundles.ClientLogFilesNotFound");
			}
			return null;
		}	

		private class FileCopy
		{
			/// <summary>
			/// Set by any failed copy and never cleared, so the flag covers the whole run.
			/// </summary>
			public bool ErrorsOccured;
			public FileCopy()
			{}

			public void SafeCopy(string dest, FileInfo file)
			{
				try
				{
					// Overwrites earlier copies, so saving to the same folder again replaces them.
					file.CopyTo(Path.Combine(dest, file.Name), true);
				}
				catch(Exception ex)
				{
					Log.Trace("Error occurred copying client logfile " + file.Name, ex);
					ErrorsOccured = true;
				}

			}
		}

		private string GetEndPont ()
		{
			return VpxClient.Common.Globals.TheApp.Host;
		}
	}
}
