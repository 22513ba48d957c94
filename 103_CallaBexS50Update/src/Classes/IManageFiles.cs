/*
 * Declares two contracts for the updater's file work: IBackupFiles creates, fills, restores or
 * removes a backup kept at Path for a Version, and IManageFiles copies, deletes and re-attributes
 * files and directories, guards against NotAllowedPaths, and can hand files to a backup through
 * BackupFiles. Both expose an IUpdateLog for reporting.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace CallaBex.S50.Update.Classes
{
    public interface IBackupFiles
    {
        IUpdateLog Log { get; }
        bool BackupActive { get; set; }
        string Path { get; set; }
        bool CreateBackup();
        bool AddFile(FileInfo toFile);
        void DeleteFile(FileInfo loFileDest);
        string Version { get; set; }
        bool RemoveBackup();
        bool RestoreBackup();
    }

    public interface IManageFiles
    {
        IUpdateLog Log { get; }
        IBackupFiles BackupFiles { get; set; }
        List<string> NotAllowedPaths { get; }
        bool DeleteDirectory(string directoryPath);
        bool CopyFiles(string pathOrig, string pathDest, string tcPattern, IComparer<FileInfo> fileComparer = null);
        bool CopyFiles(string pathOrig, string pathDest, IComparer<FileInfo> fileComparer = null);
        bool CopyFile(string pathFileOrig, string pathFileDest, IComparer<FileInfo> fileComparer = null);
        bool ChangeFileAttributes(string pathFile);
        bool DeleteFile(string lcFile);
    }
}
