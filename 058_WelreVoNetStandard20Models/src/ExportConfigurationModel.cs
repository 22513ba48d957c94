/*
 * Describes an export as a data path plus, per transaction type, when it was last extracted, its
 * file format, record count, output files and how properties map onto source paths.
 */
namespace WelreVo.NetStandard20.Models
{
    public class ExportConfigurationModel
    {
        public string DataPath { get; set; }
        public Transaction[] Transactions { get; set; }
    }
    public class Transaction
    {
        public string Type { get; set; }
        public string LastExtractedAt { get; set; }
        public string FileFormat { get; set; }
        //Total number of records
        public int TotalRecords { get; set; }
        public string[] Files { get; set; }
        public Mapping[] Mappings { get; set; }
    }

    /// <summary>
    /// Pairs a property name with a source path and a Default string.
    /// </summary>
    public class Mapping
    {
        public string PropertyName { get; set; }
        public string Path { get; set; }
        public string Default { get; set; }
    }
}
