/*
 * Names a file and the path where it is stored.
 */
namespace WelreVo.NetStandard20.Models
{
    public class FileDataSyncModel
    {
        public string FileName { get; set; }
        public string FilePath { get; set; }
    }
}
