/*
 * Runs a hidden tray form that regularly scans configured watch folders and passes each new file
 * through a list of conversion actions. On load it reads the run type and interval from the XML
 * settings. It then either starts gTimer with a minute interval or arms a daily
 * System.Threading.Timer. Both cycle paths clear watcher_list and rebuild it through LoadWatchers
 * and LoadProfile. They then start one Task per watcher, which may refresh a local FTP mirror and
 * hands the folder's files to ProcessWatcherActions. The tasks share logstring, guarded by
 * lockobject, which is appended to watcherlog.txt after all of them end, while a separate
 * half-second timer marshals an installer check onto the UI thread.
 */
namespace MarcEdit
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.ComponentModel;
	using System.Diagnostics;
	using System.Drawing;
	using System.IO;
	using System.Text;
	using System.Text.RegularExpressions;
	using System.Threading;
	using System.Threading.Tasks;
	using System.Windows.Forms;

	/// <summary>
	/// The designer settings make this form 10 by 10 pixels, borderless and absent from the
	/// taskbar, with its back color also used as the transparency key, so in practice only the tray
	/// icon and its menu are seen.
	/// </summary>
	public class frmHeadless : Form
	{
		/// <summary>
		/// Rebuilt at the start of every cycle; the per-watcher tasks read its elements, and
		/// ProcessWatcherActions may remove a JOINFIRST or JOINLAST entry from an element's actions
		/// list.
		/// </summary>
		private List<mglobal.Watcher_Object> watcher_list = new List<mglobal.Watcher_Object>();
		/// <summary>
		/// Interval-mode timer; its Elapsed handler stops it for the length of a cycle and restarts
		/// it on each path that reaches the end.
		/// </summary>
		private System.Timers.Timer gTimer = new System.Timers.Timer();
		/// <summary>
		/// Daily timer created by SetUpTimer when the run type is not 0; kept in a field so the
		/// timer object stays referenced.
		/// </summary>
		System.Threading.Timer timer = null;

		/// <summary>
		/// Raw text of the watcher_interval setting in scheduled mode, expected as HOUR:MINUTE and
		/// split again by GTimer_Elapsed.
		/// </summary>
		private string gScheduledTime = "";
		/// <summary>
		/// Set when a daily time was configured; GTimer_Elapsed clears it when gScheduledTime does
		/// not split into two numeric parts.
		/// </summary>
		private bool bScheduled_Task = false;
		/// <summary>
		/// Log text gathered by all watcher tasks of one cycle; each append from a task is made
		/// under lockobject, and the whole string is written once at the cycle's end.
		/// </summary>
		private string logstring = "";
		/// <summary>
		/// Writer on watcherlog.txt in append mode; LoadWatchers opens and closes it for a header
		/// line, then the cycle reopens it for the gathered log.
		/// </summary>
		private System.IO.StreamWriter loghandle = null;

		private System.Threading.Tasks.Task<bool> globalTask = null;

		/// <summary>
		/// Windows message sent to top-level windows when the user session is ending.
		/// </summary>
		private const int WM_QUERYENDSESSION = 0x11;

		/// <summary>
		/// Half-second timer that drives Tick; disposed in frmHeadless_FormClosing.
		/// </summary>
		System.Threading.Timer TheTimer = null;

		/// <summary>
		/// Shared by every watcher task so their string appends to logstring do not race.
		/// </summary>
		private object lockobject = new object();

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.NotifyIcon notifyIcon1;
		private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem tool_settings;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;

		public frmHeadless()
		{
			this.InitializeComponent();
		}


		/// <summary>
		/// Run type "0" is interval mode, with watcher_interval read as minutes and defaulting to
		/// 15; any other run type reads watcher_interval as a time of day.
		/// </summary>
		private void frmHeadless_Load(object sender, System.EventArgs e)
		{
			this.gTimer.Elapsed += this.GTimer_Elapsed;
			string strInterval = "";
			string strType = "";

			cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "watcher_run_type", "0", ref strType);
			cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "watcher_interval", "15", ref strInterval);

			// 900000 ms is 15 minutes, kept when the interval setting is not numeric.
			int iInterval = 900000;

			if (strType == "0")
			{
				if (cglobal.mglobal.IsNumeric(strInterval, ""))
				{
					// Minutes to milliseconds, e.g. a setting of 5 gives 300000.
					iInterval = 60000 * Convert.ToInt32(strInterval);
				}

				this.gTimer.Interval = (double)iInterval;
				gTimer.Enabled = true;
				gTimer.Start();
			}
			else
			{
				// A value such as 14:30 arms the daily timer; the default "15" has no colon, so
				// strTimes[1] throws and the catch falls back to a 15-minute gTimer with
				// bScheduled_Task still true.
				try
				{
					this.bScheduled_Task = true;
					gScheduledTime = strInterval;
					string[] strTimes = this.gScheduledTime.Split(":".ToCharArray());
					int Hour = System.Convert.ToInt32(strTimes[0]);
					int Minute = System.Convert.ToInt32(strTimes[1]);

					SetUpTimer(new TimeSpan(Hour, Minute, 0));
				}
				catch
				{
					iInterval = 900000;
					this.gTimer.Interval = (double)iInterval;
					gTimer.Enabled = true;
					gTimer.Start();
				}
			}
			// The installer check starts at once and repeats every 500 ms in both modes.
			TheTimer = new System.Threading.Timer(Tick, null, 0, 500);
		}

		/// <summary>
		/// Arms a daily timer for the given time of day. If that time has already passed today,
		/// the first run is tomorrow.
		/// </summary>
		private void SetUpTimer(TimeSpan alertTime)
		{
			DateTime current = DateTime.Now;
			// Example: at 17:00 with an alert time of 16:00, timeToGo is minus one hour, so a day
			// is added and the first run comes 23 hours later.
			TimeSpan timeToGo = alertTime - current.TimeOfDay;
			if (timeToGo < TimeSpan.Zero)
			{
				timeToGo = timeToGo.Add(TimeSpan.FromDays(1));
			}

			// A period of one day makes the callback fire at the same time each day.
			this.timer = new System.Threading.Timer(x =>
			{
				this.SomeMethodRunsAt1600();


			}, null, timeToGo, TimeSpan.FromDays(1));

		}

		/// <summary>
		/// Runs one watcher cycle from the daily timer. It never starts or stops gTimer.
		/// </summary>
		private void SomeMethodRunsAt1600()
		{
			// Cleared before reloading so that profiles from the previous run are not processed
			// twice.
			this.watcher_list.Clear();

			// An exception here would end the process from the timer thread, and no later day
			// would run.
			try
			{
				this.LoadWatchers();
			}
			catch
			{
				return;
			}
			logstring = "";
			// Reopened in append mode after LoadWatchers closed its own writer on the same file.
			loghandle = new System.IO.StreamWriter(cglobal.mglobal.LogDataPath() + "watcherlog.txt", true);
			this.PrintNotification("Watcher Cycle starting....");

			if (this.watcher_list.Count > 0)
			{
				var tasks = new List<System.Threading.Tasks.Task>();

				foreach (mglobal.Watcher_Object w in this.watcher_list)
				{
					// Each watcher runs in its own task, so several folders are processed at once;
					// since C# 5 a foreach lambda captures a fresh w for each iteration.
					tasks.Add(System.Threading.Tasks.Task.Run(() =>
					{
						string strFolder = w.folder;

						// A folder path starting with ftp, sftp or ftps is mirrored into a local
						// folder under FTPTempFolderPath before processing, and port 21 is passed
						// whatever the scheme.
						if (w.folder.StartsWith("ftp") || w.folder.StartsWith("sftp") || w.folder.StartsWith("ftps"))
						{
							try
							{
								ftpbrowseDialog.ftpDialogFactory ftp = new ftpbrowseDialog.ftpDialogFactory(w.folder, w.ftp_username, w.ftp_password, 21);
								string strDestination = cglobal.mglobal.FTPTempFolderPath();
								strDestination = strDestination + w.folder.Replace(".", "_").Replace("/", "_").Replace(":", "");
								string[] current = null;
								if (!System.IO.Directory.Exists(strDestination))
								{
									System.IO.Directory.CreateDirectory(strDestination);
									ftp.DownloadFtpDirectory(w.folder, "*.*", strDestination, false);
									strFolder = strDestination;
								}
								else
								{
									// With a mirror present, the first remote file name decides.
									// If it is missing locally, the mirror is rebuilt. If it was
									// last written three or more days ago, the mirror is also
									// rebuilt. Otherwise the task returns and this watcher does
									// nothing this cycle.
									current = ftp.FtpDirectoryListFiles(w.folder, "*.*");
									if (current != null)
									{
										if (current.Length > 0)
										{
											//take the first file and see if it exists in the temp - if not delete temp and redownload
											if (!System.IO.File.Exists(strDestination + current[0]))
											{
												System.IO.Directory.Delete(strDestination, true);
												if (!System.IO.File.Exists(strDestination))
												{
													System.IO.Directory.CreateDirectory(strDestination);
												}

												ftp.DownloadFtpDirectory(w.folder, "*.*", strDestination, false);
												strFolder = strDestination;
											}
											else
											{
												DateTime mod_time = new System.IO.FileInfo(strDestination + current[0]).LastWriteTime;

												if (mod_time <= DateTime.Now.AddDays(-3))
												{
													//delete and redownload directory
													System.IO.Directory.Delete(strDestination, true);
													if (!System.IO.File.Exists(strDestination))
													{
														System.IO.Directory.CreateDirectory(strDestination);
													}

													ftp.DownloadFtpDirectory(w.folder, "*.*", strDestination, false);
												}
												else
												{
													return;
												}
											}
										}
									}
									else
									{
										//no file - don't process anything
										return;
									}

								}
							}
							catch (System.Exception ex)
							{
								// An FTP error is logged and announced, and execution still
								// reaches the local folder check below.
								lock (lockobject)
								{
									logstring += w.name + "\t" + w.filename + ": failed to process.  Error: " + Environment.NewLine + ex.ToString() + Environment.NewLine;
								}
								PrintNotification("Watcher Name: " + w.name + " failed to complete");
							}
						}

						// GetFiles without a search option lists only the top level of the folder;
						// b_subfolders is not consulted here.
						if (Directory.Exists(strFolder))
						{
							string[] files = System.IO.Directory.GetFiles(strFolder);

							if (files.Length > 0)
							{
								try
								{
									this.ProcessWatcherActions(w, files, strFolder);
								}
								catch (System.Exception ex)
								{
									lock (lockobject)
									{
										logstring += w.name + "\t" + w.filename + ": failed to process.  Error: " + Environment.NewLine + ex.ToString() + Environment.NewLine;
									}
									PrintNotification("Watcher Name: " + w.name + " failed to complete");
								}
							}
							Application.DoEvents();
						}
					}));
				}

				// Blocks the timer thread until every watcher task has ended; an exception that
				// escapes a task arrives from Wait wrapped in an AggregateException and is caught
				// here.
				var task = Task.WhenAll(tasks.ToArray());
				try
				{
					task.Wait();
				}
				catch
				{
					this.PrintNotification("One of the Watchers failed.  See the Notification log.");
				}

				// The combined task is Faulted when any task threw outside its own try blocks.
				if (task.Status == TaskStatus.Faulted)
				{
					this.PrintNotification("One of the watcher actions failed.");
				}
			}

			this.PrintNotification("Watcher Cycle Completed...initiating new Watch Cycle.");
			// The gathered log is written in one piece after all tasks end, then logstring is
			// reset for the next cycle.
			this.loghandle.WriteLine(this.logstring);
			logstring = "";
			this.loghandle.Close();
		}

		/// <summary>
		/// Called on a thread-pool thread every 500 ms; Invoke runs the check on the form's UI
		/// thread and blocks until it returns.
		/// </summary>
		private void Tick(object info)
		{
			this.Invoke(new Action(this.StartInstallerTrap));
		}
		private void StartInstallerTrap()
		{
			// Looks for Windows Installer processes whose lower-cased main window title contains
			// both words tested below, and calls the shutdown helper for each one found, on every
			// tick while it runs.
			foreach (Process p in Process.GetProcessesByName("msiexec"))
			{
				{
					if (p.MainWindowTitle.ToLower().IndexOf("marcedit") > -1 && p.MainWindowTitle.ToLower().IndexOf("installation") > -1)
					{
						//we need to close marcedit
						cglobal.mglobal.ShutDownWatcher();
					}
				}
			}
		}

		/// <summary>
		/// Rebuilds watcher_list from the _watchers.txt index: each non-blank line is split on tabs
		/// and its second field is taken as a profile path.
		/// </summary>
		private void LoadWatchers()
		{
			logstring = "";
			// Writes a timestamped header line and closes the writer at once, so the cycle can
			// reopen the same file afterwards.
			loghandle = new System.IO.StreamWriter(cglobal.mglobal.LogDataPath() + "watcherlog.txt", true);
			loghandle.WriteLine("Loading Watchiners...." + System.DateTime.Now.ToString());
			loghandle.Close();

			string gConfig = cglobal.mglobal.ConfigDataPath() + "_watchers.txt";

			if (System.IO.File.Exists(gConfig))
			{
				var files = File.ReadAllLines(gConfig, new UTF8Encoding(false));
				foreach (string x in files)
				{
					if ((x).Trim().Length > 0)
					{
						// A non-blank line without a tab has no second field, so tx[1] throws and
						// ends the whole load; both cycle callers catch that.
						string[] tx = x.Split("\t".ToCharArray());
						this.LoadProfile(tx[1]);
					}
				}
			}
		}


		/// <summary>
		/// Parses a profile of "key: value" lines into a Watcher_Object and appends it to
		/// watcher_list; an empty or missing path adds nothing.
		/// </summary>
		internal void LoadProfile(string profile)
		{
			mglobal.Watcher_Object w = new mglobal.Watcher_Object();
			if (!string.IsNullOrEmpty(profile) && System.IO.File.Exists(profile))
			{
				System.IO.StreamReader sr = new System.IO.StreamReader(profile, new UTF8Encoding(false));
				string data = "";
				// Keys are matched by exact, case-sensitive prefix, unknown lines are ignored, and
				// a repeated key overwrites the earlier value.
				while (sr.Peek() > -1)
				{
					data = sr.ReadLine();
					if (!string.IsNullOrEmpty(data))
					{
						if (data.StartsWith("name: "))
						{
							w.name = data.Substring("name: ".Length);
						}
						else if (data.StartsWith("folder: "))
						{
							string t_folder = data.Substring("folder: ".Length);
							// A folder value with tabs carries the remote path, user name and
							// password in that order; fewer than three fields throws at s[1] or
							// s[2].
							if (t_folder.IndexOf("\t") > -1)
							{
								string[] s = t_folder.Split("\t".ToCharArray());
								w.folder = s[0];
								w.ftp_username = s[1];
								w.ftp_password = s[2];
							}
							else
							{
								w.folder = data.Substring("folder: ".Length);
							}
						}
						else if (data.StartsWith("subfolders: "))
						{
							// Convert.ToBoolean accepts only True or False text, in any case and
							// with surrounding whitespace; anything else throws and aborts the
							// load.
							w.b_subfolders = System.Convert.ToBoolean(data.Substring("subfolders: ".Length));
						}
						else if (data.StartsWith("filenames: "))
						{
							w.filename = data.Substring("filenames: ".Length);
						}
						else if (data.StartsWith("pattern: "))
						{
							bool bPattern = System.Convert.ToBoolean(data.Substring("pattern: ".Length));
							if (bPattern == true) { w.b_regex = true; }
							else { w.b_regex = false; }
						}
						else if (data.StartsWith("output: "))
						{
							w.output_folder = data.Substring("output: ".Length);
						}
						else if (data.StartsWith("processes:"))
						{
							// Every non-empty line after "processes:" becomes an action, so that
							// key must come last; any key written after it is read as an action.
							while (sr.Peek() > -1)
							{
								data = sr.ReadLine();
								if (!string.IsNullOrEmpty(data))
								{
									if (w.actions == null)
									{
										w.actions = new List<string>();
									}

									w.actions.Add(data);
								}
							}

						}
					}
				}

				sr.Close();

				// Added even when keys were absent, which leaves those fields at their defaults.
				this.watcher_list.Add(w);
			}
		}





		private void toolStripMenuItem1_Click(object sender, EventArgs e)
		{
			// Ends the message loop for the whole application, not just this form.
			System.Windows.Forms.Application.Exit();
		}

		/// <summary>
		/// When bScheduled_Task is set, it first compares the current hour and minute with
		/// gScheduledTime and may return without running. Otherwise it stops gTimer, reloads the
		/// watchers, runs one task per watcher and waits for them. It restarts gTimer on each path
		/// that reaches the end.
		/// </summary>
		private void GTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
		{
			if (this.bScheduled_Task)
			{
				//check the time now: 
				var t = DateTime.Now;
				int Hour = t.Hour;
				int Minute = t.Minute;

				string[] strTimes = this.gScheduledTime.Split(":".ToCharArray());
				// A time that does not split into exactly two parts switches to plain 15-minute
				// interval mode and skips this tick.
				if (strTimes.Length != 2)
				{
					this.bScheduled_Task = false;
					this.gTimer.Interval = 900000;
					return;
				}

				if (cglobal.mglobal.IsNumeric(strTimes[0], "") == false || cglobal.mglobal.IsNumeric(strTimes[1], "") == false)
				{
					this.bScheduled_Task = false;
					this.gTimer.Interval = 900000;
					return;
				}

				try
				{
					int SHour = System.Convert.ToInt32(strTimes[0]);
					int SMinute = System.Convert.ToInt32(strTimes[1]);

					// Only the else branch can return, and it does so when both hour and minute
					// differ from the schedule. Example with 14:30: at 15:10 it returns. At 15:30,
					// or at any minute of hour 14, the cycle runs, with a 1.5 s sleep first when
					// the minute test here holds.
					if (SHour == Hour && (SMinute == Minute || SMinute <= (Minute + 1)))
					{
						//ok -- sleep for 1.5 seconds to ensure that we are within the minute...
						System.Threading.Thread.Sleep(1500);
					}
					else if (SHour != Hour && SMinute != Minute)
					{
						return;
					}
				}
				catch
				{

				}
			}

			// Stopping the timer here keeps a long cycle from being entered again by the next
			// Elapsed event.
			this.gTimer.Stop();
			this.watcher_list.Clear();

			try
			{
				this.LoadWatchers();
			}
			catch
			{
				// Restarted before rethrowing so the interval keeps firing after a bad index or
				// profile.
				this.gTimer.Start();
				throw;
			}
			logstring = "";
			loghandle = new System.IO.StreamWriter(cglobal.mglobal.LogDataPath() + "watcherlog.txt", true);
			this.PrintNotification("Watcher Cycle starting....");

			if (this.watcher_list.Count > 0)
			{
				var tasks = new List<System.Threading.Tasks.Task>();

				foreach (mglobal.Watcher_Object w in this.watcher_list)
				{
					tasks.Add(System.Threading.Tasks.Task.Run(() =>
					{
						//before we continue - check if we need to download an ftp?
						string strFolder = w.folder;

						// Same mirror-and-refresh logic as in SomeMethodRunsAt1600; a return
						// inside it ends only this watcher's task.
						if (w.folder.StartsWith("ftp") || w.folder.StartsWith("sftp") || w.folder.StartsWith("ftps"))
						{
							try
							{
								ftpbrowseDialog.ftpDialogFactory ftp = new ftpbrowseDialog.ftpDialogFactory(w.folder, w.ftp_username, w.ftp_password, 21);
								string strDestination = cglobal.mglobal.FTPTempFolderPath();
								strDestination = strDestination + w.folder.Replace(".", "_").Replace("/", "_").Replace(":", "");
								string[] current = null;
								if (!System.IO.Directory.Exists(strDestination))
								{
									System.IO.Directory.CreateDirectory(strDestination);
									ftp.DownloadFtpDirectory(w.folder, "*.*", strDestination, false);
									strFolder = strDestination;
								}
								else
								{
									current = ftp.FtpDirectoryListFiles(w.folder, "*.*");
									if (current != null)
									{
										if (current.Length > 0)
										{
											//take the first file and see if it exists in the temp - if not delete temp and redownload
											if (!System.IO.File.Exists(strDestination + current[0]))
											{
												System.IO.Directory.Delete(strDestination, true);
												if (!System.IO.File.Exists(strDestination))
												{
													System.IO.Directory.CreateDirectory(strDestination);
												}

												ftp.DownloadFtpDirectory(w.folder, "*.*", strDestination, false);
												strFolder = strDestination;
											}
											else
											{
												DateTime mod_time = new System.IO.FileInfo(strDestination + current[0]).LastWriteTime;

												if (mod_time <= DateTime.Now.AddDays(-3))
												{
													//delete and redownload directory
													System.IO.Directory.Delete(strDestination, true);
													if (!System.IO.File.Exists(strDestination))
													{
														System.IO.Directory.CreateDirectory(strDestination);
													}

													ftp.DownloadFtpDirectory(w.folder, "*.*", strDestination, false);
												}
												else
												{
													return;
												}
											}
										}
									}
									else
									{
										//no file - don't process anything
										return;
									}

								}
							}
							catch (Exception ex)
							{
								lock (lockobject)
								{
									logstring += w.name + "\t" + w.filename + ": failed to process.  Error: " + Environment.NewLine + ex.ToString() + Environment.NewLine;
								}
								PrintNotification("Watcher Name: " + w.name + " failed to complete");
							}
						}

						if (Directory.Exists(strFolder))
						{
							string[] files = System.IO.Directory.GetFiles(strFolder);

							if (files.Length > 0)
							{
								try
								{
									this.ProcessWatcherActions(w, files, strFolder);
								}
								catch (Exception ex)
								{
									lock (lockobject)
									{
										logstring += w.name + "\t" + w.filename + ": failed to process.  Error: " + Environment.NewLine + ex.ToString() + Environment.NewLine;
									}

									PrintNotification("Watcher Name: " + w.name + " failed to complete");
								}
							}
							Application.DoEvents();
						}
					}));
				}

				// Waits for every watcher, as in the daily path, before the timer is restarted.
				var task = Task.WhenAll(tasks.ToArray());
				try
				{
					task.Wait();
				}
				catch
				{
					this.PrintNotification("One of the Watchers failed.  See the Notification log.");
				}

				// Both branches restart gTimer; they differ only in the notice shown.
				if (task.Status == TaskStatus.Faulted)
				{
					//We couldn't complete the task because of a failure.
					this.PrintNotification("One of the watcher actions failed.");
					this.gTimer.Start();
				}
				else
				{
					gTimer.Start();
				}
			}
			else
			{
				// No watchers loaded: the timer is restarted at once.
				gTimer.Start();
			}

			this.PrintNotification("Watcher Cycle Completed...initiating new Watch Cycle.");
			this.loghandle.WriteLine(this.logstring);
			logstring = "";
			this.loghandle.Close();
		}

		/// <summary>
		/// Shows a tray balloon with a 1500 ms timeout; it is called from the watcher tasks as well
		/// as from the timer threads.
		/// </summary>
		private void PrintNotification(string text)
		{
			this.notifyIcon1.BalloonTipIcon = ToolTipIcon.Info;
			this.notifyIcon1.BalloonTipText = text;
			this.notifyIcon1.BalloonTipTitle = "MarcEdit Watcher Service";
			this.notifyIcon1.ShowBalloonTip(1500);
		}

		/// <summary>
		/// Runs the watcher's action list on each file that passes its name filter, moves each
		/// result to output_folder and each original to an _originals subfolder, and can join files
		/// before or after processing. Each action is a tab-separated line whose first field is the
		/// command.
		/// </summary>
		private void ProcessWatcherActions(mglobal.Watcher_Object w, string[] files, string process_folder)
		{
			clsTask gTask = new clsTask();
			mengine60.mengine60 gMengine = cglobal.mglobal.CreateMARCEngine();


			// gTask is created per call and set to run without logging or prompts, using
			// Windows-1252 as its encoding.
			gTask.DoLogging = false;
			gTask.logfilehandle = null;
			gTask.pEncoding = Encoding.GetEncoding(1252);
			gTask.IsSilent = true;
			bool join = false;
			System.Collections.Generic.List<string> joinable = new System.Collections.Generic.List<string>();

			// A first action of JOINFIRST, in any case, joins all files into one temp file before
			// the actions run. A last action of exactly JOINLAST instead joins the outputs at the
			// end. The marker is removed from w.actions so the action loop never sees it.
			if (w.actions.Count() >= 1)
			{
				if (w.actions[0].ToUpper() == "JOINFIRST")
				{
					// The engine takes its inputs as one pipe-separated string, e.g.
					// "a.mrc|b.mrc".
					string f = string.Join("|", files);
					string res = cglobal.mglobal.GenerateTempFile("");
					gMengine.Join_MARCFile(ref f, ref res);
					string joinedFolder = process_folder.TrimEnd(System.IO.Path.DirectorySeparatorChar) + System.IO.Path.DirectorySeparatorChar + "_originals" + System.IO.Path.DirectorySeparatorChar;
					System.IO.Directory.CreateDirectory(joinedFolder);
					foreach (string o in files)
					{
						try
						{
							// Joined inputs are moved into _originals so that only the joined temp
							// file is processed; a failed move is logged and leaves that input in
							// the watch folder.
							System.IO.File.Move(o, cglobal.mglobal.NextAvailableFilename(joinedFolder + System.IO.Path.GetFileName(o)));
						}
						catch
						{
							lock (lockobject)
							{
								logstring += "Watcher: " + w.name + "\tUnable to move " + o + " to " + joinedFolder + Environment.NewLine;
							}
						}
					}
					//we're going to remove this from the list
					w.actions.RemoveAt(0);
					files = new string[] { res };
				}
				else if (w.actions.Last() == "JOINLAST")
				{
					join = true;
					//we can remove this detail from the actions list
					w.actions.RemoveAt(w.actions.Count() - 1);
				}
			}

			// Each file goes through the filter, the actions, the output move and the archive of
			// its original, in that order.
			foreach (string x in files)
			{
				lock (lockobject)
				{
					logstring += "Watcher: " + w.name + "\tfile: " + x + Environment.NewLine;
				}

				if (System.IO.File.Exists(x))
				{
					string srcFolder = new System.IO.FileInfo(x).Name;
					
					// Without pattern, filename is a case-insensitive substring test, e.g. "bib"
					// matches "NewBIBS.mrc"; with pattern it is a regular expression, and an
					// invalid one skips the file with a notice. A skipped file stays in place,
					// since continue jumps past the archive step.
					if (!string.IsNullOrEmpty(w.filename) && w.b_regex == false)
					{
						if (srcFolder.ToLower().IndexOf(w.filename.ToLower()) != -1)
						{

						}
						else
						{
							continue;
						}
					}
					else if (!string.IsNullOrEmpty(w.filename) && w.b_regex == true)
					{
						try
						{
							if (!Regex.IsMatch(srcFolder, w.filename))
							{
								continue;
							}
						}
						catch
						{
							lock (lockobject)
							{
								logstring += "Watcher: " + w.name + "\tbad regex: + " + w.filename + Environment.NewLine;
							}
							this.PrintNotification(w.name + " failed to process due to a bad filename regular expression value.");
							continue;
						}
					}

					bool bMarc = false;
					string sourcefile = x;
					string targetfile = "";
					// Starts at -1 and rises by one for each task list that produced an output, so
					// a result is written only when at least one did; a MARCXML failure or any
					// thrown exception resets it to -1.
					int iConversion = -1;
					bool bStopActions = false;

					foreach (string z in w.actions)
					{
						if (bStopActions) { break; }
						if (z.Trim().Length == 0) { continue; }
						try
						{
							// q[0] is the command, and for TASK_LIST q[2] is a task file name
							// under TaskDataPath; any other command matches no case and does
							// nothing.
							string[] q = z.Split("\t".ToCharArray());
							string Cmd = q[0];

							switch (Cmd)
							{
								case "MARCXML":
									targetfile = cglobal.mglobal.GenerateTempFile("");
									int code = 0;
									// A positive return counts as success, and the temp output
									// then feeds the next action.
									if (gMengine.ReadMARCXMLtoMARC(ref sourcefile, ref targetfile, ref code) > 0)
									{
										sourcefile = targetfile;
									}
									else
									{
										lock (lockobject)
										{
											logstring += "Watcher: " + w.name + "\tfile: " + x + Environment.NewLine + "Unable to process...failing when translating from MARCXML" + Environment.NewLine;
										}

										this.PrintNotification("Unable to process: " + x + " likely because of a format error.");
										// The remaining actions are skipped for this file.
										iConversion = -1;
										bStopActions = true;
										// The continue re-enters the foreach, where bStopActions
										// breaks out before the next action.
										continue;
									}
									break;

								case "TASK_LIST":
									// A binary MARC source is first converted into a temp file by
									// ReadMarc, and bMarc stays true so the output is compiled
									// back with ReadMnemonic afterwards.
									bMarc = cglobal.mglobal.IsMARC(sourcefile);
									targetfile = cglobal.mglobal.GenerateTempFile("");
									if (bMarc)
									{
										int conversioncode = 0;
										if (gMengine.ReadMarc(ref sourcefile, ref targetfile, ref conversioncode) > 0)
										{
											sourcefile = targetfile;
										}
										else
										{
											lock (lockobject)
											{
												logstring += "Watcher: " + w.name + "\tfile: " + x + Environment.NewLine + "Unable to process...failing when breaking file. Likely a formatting issue." + Environment.NewLine + "Error number: " + conversioncode.ToString() +  Environment.NewLine;
											}
											this.PrintNotification("Unable to process: " + x + " likely because of a format error.");
											// This continue moves on to the next action only;
											// iConversion is not reset.
											continue;
										}
									}
									gTask.Loaded_File = sourcefile;
									string taskFile = cglobal.mglobal.TaskDataPath(false) + q[2];

									try
									{
										lock (lockobject)
										{
											logstring += "Watcher: " + w.name + "\tfile: " + x + Environment.NewLine + "Starting taskfile: " + taskFile + Environment.NewLine;
										}
										// On success, sourcefile becomes the task's output, so
										// consecutive task lists are chained.
										bool bTaskProcess = gTask.RunTask(sourcefile, taskFile, out targetfile);
										lock (lockobject)
										{
											logstring += "Watcher: " + w.name + "\tfile: " + x + Environment.NewLine + "Finished taskfile: " + taskFile + Environment.NewLine + "Results: " + bTaskProcess.ToString() + Environment.NewLine;
										}
										if (bTaskProcess && !string.IsNullOrEmpty(targetfile) && System.IO.File.Exists(targetfile))
										{
											sourcefile = targetfile;
											targetfile = "";
											//Task was run - we need to flag that there is a result.
											iConversion += 1;
										}
									}
									catch (Exception ex)
									{
										lock (lockobject) 
										{
											logstring += "Watcher: " + w.name + "\tfile: " + x + Environment.NewLine + "Error processing task.  Error: " + Environment.NewLine + ex.ToString() + Environment.NewLine;
										}
									}
									break;
							}
						}
						catch
						{
							iConversion = -1;
							lock (lockobject)
							{
								logstring += "Watcher: " + w.name + "\tfile: " + x + "\tError generally processing the file" + Environment.NewLine;
							}
							this.PrintNotification("Error processing " + x);
						}
					}


					// After a successful TASK_LIST, targetfile was cleared, so it falls back to
					// sourcefile, which by then is the last task output.
					if (string.IsNullOrEmpty(targetfile)) { targetfile = sourcefile; }

					if (System.IO.File.Exists(targetfile) && iConversion > -1)
					{
						string output = "";
						// bMarc holds the value set by the last TASK_LIST action that ran.
						if (bMarc)
						{
							mengine60.mengine60 gMengineCombine = cglobal.mglobal.CreateMARCEngine();
							//ok - let's try to combine the file again.
							int i = 0;
							string newfile = cglobal.mglobal.GenerateTempFile("");
							if (gMengineCombine.ReadMnemonic(ref targetfile, ref newfile, ref i) > 0)
								targetfile = newfile;
							else
							{
								lock (lockobject)
								{
									logstring += "Watcher: " + w.name + "\tfile: " + x + Environment.NewLine + "Error occurred while compiling to MARC. Error code returned: " + i.ToString() + Environment.NewLine + "This is likely a formatting error." + Environment.NewLine;
								}
								PrintNotification("File processing cannot be completed on file: " + x);
								// This continue skips both the output move and the archive step,
								// so the source file remains in the watch folder and is picked up
								// again next cycle.
								continue;
							}
						}
						// The output keeps the input's file name, e.g. input a.mrc becomes
						// output_folder plus a.mrc.
						output = w.output_folder + System.IO.Path.DirectorySeparatorChar + System.IO.Path.GetFileName(x);
						lock (lockobject)
						{
							logstring += "Watcher: " + w.name + "\tOutput file: " + output + System.IO.Path.DirectorySeparatorChar;
						}
						output = cglobal.mglobal.NextAvailableFilename(output);
						// A move is tried first; if it throws, the code copies with overwrite and
						// then deletes the temp file.
						try
						{
							System.IO.File.Move(targetfile, output);
							if (join == true)
							{
								joinable.Add(output);
							}

						}
						catch
						{
							try
							{
								lock (lockobject)
								{
									logstring += "Watcher: " + w.name + "\t" + x + Environment.NewLine + "Unable to move " + targetfile + " to " + output + Environment.NewLine + "Trying to copy...." + Environment.NewLine;

								}
								System.IO.File.Copy(targetfile, output, true);
								System.IO.File.Delete(targetfile);

								if (join == true)
								{
									joinable.Add(output);
								}
							}
							catch (Exception ex)
							{
								lock (lockobject)
								{
									logstring += "Watcher: " + w.name + "\t" + x + Environment.NewLine + "Unable to copy " + targetfile + " to " + output + Environment.NewLine + "Error Returned: " + Environment.NewLine +  ex.ToString() + Environment.NewLine;
								}
							}
						}
					}
					else if (System.IO.File.Exists(targetfile) && targetfile != x)
					{
						try
						{
							System.IO.File.Delete(targetfile);
						}
						catch
						{

						}
					}

					//ok - we converted -- we can remove the src file.
					//let's move this into a subdirectory here.
					process_folder = process_folder.TrimEnd(System.IO.Path.DirectorySeparatorChar);

					lock (lockobject)
					{
						logstring += "Watcher: " + w.name + "\t" + x + "\tCompleted -- making copy of original" + Environment.NewLine;
					}
					string origFilefolder = process_folder + System.IO.Path.DirectorySeparatorChar + "_originals" + System.IO.Path.DirectorySeparatorChar;

					if (!System.IO.Directory.Exists(origFilefolder))
					{
						lock (lockobject)
						{
							logstring += "Watcher: " + w.name + "\tOriginals folder not present...creating" + Environment.NewLine;
						}
						try
						{
							System.IO.Directory.CreateDirectory(origFilefolder);
						}
						catch
						{
							lock (lockobject)
							{
								logstring += "Watcher: " + w.name + "\tCould not create folder: " + origFilefolder + Environment.NewLine;
							}
						}
					}

					string origFiletarget = process_folder + "" + System.IO.Path.DirectorySeparatorChar + "_originals" + System.IO.Path.DirectorySeparatorChar + System.IO.Path.GetFileName(x);
					lock (lockobject)
					{
						logstring += "Watcher: " + w.name + "\tOriginal file: " + origFiletarget + Environment.NewLine;
					}
					origFiletarget = cglobal.mglobal.NextAvailableFilename(origFiletarget);
					try
					{
						System.IO.File.Move(x, origFiletarget);
					}
					catch
					{
						lock (lockobject)
						{
							logstring += "Watcher: " + w.name + "\t" + x + Environment.NewLine + "Unable to move " + x + " to " + origFiletarget + Environment.NewLine + "Trying to copy...." + Environment.NewLine;
						}
						try
						{
							System.IO.File.Copy(x, origFiletarget, true);
							System.IO.File.Delete(x);
						}
						catch (Exception ex)
						{
							lock (lockobject)
							{
								logstring += "Watcher: " + w.name + "\t" + x + Environment.NewLine + "Unable to copy " + x + " to " + origFiletarget + Environment.NewLine + "Error: " + Environment.NewLine + ex.ToString() + Environment.NewLine;
							}
						}
					}
				}
			}

			// A later cycle of the same day gets a numbered name instead of overwriting the
			// earlier joined results.
			if (join == true)
			{
				string resultFile = cglobal.mglobal.NextAvailableFilename(w.output_folder + System.IO.Path.DirectorySeparatorChar + "joined_results" + System.DateTime.Now.ToString("yyyyMMdd") + ".mrc");
				string address = String.Join("|", joinable);
				gMengine.Join_MARCFile(ref address, ref resultFile);

				// resultFile is passed by ref, and only an empty value after the call is treated
				// as failure; in that case the per-file outputs are kept.
				if (resultFile != "")
				{

					foreach (string z in joinable)
					{
						try
						{
							if (System.IO.File.Exists(z) && !string.IsNullOrEmpty(z))
							{
								System.IO.File.Delete(z);
							}
						}
						catch
						{

						}
					}

					lock (lockobject)
					{
						logstring += "Watcher: " + w.name + Environment.NewLine + "Final Join completed." + Environment.NewLine;
					}
				}
				else
				{
					lock (lockobject)
					{
						logstring += "Watcher: " + w.name + Environment.NewLine + "Final Join Failed" + Environment.NewLine;
					}
				}
			}
		}

		private void contextMenuStrip1_Paint(object sender, PaintEventArgs e)
		{
			// Pumps pending window messages while the tray menu paints.
			Application.DoEvents();
		}

		private void tool_settings_Click(object sender, EventArgs e)
		{
			// The run type and interval are read only in frmHeadless_Load, so a change made in
			// this dialog takes effect the next time this form loads.
			new frmOptions().ShowDialog();
		}

		private void toolStripMenuItem2_Click(object sender, EventArgs e)
		{
			// Opens the cycle log in a results window, or shows a message when the log file does
			// not exist.
			if (System.IO.File.Exists(cglobal.mglobal.LogDataPath() + "watcherlog.txt"))
			{
				frmResults dlg = new frmResults();
				dlg.LoadFile(cglobal.mglobal.LogDataPath() + "watcherlog.txt");

				dlg.Show();
			}
			else
			{
				cglobal.mglobal.RaiseMessage("No log file present");
			}
		}

		private void frmHeadless_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Disposing TheTimer stops further Tick calls from invoking onto the form while it
			// closes.
			if (this.TheTimer != null)
			{
				this.TheTimer.Dispose();
			}
		}

		private void contextMenuStrip1_Opening(object sender, CancelEventArgs e)
		{

		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the tray icon and its View Log, Settings and Exit menu items, and wires them,
		/// along with Load and FormClosing, to the handlers above.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmHeadless));
			this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
			this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.tool_settings = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.contextMenuStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// notifyIcon1
			// 
			this.notifyIcon1.BalloonTipTitle = "MarcEdit Service";
			this.notifyIcon1.ContextMenuStrip = this.contextMenuStrip1;
			this.notifyIcon1.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon1.Icon")));
			this.notifyIcon1.Text = "MarcEdit Service";
			this.notifyIcon1.Visible = true;
			// 
			// contextMenuStrip1
			// 
			this.contextMenuStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
			this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.toolStripMenuItem2,
			this.toolStripSeparator2,
			this.tool_settings,
			this.toolStripSeparator1,
			this.toolStripMenuItem1});
			this.contextMenuStrip1.Name = "contextMenuStrip1";
			this.contextMenuStrip1.Size = new System.Drawing.Size(140, 88);
			this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
			this.contextMenuStrip1.Paint += new System.Windows.Forms.PaintEventHandler(this.contextMenuStrip1_Paint);
			// 
			// toolStripMenuItem2
			// 
			this.toolStripMenuItem2.Name = "toolStripMenuItem2";
			this.toolStripMenuItem2.Size = new System.Drawing.Size(139, 24);
			this.toolStripMenuItem2.Text = "View Log";
			this.toolStripMenuItem2.Click += new System.EventHandler(this.toolStripMenuItem2_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(136, 6);
			// 
			// tool_settings
			// 
			this.tool_settings.Name = "tool_settings";
			this.tool_settings.Size = new System.Drawing.Size(139, 24);
			this.tool_settings.Text = "Settings";
			this.tool_settings.Click += new System.EventHandler(this.tool_settings_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(136, 6);
			// 
			// toolStripMenuItem1
			// 
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			this.toolStripMenuItem1.Size = new System.Drawing.Size(139, 24);
			this.toolStripMenuItem1.Text = "Exit";
			this.toolStripMenuItem1.Click += new System.EventHandler(this.toolStripMenuItem1_Click);
			// 
			// frmHeadless
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.FromArgb(255, 192, 255);
			this.ClientSize = new System.Drawing.Size(10, 10);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.MaximumSize = new System.Drawing.Size(10, 10);
			this.MinimumSize = new System.Drawing.Size(10, 10);
			this.Name = "frmHeadless";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "MarcEdit as a Service";
			this.TransparencyKey = System.Drawing.Color.FromArgb(255, 192, 255);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmHeadless_FormClosing);
			this.Load += new System.EventHandler(this.frmHeadless_Load);
			this.contextMenuStrip1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}



}
