using System;
using Sage.DriveManagement.Interfaces;

namespace Sage.FileDialog.Helpers
{
    /// <summary>
    /// The message the dialog shows for a failure while browsing a drive.
    /// </summary>
    public class DriveExceptionHelper
    {
        /// <summary>
        /// With no network, or a failure of the web call to a cloud drive, the no-connection
        /// message naming the drive; otherwise the message of the innermost exception.
        /// </summary>
        public static string Parse(Exception ex, IDrive drive)
        {
            if (ex == null) { return null; }
            Exception inner = ex;
            while (inner.InnerException != null) { inner = inner.InnerException; }

            if (drive != null && (inner is System.Net.WebException || inner is System.Net.Http.HttpRequestException || !NetworkHelper.IsAnyNetworkAvailable()))
            {
                return StaticResources.Message_NoConnection(drive.Name);
            }
            return inner.Message;
        }
    }
}
