/*
 * Holds settings read from a JSON file by ConfigFactory.Load. Most flags are nullable, so a key
 * left out of the file stays null rather than false, and a caller can tell "unset" from "off".
 */
using System.Collections.Generic;

namespace Sage.FileDialog.Entities
{
    public class Config
    {
        public bool NewFileDialog { get; set; }
        public bool? AllowMultiSelect { get; set; }
        public bool? AllowDragAndDrop { get; set; }
        public bool? AutoRedraw { get; set; }
        public bool? AutoComplete { get; set; }
        public bool? CheckFileExists { get; set; }
        public string FormStyle { get; set; }
        public bool? AllowZip { get; set; }
        public List<SpecialExtension> SpecialExtensions { get; set; }
        public bool? UseControlConnector { get; set; }

        
        /// <summary>
        /// Starts as true, so a deserialized Config keeps true when the JSON leaves this key out.
        /// An explicit null in the JSON still overwrites it.
        /// </summary>
        private bool? _allowSystemContextMenu = true;
        public bool? AllowSystemContextMenu { get { return _allowSystemContextMenu;} set {_allowSystemContextMenu = value; } }

    }
}
