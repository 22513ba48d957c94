/*
 * Gives the base backup processor, bound to the owning app service, a new TordeTixBackup for each
 * dataset passed to CreateBackup.
 */
using Sage.Data.Exchange.Model;

namespace Sage.Data.Exchange.TordeTix
{
    internal class TordeTixBackupProcessor:BackupProcessor
    {
        public TordeTixBackupProcessor(TordeTixBackupAppService appService):base(appService)
        { }

        public override IBackup CreateBackup(IDataset dataset)
        {
            return new TordeTixBackup(dataset);
        }
    }
}
