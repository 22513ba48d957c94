/*
 * Declares a storage contract that connects, checks whether files exist, lists, downloads and
 * uploads files from a path or a MemoryStream, creates directories, and exposes LastError text and
 * a ProcessBar for progress.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace CallaBex.S50.Update.Classes
{
    public interface IStorageConnection
    {
        ProcessBar ProcessBar { get; set; }
        String LastError { get; }
        String InitialPath { get; set; }
        bool ExistFile(string from);
        bool DownLoadFile(string from, string to);
        string UploadFile(string pathToUpload, MemoryStream ms);
        string UploadFile(string pathToUpload, string pathFile);
        bool ExistFile(string pathToUpload, string nameFile);
        List<string> GetFiles(string path);
        void CreateDirectory(string directoryName);
        bool Connect();
    }
}
