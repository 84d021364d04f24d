/*
 * Runs the installer as a single instance, guarded by a named mutex. It then sets up the trace
 * log, the JSON configuration, localization and the shown-module list before running MainForm.
 * InitLocalization uses Json.LocFileName, and the module list is built from Json.Modules after
 * Json.Load. A folder under common application data is recreated at startup and deleted at exit.
 * Any exception that escapes is written to the error log and shown in a message box.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace TORVIDEX.AllInstaller {
	static class Program {
		private static string _currentDirectory;
		private static TorvidexInfoLog _traceLog;
		private static string _dlManualFolderPath;
		private static string _OnlineUserManualURL;


		public static string CurrentDirectory {
			get { return _currentDirectory; }
			set { _currentDirectory = value; }
		}

		public static TorvidexInfoLog TraceLog {
			get { return _traceLog; }
			set { _traceLog = value; }
		}

		public static string DLManualFolderPath {
			get { return _dlManualFolderPath; }
			set { _dlManualFolderPath = value; }
		}

		public static string OnlineUserManualURL {
			get { return _OnlineUserManualURL; }
			set { _OnlineUserManualURL = value; }
		}


		/// <summary>
		/// アプリケーションのメイン エントリ ポイントです。
		/// </summary>
		[STAThread]
		static void Main() {
			// The name includes the product name, so only copies of the same product exclude each
			// other.
			string mutexName = "TORVIDEX_" + Application.ProductName;
			Mutex mt = new Mutex(false, mutexName);
			bool hasHandle = false;

			try {
				try {
					// A zero timeout makes the check immediate, so a second instance returns at
					// once instead of waiting.
					hasHandle = mt.WaitOne(0, false);
				} catch (AbandonedMutexException) {
					// An abandoned mutex still passes ownership to this thread, so startup
					// continues.
					hasHandle = true;
				}
				if (!hasHandle) {
					return;
				}

				//log
				try {
					_traceLog = new TorvidexInfoLog();
				} catch (Exception ex) {
					// With a null log, TorvidexInfoLogInit throws and the outer handler shows the
					// error; the write helpers return -1 instead of throwing.
					_traceLog = null;
				}
				TorvidexInfoLogInit();

				Json.Init();
				Json.GetLocFileName();
				Json.GetOnlineUserManual();

				InitLocalization();
				Json.Load();
				Modules.ShowModules = Modules.CreateShowModulesList(Json.Modules);

				//TEMPフォルダ初期化
				_dlManualFolderPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "torvidex_install");
				try { WriteOperationLog("BeforeDeleteFolder"); } catch (Exception ex) { }
				if (Directory.Exists(_dlManualFolderPath)) {
					// Deleting first removes files left by an earlier run, so the folder starts
					// empty.
					Directory.Delete(_dlManualFolderPath, true);
				}
				try { WriteOperationLog("BeforeCreateFolder"); } catch (Exception ex) { }
				if (!Directory.Exists(_dlManualFolderPath)) {
					Directory.CreateDirectory(_dlManualFolderPath);
				}
				try { WriteOperationLog("AfterCreateFolder"); } catch (Exception ex) { }

				try { WriteOperationLog(ShowModulesNames()); } catch (Exception ex) { }

				Application.EnableVisualStyles();
				Application.SetCompatibleTextRenderingDefault(false);
				Application.Run(new MainForm());
			} catch (Exception ex) {
				WriteErrorLog("Type : " + ex.GetType().Name);
				WriteErrorLog("Message : " + ex.Message);
				WriteErrorLog("StackTrace : " + ex.StackTrace);
				WriteErrorLog("HResult : " + ex.HResult);
				MB.ShowExpMessage(ex);
			} finally {
				// ReleaseMutex throws unless this thread owns the mutex, so it is skipped after an
				// early return.
				if (hasHandle) {
					mt.ReleaseMutex();
				}
				// After an early return the folder path is still null, and Directory.Exists
				// returns false for null, so the running instance's folder is kept.
				mt.Close();

				//TEMPフォルダを削除
				if(Directory.Exists(_dlManualFolderPath)) {
					Directory.Delete(_dlManualFolderPath, true);
				}
			}
		}

		static void InitLocalization() {
			try { WriteOperationLog("program: " + MethodBase.GetCurrentMethod().Name); } catch (Exception ex) { }
			int lcid = TorvidexLocalize.GetStandardLCID(System.Threading.Thread.CurrentThread.CurrentCulture.LCID);
			TorvidexLocalize.Instance.SetLocaleID(lcid);

			_currentDirectory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
			// The backslash is needed because the file path below is built by plain concatenation.
			if (!_currentDirectory.EndsWith("\\")) { _currentDirectory += "\\"; }

			string locFile = _currentDirectory + Json.LocFileName;

			if (File.Exists(locFile)) {
				TorvidexLocalize.Instance.AddLocalizeSrc(locFile);
			}
		}

		static void TorvidexInfoLogInit() {
			try { WriteOperationLog("program: " + MethodBase.GetCurrentMethod().Name); } catch (Exception ex) { }
			// The HINSTANCE of the assembly's first module is passed to the log to create its
			// handle.
			System.Reflection.Module module = Assembly.GetExecutingAssembly().GetModules()[0];
			_traceLog.CreateInfoHandle(Marshal.GetHINSTANCE(module));
			_traceLog.SetThreadName("Inst");
			_traceLog.SetTorvidexInfoLogPath("torvidex_setup_log");
		}

		public static int WriteErrorLog(string msg) {
			try {
				// Every exception from WriteLog, not only a missing log, becomes -1.
				return _traceLog.WriteLog(msg, CEIINFO_LOGTYPE.CEIINFOLOG_ERROR);
			} catch (Exception ex) {
				return -1;
			}
		}
		public static int WriteOperationLog(string msg) {
			try {
				return _traceLog.WriteLog(msg, CEIINFO_LOGTYPE.CEIINFOLOG_OPERATION);
			} catch (Exception ex) {
				return -1;
			}
		}

		/// <summary>
		/// For module A with options x and y, then module B, this returns "ShowModules: A{x, y, },
		/// B, ". Any failure while walking the list yields just the prefix.
		/// </summary>
		static string ShowModulesNames() {
			try {
				string names = "ShowModules: ";
				foreach (Module module in Modules.ShowModules) {
					names += module.ShowName;
					if (module.Options != null) {
						names += "{";
						foreach (Module opt in module.Options) {
							names += opt.ShowName + ", ";
						}
						names += "}";
					}
					names += ", ";
				}
				return names;
			} catch (Exception ex) {
				return "ShowModules: ";
			}
		}
	}
}
