/*
 * Runs a backup step that creates no files itself: it checks that the temporary backup file names
 * held on the TordeTixDataset are present and exist on disk, then passes them to the base Backup
 * through FilesList. On failure it returns false with notification text that describes the
 * problem, and on success the default notification text is kept.
 */
using System;
using Sage.Data.Exchange.Model;
using System.IO;

namespace Sage.Data.Exchange.TordeTix
{
	public class TordeTixBackup : Backup
	{
		private IDbDataset DbDataset { get; set; }

		public TordeTixBackup(IDataset dataset)
		{
			// Only IDbDataset is checked here, but OnRun casts to TordeTixDataset, so any other
			// IDbDataset fails at run time with a NullReferenceException.
			DbDataset = dataset as IDbDataset;
			if (DbDataset == null)
				throw new ArgumentException("dataset argument must be of type IDbDataset");
		}

		protected override bool OnRun(INotifyProgress progress, out string NotificationText)
		{
			// The default text is set first and is replaced only on a failure path.
			NotificationText = Properties.Resources.EmailNotificationDefaultText;
			// A null or empty list of backup files fails the run before any file is checked.
			if ((DbDataset as TordeTixDataset).TemporalBackupFilenames==null || (DbDataset as TordeTixDataset).TemporalBackupFilenames.Count==0)
            {
				NotificationText = "No se han recibido correctamente los archivos de Backup desde Sage50";
				return false;
            }
			foreach (var filename in (DbDataset as TordeTixDataset).TemporalBackupFilenames)
            {
				// The first missing file ends the check, and its path is added to the notification
				// text.
				if (!File.Exists(filename))
				{
					NotificationText = "No se han encontrado correctamente los archivos de Backup desde Sage50: "+filename;
					return false;
				}
			}
			
			// FilesList receives the dataset's own list, not a copy.
			FilesList = (DbDataset as TordeTixDataset).TemporalBackupFilenames;
			return true;
		}

    }
}
