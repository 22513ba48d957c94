/*
 * Runs an update routine chosen on the command line. On first start in the default AppDomain it
 * moves its own executable into a hidden tmp.update folder and copies it back. It then runs itself
 * again in a new shadow-copying AppDomain with the same arguments. In that domain, or when
 * "nodomain" is passed, it creates the type named by args[0], optionally loaded from the file in
 * args[1], and calls its Update method. Any exception becomes an error entry in the Application
 * event log.
 */
using System;
using System.Linq;
using System.Diagnostics;
using System.Reflection;
using System.Collections.Generic;
using System.IO;

namespace LorriTia {
	class Program {
		public static void Main(string[] args) {
			try {
				// RUN the tool in a new AppDomain
				if (AppDomain.CurrentDomain.IsDefaultAppDomain() && !args.Contains("nodomain")) {
					var loAssemblyPath = Assembly.GetExecutingAssembly().Location;
					var lcAssemblyDirectory = Path.GetDirectoryName(loAssemblyPath);
					var lcAssemblyFile = Path.GetFileName(loAssemblyPath);
					System.Threading.Thread.Sleep(1000);
					// Afterwards a fresh copy sits at the original path, and the moved file keeps
					// a timestamped name under tmp.update.
					_TrataTemporales(loAssemblyPath, lcAssemblyDirectory, lcAssemblyFile);
					var appDomainSetup = new AppDomainSetup();
					appDomainSetup.ApplicationName = lcAssemblyFile;
					// The setup expects the string "true" here. It makes the child domain load
					// assemblies from shadow copies, so files in this directory can be replaced
					// while the domain runs.
					appDomainSetup.ShadowCopyFiles = true.ToString().ToLowerInvariant();
					// ExecuteAssembly below receives only the file name, so it resolves against
					// this directory.
					System.IO.Directory.SetCurrentDirectory(lcAssemblyDirectory);
					var appDomain = AppDomain.CreateDomain(appDomainSetup.ApplicationName, AppDomain.CurrentDomain.Evidence, appDomainSetup);
					// The child domain enters Main again. Because it is not the default domain, it
					// takes the else branch.
					appDomain.ExecuteAssembly(appDomainSetup.ApplicationName, args);
					AppDomain.Unload(appDomain);
				} else {
					//args[0]="namespace.Classname" args[1]="file.dll" args[2..n]="params separated by spaces"
					if (args.Count() > 0) {
						var lcRelativePath = args.Count() > 1 ? args[1] : string.Empty;
						var lcType = args.Count() > 0 ? args[0] : string.Empty;
						var loType = Program.GetType(lcRelativePath, lcType);

						if (loType != null) {
							if (loType.GetMethod("Update") != null) {
								// Update and _ArgumentsToLaunch are bound at run time. A missing
								// member throws, and the catch below logs it.
								dynamic loObject = Activator.CreateInstance(loType);

								if (args.Count() > 2) {
									var loList = args.ToList();
									if (loList.Contains("nodomain")) {
										loList.Remove("nodomain");
									}
									// For example, "Ns.Cls lib.dll a b nodomain" becomes "a b".
									// Remove drops only the first "nodomain".
									loObject._ArgumentsToLaunch = string.Join(" ", loList.Skip(2));
								}

								loObject.Update();

							} else {
								throw new Exception(string.Format("Incorrect type {0} {1}", loType.ToString(), !string.IsNullOrEmpty(lcRelativePath) ? lcRelativePath : string.Empty));
							}
						} else {
							throw new Exception("Type not found");
						}
					} else {
						throw new Exception("Params not found");
					}
				}
			} catch (Exception loEx) {
				String sSource;
				String sLog;
				sSource = "Callevan Update";
				sLog = "Application";

				if (!EventLog.SourceExists(sSource)) {
					EventLog.CreateEventSource(sSource, sLog);
				}

				EventLog.WriteEntry(sSource, loEx.Message, EventLogEntryType.Error);
			}
		}


		private static void _TrataTemporales(String tcAssemblyPath, String tcAssemblyDirectory, String tcAssemblyFile) {


			//elimino directorio sage.dts.update si existe
			if (Directory.Exists(Path.Combine(tcAssemblyDirectory, "sage.dts.update"))) {
				Directory.Delete(Path.Combine(tcAssemblyDirectory, "sage.dts.update"), true);
			}


			// copio el assembly actual al directorio tmp.update
			var lcTmpUpdateFolder = Path.Combine(tcAssemblyDirectory, "tmp.update");
			if (Directory.Exists(lcTmpUpdateFolder)) {
				//borro los tmp que se han quedado sin borrar de otras ejecuciones   
				foreach (var item in Directory.EnumerateFiles(lcTmpUpdateFolder, String.Format("{0}_*{1}", Path.GetFileNameWithoutExtension(tcAssemblyFile), Path.GetExtension(tcAssemblyFile)))) {
					File.Delete(Path.Combine(lcTmpUpdateFolder, item));
				}
			} else {
				Directory.CreateDirectory(lcTmpUpdateFolder);
				DirectoryInfo lotpDirInfo = new DirectoryInfo(lcTmpUpdateFolder);
				lotpDirInfo.Attributes |= FileAttributes.Hidden;
			}

			// The name has one-second resolution. A second run in the same second makes Move
			// throw, and the empty catch swallows the error.
			var lcTmpFileName = String.Format("{0}_{1:yyyyMMddHHmmss}{2}", Path.GetFileNameWithoutExtension(tcAssemblyFile), DateTime.Now, Path.GetExtension(tcAssemblyFile));
			var lcTmpFilePath = Path.Combine(tcAssemblyDirectory, "tmp.update", lcTmpFileName);
			try {
				System.IO.File.Move(tcAssemblyPath, Path.Combine(tcAssemblyDirectory, "tmp.update", lcTmpFileName));
				System.IO.File.Copy(lcTmpFilePath, tcAssemblyPath);

				if (File.Exists(lcTmpFilePath)) {
					FileInfo otmpFile = new FileInfo(lcTmpFilePath);
					if (otmpFile.IsReadOnly) {
						otmpFile.IsReadOnly = false;
					}
				}


			} catch {

			}


		}


		/// <summary>
		/// When the path names an existing file, the assembly is loaded from its bytes, which
		/// leaves the file unlocked. An empty path searches the assemblies already loaded here and
		/// returns the first match. A non-empty path to a missing file yields null.
		/// </summary>
		private static Type GetType(string path, string type) {
			Type result = null;
			if (!string.IsNullOrEmpty(path) && System.IO.File.Exists(path)) {
				var assembly = System.Reflection.Assembly.Load(System.IO.File.ReadAllBytes(path));
				result = assembly.GetType(type);
			} else if (string.IsNullOrEmpty(path)) {
				foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies()) {
					result = assembly.GetType(type);
					if (result != null) {
						return result;
					}
				}
			}
			return result;
		}
	}
}
