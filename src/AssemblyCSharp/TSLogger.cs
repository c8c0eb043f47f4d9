/*
 * Buffers timestamped log lines in memory and writes them to a per-day file only when FlushLog
 * runs, which opens the file on its first call. Opening that file also deletes every other .log
 * file in the persistent data folder. DEBUG, INFO, ERROR and FlushLog all lock the entry list, so
 * lines added from several threads never interleave partway.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System;

namespace AssemblyCSharp
{
	public static class TSLogger
	{
		/// <summary>
		/// Null until the first FlushLog, which opens the file in append mode.
		/// </summary>
		private static StreamWriter mLogFile=null ;
		/// <summary>
		/// Also serves as the lock object for every public method.
		/// </summary>
		private static List<string> mLogEntryList = new List<string> ();
		
		private static void  InitTSLogger ()
		{
			try {
				FileInfo info = GetTSLogFileInfo ();
				mLogFile = new StreamWriter (File.Open (info.FullName, FileMode.Append));
				
				// This runs inside FlushLog's lock on the same thread, which the reentrant lock
				// allows, so this line is written in that same flush.
				TSLogger.DEBUG ("TSLogger", "Delete old log files");
				DirectoryInfo dir = new DirectoryInfo (Application.persistentDataPath);
				
				FileInfo[] infoArray = dir.GetFiles ("*.log");
				
				foreach (FileInfo fileInfo in infoArray) {
					// Keeps only files whose path contains today's file name, so logs from earlier
					// days are removed.
					if (!fileInfo.FullName.Contains (info.Name)) {
						fileInfo.Delete ();
					}
				}
				
				TSLogger.DEBUG ("TSLogger", "Old log files deleted");
			} catch (Exception e) {
				Debug.Log (e);
			}
		}
		
		private static FileInfo GetTSLogFileInfo ()
		{		
			string savePath = Application.persistentDataPath;
			
			DirectoryInfo dirInfo;
			try {
				dirInfo = new DirectoryInfo (savePath);
				if (!dirInfo.Exists) {
					dirInfo.Create ();
				}
			} catch (Exception e) {
				ERROR ("TSLogger", e.Message);
			}
			
			// Yields one file per calendar day, named from the year, month and day digits.
			string logFileName = string.Format ("FarmDriver_{0:yyyyMMdd}.log", DateTime.Now);
			
			
			return new FileInfo (Path.Combine (savePath, logFileName));
		}
		
		public static void DEBUG (string tag, string message)
		{
			lock (mLogEntryList) {
				TSLogger.WriteLogEntry ("DEBUG", tag, message);
			}
		}
		
		public static void INFO (string tag, string message)
		{
			lock (mLogEntryList) {
				TSLogger.WriteLogEntry ("INFO", tag, message);
			}
		}
		
		public static void ERROR (string tag, string message)
		{
			lock (mLogEntryList) {
				TSLogger.WriteLogEntry ("ERROR", tag, message);
			}
		}
		
		private static void WriteLogEntry (string type, string tag, string message)
		{
			try {
				string logEntry = string.Format ("{0:yyyy.MM.dd HH:mm:ss}|{1}|{2}|{3}", DateTime.Now, type, tag, message);
				
				// Entries stay in memory until the next FlushLog.
				mLogEntryList.Add (logEntry);
			} catch {
			}
		}
		
		public static void FlushLog ()
		{
			lock (mLogEntryList) {
				try {
					if (mLogFile == null) {
						InitTSLogger ();
					}
					
					if (mLogEntryList.Count > 0) {
						foreach (string logEntry in mLogEntryList) {
							mLogFile.WriteLine (logEntry);
						}
						
						mLogFile.Flush ();
					}

					// The list is also cleared when writing fails, so those entries are lost
					// rather than retried.
					mLogEntryList.Clear ();
				} catch {
					mLogEntryList.Clear ();
				}
			}
		}
		
		public static void CloseLog ()
		{
			if (mLogFile != null)
				mLogFile.Close ();
		}
	}
}
