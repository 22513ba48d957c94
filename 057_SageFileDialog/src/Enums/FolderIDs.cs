/*
 * Holds shell known-folder GUIDs as strings. FolderHelper.GetKnownFolderPath(string) parses one
 * with new Guid and passes it to SHGetKnownFolderPath. They are declared const, so each value is
 * compiled into the code that uses it.
 */
namespace Sage.FileDialog.Enums
{
    public class FolderIDs
    {
        /// <summary>
        /// FolderHelper.GetOneDriveFolder falls back to this one when the registry gives no folder.
        /// </summary>
        public const string SkyDrive = "A52BBA46-E9E1-435f-B3D9-28DAA648C0F6";
        public const string SkyDriveDocuments = "24D89E24-2F19-4534-9DDE-6A6671FBB8FE";
        public const string SkyDrivePictures = "339719B5-8C47-4894-94C2-D8F77ADD44A6";
        public const string Public = "DFDF76A2-C82A-4D63-906A-5644AC457385";
        public const string PublicDesktop = "C4AA340D-F20F-4863-AFEF-F87EF2E6BA25";
        public const string PublicDocuments = "ED4824AF-DCE4-45A8-81E2-FC7965083634";
        public const string PublicDownloads = "3D644C9B-1FB8-4f30-9B45-F670235F79C0";
        public const string PublicLibraries = "48DAF80B-E6CF-4F4E-B800-0E69D84EE384";
        public const string PublicMusic = "3214FAB5-9757-4298-BB61-92A9DEAA44FF";
        public const string PublicPictures = "B6EBFB86-6907-413C-9AF7-4FC2ABF07CC5";
        public const string PublicVideos = "2400183A-6185-49FB-A2D8-4A392A602BA3";
    }
}
