namespace sage._50.Properties
{
    using System;

    /// <summary>
    /// Written from its caller (CKEditorHMTL, which writes these two texts to the temp folder and
    /// opens the page in the web view): the program's embedded texts, read from Resources.resx
    /// beside this file.
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new global::System.Resources.ResourceManager("sage._50.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        /// <summary>The HTML editor page (ckeditor.html).</summary>
        internal static string ckeditor
        {
            get { return ResourceManager.GetString("ckeditor"); }
        }

        /// <summary>The editor script the page loads (ckeditor.js).</summary>
        internal static string ckeditor_js
        {
            get { return ResourceManager.GetString("ckeditor_js"); }
        }
    }
}
