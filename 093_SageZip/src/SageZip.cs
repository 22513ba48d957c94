/*
 * Wraps SharpZipLib in a COM-visible class that builds an archive from a list of files and
 * folders, and that lists, tests and extracts an existing archive. Callers set FileName and the
 * options first. To compress, they fill Files through AddFile or AddPath and then call Compress.
 * To read, they call GetList, VerifyFiles or Extract, each of which opens the archive named by
 * FileName. Extraction runs through FastZip, whose event handlers count files, collect messages in
 * Errors and move an optional progress form. Compression writes each entry itself through a
 * ZipOutputStream. The folder-path mode is shared with every ZipEntry2 through a static field.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using ICSharpCode.SharpZipLib.Zip;
using System.IO;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Core;
using System.Reflection;
using Sage.Zip.Forms;

namespace Sage.Zip
{
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ComVisible(true)]
    public sealed partial class SageZip
    {
        /// <summary>
        /// Re-raised from the inner collection's Added and Removed events with this object as the
        /// sender, so COM clients can subscribe without reaching Files.
        /// </summary>
        public event ZipEntry2EventHandler FileAdded;
        public event ZipEntry2EventHandler FileRemoved;

        /// <summary>
        /// Empty means no archive is set; every archive operation checks this and throws before
        /// touching the disk.
        /// </summary>
        private string _fileName = "";
        /// <summary>
        /// When empty, extraction and testing get no password and fall back to the dialog, but only
        /// if PromptPassword is true.
        /// </summary>
        private string _password = "";
        private bool _promptPassword = true;
        private bool _restoreAttributesOnExtract = true;
        private bool _restoreDateTimeOnExtract = true;
        private bool _createEmptyDirectories = false;
        /// <summary>
        /// Net count returned by Extract: OnProcessFile adds one and OnFileFailure takes one away.
        /// </summary>
        private long _extractedFiles = 0;
        private ZipEntryCollection _files;
        private List<string> _errors;
        private CompressionLevel _compressionLevel = CompressionLevel.Normal;
        private CompressionFolderInfo _compressionFolderInfo = CompressionFolderInfo.SaveRelativePath;
        private bool _showProgressForm = false;
        /// <summary>
        /// Set only while Compress or Extract runs with ShowProgressForm on, and cleared in their
        /// finally blocks; the handlers and AddFileToZip report progress only when it is not null.
        /// </summary>
        private FormProgress _progressForm;
        /// <summary>
        /// -1 means each file is read into one buffer as long as the whole file.
        /// </summary>
        private int _compressionBufferSize = -1;


        public SageZip()
        {
        }

        public SageZip(string fileName)
        {
            _fileName = fileName;
        }

        public string FileName
        {
            set { _fileName = value; }
            get { return _fileName; }
        }

        public string Password
        {
            set { _password = value; }
            get { return _password; }
        }

        public bool PromptPassword
        {
            set { _promptPassword = value; }
            get { return _promptPassword; }
        }

        public bool RestoreAttributesOnExtract
        {
            set { _restoreAttributesOnExtract = value; }
            get { return _restoreAttributesOnExtract; }
        }

        public bool RestoreDateTimeOnExtract
        {
            set { _restoreDateTimeOnExtract = value; }
            get { return _restoreDateTimeOnExtract; }
        }

        public bool CreateEmptyDirectories
        {
            set { _createEmptyDirectories = value; }
            get { return _createEmptyDirectories; }
        }

        public CompressionLevel CompressionLevel
        {
            set { _compressionLevel = value; }
            get { return _compressionLevel; }
        }

        /// <summary>
        /// The setter also writes the static ZipEntry2.CurrentCompressionFolderInfo, which every
        /// new ZipEntry2 and every ZipEntryCollection.Add reads. It must therefore be set before
        /// AddFile, AddPath or GetList, and it changes the mode for every instance in the process.
        /// </summary>
        public CompressionFolderInfo CompressionFolderInfo
        {
            set 
            { 
                _compressionFolderInfo = value;
                ZipEntry2.CurrentCompressionFolderInfo = value;
            }
            get { return _compressionFolderInfo; }
        }

        public bool ShowProgressForm
        {
            set { _showProgressForm = value; }
            get { return _showProgressForm; }
        }

        [ComVisible(false)]
        public ZipEntryCollection Files
        {
            // Created on first use, so the Added/Removed forwarding is attached exactly once per
            // instance.
            get
            {
                if (_files == null)
                {
                    _files = new ZipEntryCollection();
                    _files.Added += new ZipEntry2EventHandler(_files_Added);
                    _files.Removed += new ZipEntry2EventHandler(_files_Removed);
                }

                return _files;
            }
        }

        /// <summary>
        /// Reading this creates an empty list when none exists yet, so it returns 0 instead of
        /// failing.
        /// </summary>
        public int CountFiles
        {
            get { return Files.Count; }
        }

        [ComVisible(false)]
        public List<string> Errors
        {
            get 
            {
                if (_errors == null)
                {
                    _errors = new List<string>();
                }

                return _errors; 
            }
        }

        public int CountErrors
        {
            get { return Errors.Count; }
        }

        /// <summary>
        /// Any value of zero or less is stored as -1: 0 becomes -1, while 65536 is kept.
        /// </summary>
        public int CompressionBufferSize
        {
            set { _compressionBufferSize = (value > 0 ? value : -1); }
            get { return _compressionBufferSize; }
        }


        /// <summary>
        /// Extracts the archive into destinationPath, creating that folder if it is missing, and
        /// returns the net number of files extracted. overwrite arrives as a byte and must match a
        /// defined FastZip.Overwrite value. The filters go to FastZip unchanged. A failure on a
        /// single file or folder is recorded in Errors instead of being thrown.
        /// </summary>
        public int Extract(string destinationPath, byte overwrite, string fileFilter, string directoryFilter) 
        {
            try
            {
                // Reset first, so a count left over from an earlier call never leaks into the
                // result.
                _extractedFiles = 0;

                if (string.IsNullOrEmpty(_fileName))
                {   
                    throw new Exception("No ha informado el nombre del archivo zip.");
                }

                if (!File.Exists(_fileName))
                {
                    throw new Exception(string.Format("El archivo {0} no existe o no es válido.", _fileName));
                }

                try
                {
                    if (!Directory.Exists(destinationPath))
                    {
                        Directory.CreateDirectory(destinationPath);
                    }
                }
                catch (Exception ex)
                {
                    throw new Exception(string.Format("No se ha podido crear el directorio {0}. {1}", destinationPath, ex.Message));
                }


                // Validates the numeric value before it is cast to the enum below, so an undefined
                // byte is rejected with the list of valid values.
                if (!Enum.IsDefined(typeof(FastZip.Overwrite), (int)overwrite))
                {
                    throw new Exception(string.Format("El parámetro overwrite no tiene un valor válido. Valores posibles: {0}", GetOverwriteValues()));
                }


                // Cleared only after the checks pass, so a call rejected early leaves the previous
                // messages in place.
                Errors.Clear();

                // Kept in variables so the password handler can be replaced with null below before
                // it is handed to the reader.
                ZipFile.KeysRequiredEventHandler keysRequired = KeysRequired;
                FastZip.ConfirmOverwriteDelegate confirmOverwrite = ConfirmOverwrite;
                FastZipEvents events = new FastZipEvents();

                events.ProcessFile += OnProcessFile;
                events.FileFailure += OnFileFailure;
                events.DirectoryFailure += OnDirectoryFailure;

                // Creación del diálogo de progreso
                if (_showProgressForm)
                {
                    // Counting means opening the archive a second time. The form receives files -
                    // 1, so 10 matching files give 9, and no form is shown when nothing matches.
                    int files = FilesToExtract(fileFilter, directoryFilter);
                    if (files > 0)
                    {
                        _progressForm = new FormProgress("Descomprimiendo...", "de " + _fileName, files - 1);
                        _progressForm.Show();
                    }
                }

                FastZip fastZip = new FastZip(events);
                fastZip.Password = _password;
                fastZip.RestoreAttributesOnExtract = _restoreAttributesOnExtract;
                fastZip.RestoreDateTimeOnExtract = _restoreDateTimeOnExtract;
                // Zip64 support is off for extraction, as it is for compression.
                fastZip.UseZip64 = UseZip64.Off;
                fastZip.CreateEmptyDirectories = _createEmptyDirectories;
                // An explicit Password wins. The dialog is offered only when no password is set
                // and PromptPassword is true; without a handler only Password is used.
                if (!_promptPassword || !string.IsNullOrEmpty(_password))
                {
                    keysRequired = null;
                }
                // FastZip takes no KeysRequired handler: it is given to the ZipFile FastZip reads,
                // before each entry is extracted.
                events.ProcessFile += (sender, e) => ((ZipFile)typeof(FastZip).GetField("zipFile_", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(fastZip)).KeysRequired = keysRequired;

                try
                {
                    fastZip.ExtractZip(
                        _fileName, 
                        destinationPath, 
                        (FastZip.Overwrite)((int)overwrite),
                        confirmOverwrite, 
                        fileFilter, 
                        directoryFilter,
                        _restoreDateTimeOnExtract);

                    // Cancellation is checked only after ExtractZip has returned. At that point
                    // every extracted file is already on disk, and the exception only reports the
                    // cancellation.
                    if (_progressForm != null && _progressForm.Cancelled)
                    {
                        throw new Exception("Se ha cancelado el proceso.");
                    }
                }
                catch
                {
                    // A bare throw rethrows without resetting the stack trace.
                    throw;
                }
            }
            finally
            {
                // Runs on success, failure or cancellation, so the progress form never outlives
                // the call.
                if (_progressForm != null)
                {
                    _progressForm.Close();
                    _progressForm.Dispose();
                    _progressForm = null;
                }
            }

            // Example: 5 ProcessFile calls and 1 FileFailure call return 4.
            return (int)_extractedFiles;
        }


        /// <summary>
        /// Adds one file. The archive's own FileName is passed as the relative base, so in
        /// SaveRelativePath mode the archive's folder is cut from the entry name. FileName should
        /// therefore be set first. The call throws for a missing path or a duplicate entry.
        /// </summary>
        public void AddFile(string fullPath)
        {
            ZipEntry2 entry = new ZipEntry2(fullPath, _fileName);
            Files.Add(entry);
        }

        /// <summary>
        /// Adds a file or a folder with no relative base; when recursive is true, the collection
        /// walks every subfolder under it.
        /// </summary>
        public void AddPath(string fullPath, bool recursive)
        {
            ZipEntry2 entry = new ZipEntry2(fullPath);
            Files.Add(entry, recursive);
        }

        public void ClearFiles()
        {
            Files.Clear();
        }

        /// <summary>
        /// Writes every entry in Files into a new archive at FileName, replacing any file already
        /// there. It throws when FileName is empty or the list is empty.
        /// </summary>
        public void Compress()
        {
            ZipOutputStream zipOutputStream = null;
            FileStream stream = null;

            try
            {
                if (string.IsNullOrEmpty(_fileName))
                {
                    throw new Exception("No ha informado el nombre del archivo zip.");
                }

                if (Files.Count == 0)
                {
                    throw new Exception("No ha informado archivos a comprimir.");
                }

                if (File.Exists(_fileName))
                {
                    // The attributes are reset first so that a read-only archive can still be
                    // deleted.
                    File.SetAttributes(_fileName, FileAttributes.Normal);
                    File.Delete(_fileName);
                }

                // Creación del diálogo de progreso
                if (_showProgressForm)
                {
                    // The maximum counts folder entries too, because every item in Files passes
                    // through the loop.
                    _progressForm = new FormProgress("Comprimiendo...", "en " + _fileName, Files.Count - 1);
                    _progressForm.Show();
                }

                stream = new FileStream(_fileName, FileMode.Create);
                zipOutputStream = new ZipOutputStream(stream);
                zipOutputStream.Password = _password;
                zipOutputStream.UseZip64 = UseZip64.Off;
                // The CompressionLevel value is passed as the deflater level number.
                zipOutputStream.SetLevel((int)_compressionLevel);

                foreach (ZipEntry2 entry in Files)
                {
                    AddFileToZip(zipOutputStream, entry);
                    if (_progressForm != null)
                    {
                        // Pumps the message loop so the form can repaint and register a cancel
                        // click. The check runs after each entry, so a cancellation stops the work
                        // between entries.
                        Application.DoEvents();
                        if (_progressForm.Cancelled)
                        {
                            throw new Exception("Se ha cancelado el proceso.");
                        }
                    }
                }

                // Finish writes the archive's central directory, and the archive cannot be read
                // without it.
                zipOutputStream.Finish();
            }
            catch
            {
                throw;
            }
            finally
            {
                // The streams and the form are released on success, on error and on cancellation.
                if (zipOutputStream != null)
                {
                    zipOutputStream.Close();
                    zipOutputStream.Dispose();
                    zipOutputStream = null;
                }

                if (stream != null)
                {
                    stream.Close();
                    stream.Dispose();
                    stream = null;
                }

                // Cierre del formulario de progreso
                if (_progressForm != null)
                {
                    _progressForm.Close();
                    _progressForm.Dispose();
                    _progressForm = null;
                }
            }
        }

        /// <summary>
        /// Writes a single entry. It checks that the source file or folder still exists, reports
        /// progress, and then, for a file, picks stored or deflated and copies the bytes. A folder
        /// gets only its header.
        /// </summary>
        private void AddFileToZip(ZipOutputStream outputStream, ZipEntry2 entry)
        {
            FileStream fileStream = null;

            try
            {
                if (entry.Entry.IsFile && !File.Exists(entry.FullPath))
                {
                    throw new Exception(string.Format("No se ha podido encontrar el archivo {0} para incluirlo en el zip.", entry.FullPath));
                }

                if (entry.Entry.IsDirectory && !Directory.Exists(entry.FullPath))
                {
                    throw new Exception(string.Format("No se ha podido encontrar el directorio {0} para incluirlo en el zip.", entry.FullPath));
                }

                if (_progressForm != null)
                {
                    _progressForm.Progress(entry.FullPath);
                    _progressForm.Refresh();
                }

                if (entry.Entry.IsFile)
                {
                    // Los archivos con extensión ZIP, GZ, RAR, LZH, PAK y CAB no se comprimen  
                    //  porque por defecto ya están comprimidos.
                    string extension = Path.GetExtension(entry.FullPath).ToUpperInvariant();
                    // The extension is upper-cased first, so .zip, .Zip and .ZIP all match.
                    Boolean alreadyCompressedFile =
                        extension == ".ZIP" ||
                        extension == ".RAR" ||
                        extension == ".GZ" ||
                        extension == ".LZH" ||
                        extension == ".PAK" ||
                        extension == ".CAB";

                    // Cambiar el algoritmo de compresión sólo si es necesario
                    //   porque cambiarlo requiere releer el cabecero de todo el zip
                    //   y en el caso de los archivos grandes puede llevar mucho tiempo
                    entry.CompressionMethod = alreadyCompressedFile
                        ? CompressionMethod.Stored
                        : CompressionMethod.Deflated;
                    
                    fileStream = File.OpenRead(entry.FullPath);
                    // Example: with CompressionBufferSize 4096, a 10000-byte file is written in
                    // pieces of 4096, 4096 and 1808. At -1, the buffer is 10000 bytes and the
                    // single-read branch runs.
                    long bufferSize = (_compressionBufferSize > 0 ? _compressionBufferSize : fileStream.Length);
                    byte[] buffer = CreateBuffer(bufferSize);
                    
                    // The sizes are equal only when the buffer holds exactly the whole file. A
                    // buffer that was halved, or a set size larger or smaller than the file, goes
                    // through the loop. A 65536-byte buffer for a 10000-byte file makes one pass
                    // of 10000.
                    if (buffer.Length == fileStream.Length)
                    {
                        // El tamaño del archivo completo cabe en el buffer
                        fileStream.Read(buffer, 0, buffer.Length);
                        outputStream.PutNextEntry(entry.Entry);
                        outputStream.Write(buffer, 0, buffer.Length);
                    }
                    else
                    {
                        // El stream del archivo se lee por trozos:
                        //  tamaño del archivo / buffer
                        outputStream.PutNextEntry(entry.Entry);

                        while (fileStream.Position < fileStream.Length)
                        {
                            // Remaining bytes, capped at the buffer length, so the cast to int
                            // always fits.
                            long entrada = (fileStream.Length - fileStream.Position);

                            if (entrada > buffer.Length)
                            {
                                entrada = buffer.Length;
                            }

                            fileStream.Read(buffer, 0, (int)entrada);
                            outputStream.Write(buffer, 0, (int)entrada);
                        }
                    }

                    // Closed as soon as the copy ends; the finally block handles the path where an
                    // exception is thrown.
                    fileStream.Close();
                    fileStream.Dispose();
                    fileStream = null;
                }
                else
                {
                    // Folder entries carry no data, so writing the header is enough.
                    outputStream.PutNextEntry(entry.Entry);
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                if (fileStream != null)
                {
                    fileStream.Close();
                    fileStream.Dispose();
                    fileStream = null;
                }
            }
        }

        /// <summary>
        /// Tries to allocate size bytes and, on OutOfMemoryException, halves the size and tries
        /// again. Example: 800 MB becomes 400 MB, then 200 MB. From 1 it keeps retrying at 1.
        /// </summary>
        byte[] CreateBuffer(long size)
        {
            try
            {
                byte[] buffer = new byte[size];
                return buffer;
            }
            catch (OutOfMemoryException)
            {
                long newSize = (size > 1 ? (size / 2) : 1);
                return CreateBuffer(newSize);
            }
        }


        /// <summary>
        /// Replaces Files with a copy of each entry in the archive. Clear is List's own method, so
        /// it raises no FileRemoved events, while each Add raises FileAdded and throws on a
        /// duplicate name. In DontSavePath mode, Add drops directory entries, so the returned entry
        /// count can be larger than CountFiles.
        /// </summary>
        public int GetList()
        {
            ZipFile zipFile = null;

            try
            {
                if (string.IsNullOrEmpty(_fileName))
                {
                    throw new Exception("No ha informado el nombre del archivo zip.");
                }

                if (!File.Exists(_fileName))
                {
                    throw new Exception(string.Format("El archivo {0} no existe o no es válido.", _fileName));
                }

                zipFile = new ZipFile(_fileName);
                Files.Clear();
                for (int i = 0; i < zipFile.Count; i++)
                {
                    ZipEntry entry = zipFile[i];
                    Files.Add(new ZipEntry2(entry));
                }

                return (int)zipFile.Count;
            }
            catch
            {
                throw;
            }
            finally
            {
                if (zipFile != null)
                {
                    zipFile.Close();
                }
            }
        }

        /// <summary>
        /// An index outside the list returns null instead of throwing, which a COM client can test.
        /// </summary>
        public ZipEntry2 GetFile(int index)
        {
            if (index >= 0 && index < Files.Count)
            {
                return Files[index];
            }
            else
            {
                return null;
            }
        }


        /// <summary>
        /// Tests every entry's data, stops at the first error and returns the library's pass or
        /// fail result, with messages collected in Errors. An explicit Password is used when set.
        /// Otherwise the dialog is offered only when PromptPassword is true.
        /// </summary>
        public bool VerifyFiles()
        {
            ZipFile zipFile = null;

            try
            {
                if (string.IsNullOrEmpty(_fileName))
                {
                    throw new Exception("No ha informado el nombre del archivo zip.");
                }

                if (!File.Exists(_fileName))
                {
                    throw new Exception(string.Format("El archivo {0} no existe o no es válido.", _fileName));
                }

                Errors.Clear();
                zipFile = new ZipFile(_fileName);
                if (string.IsNullOrEmpty(_password))
                {
                    if (_promptPassword)
                    {
                        zipFile.KeysRequired = KeysRequired;
                    }
                }
                else
                {
                    zipFile.Password = _password;
                }

                ZipTestResultHandler testResultHandler = TestArchive;
                return zipFile.TestArchive(true, TestStrategy.FindFirstError, testResultHandler);
            }
            catch
            {
                throw;
            }
            finally
            {
                if (zipFile != null)
                {
                    zipFile.Close();
                }
            }
        }

        /// <summary>
        /// Called by SharpZipLib as the test runs; only calls that carry a message are recorded,
        /// each prefixed with the entry name.
        /// </summary>
        private void TestArchive(TestStatus test, string message)
        {
            if (!string.IsNullOrEmpty(message))
            {
                Errors.Add(string.Format("Error comprobando archivo {0}. {1}", test.Entry.Name, message));
            }
        }


        #region Eventos de la clase SharpZipLib

        /// <summary>
        /// Asks the user for the password and, on OK, turns it into PKZIP classic keys for the
        /// entry. On cancel, e.Key is left unset.
        /// </summary>
        private void KeysRequired(object sender, KeysRequiredEventArgs e)
        {
            FormPassword frmPassword = new FormPassword("Introduzca la contraseña para el archivo encriptado " + e.FileName);
            if (frmPassword.ShowDialog() == DialogResult.OK)
            {
                byte[] KEYS = ICSharpCode.SharpZipLib.Encryption.PkzipClassic.GenerateKeys(ZipStrings.ConvertToArray(frmPassword.Password));
                e.Key = KEYS;
            }
        }

        /// <summary>
        /// Returns true only for Replace. Copy copies the existing file at fileName to the name the
        /// user chose and then returns false. Any other choice, and any exception including a
        /// failed copy, also returns false.
        /// </summary>
        private bool ConfirmOverwrite(string fileName)
        {
            try
            {
                FormOverwrite frmOverwrite = new FormOverwrite(fileName);
                frmOverwrite.ShowDialog();

                if (frmOverwrite.Action == FormOverwrite.Actions.Replace)
                {
                    return true;
                }
                else if (frmOverwrite.Action == FormOverwrite.Actions.Copy)
                {
                    File.Copy(fileName, frmOverwrite.RenamedFile);
                    return false;
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Called once for each file FastZip processes: it moves the progress form and adds one to
        /// the count.
        /// </summary>
        private void OnProcessFile(object sender, ScanEventArgs e)
        {
            if (_progressForm != null)
            {
                _progressForm.Progress(e.Name);
                _progressForm.Refresh();
            }

            _extractedFiles++;
        }

        /// <summary>
        /// Takes back the count for the failed file and records the reason, and extraction carries
        /// on.
        /// </summary>
        private void OnFileFailure(object sender, ScanFailureEventArgs e)
        {
            if (_progressForm != null)
            {
                _progressForm.Progress(e.Name);
                _progressForm.Refresh();
            }

            _extractedFiles--;

            Errors.Add(string.Format("Error extrayendo archivo {0}. {1}", e.Name, e.Exception.Message));
        }

        /// <summary>
        /// Folder failures are recorded but leave the file count unchanged.
        /// </summary>
        private void OnDirectoryFailure(object sender, ScanFailureEventArgs e)
        {
            Errors.Add(string.Format("Error extrayendo carpeta {0}. {1}", e.Name, e.Exception.Message));
        }

        #endregion


        /// <summary>
        /// Counts the file entries these filters would select, to size the progress bar. A separate
        /// SageZip opens the same archive, so this instance's Files list is not touched. A file
        /// counts only when the directory filter matches the folder part of its name and the file
        /// filter matches the full name. Without filters, every file entry counts, and folders
        /// never do.
        /// </summary>
        private int FilesToExtract(string fileFilter, string directoryFilter) 
        {
            SageZip zip = new SageZip(_fileName);
            int files = zip.GetList();

            // Solo se tienen en cuenta los archivos
            //   que casan con la lista si se ha establecido 
            // Si no llegan filtros sólo se cuentan los archivos
            if (!string.IsNullOrEmpty(fileFilter) || !string.IsNullOrEmpty(directoryFilter))
            {
                NameFilter nameFilter = new NameFilter(fileFilter);
                NameFilter directoryNameFilter = new NameFilter(directoryFilter);
                files = 0;
                foreach (ZipEntry2 entry in zip.Files)
                {
                    if (entry.IsFile)
                    {
                        if (directoryNameFilter.IsMatch(Path.GetDirectoryName(entry.Name)))
                        {
                            if (nameFilter.IsMatch(entry.Name))
                            {
                                files++;
                            }
                        }
                    }
                }
            }
            else 
            {
                files = 0;
                foreach (ZipEntry2 entry in zip.Files)
                {
                    if (entry.IsFile)
                    {
                        files++;
                    }
                }
            }
            zip = null;
            return files;
        }

        /// <summary>
        /// Hidden from COM; falls back to reference equality from object.
        /// </summary>
        [ComVisible(false)]
        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }

        [ComVisible(false)]
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        [ComVisible(false)]
        public override string ToString()
        {
            return base.ToString();
        }

        // Eventos de las listas internas
        [ComVisible(false)]
        public void _files_Added(object sender, ZipEntry2EventArgs e)
        {
            // Forwards the collection's event with this SageZip as the sender; the handler is
            // public but hidden from COM.
            if (FileAdded != null) 
            {
                FileAdded(this, e);
            }
        }

        [ComVisible(false)]
        public void _files_Removed(object sender, ZipEntry2EventArgs e)
        {
            if (FileRemoved != null)
            {
                FileRemoved(this, e);
            }
        }
    }
}
