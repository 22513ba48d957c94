/*
 * Adds to the browser control an explicit IBrowserUI.Tag that reads and writes the control's own
 * Tag, plus two settings classes and two delegate types. BrowserColumnsProperties holds one
 * column's position, width, sort, search and filter values, and BrowserProperties holds panel,
 * form size and display options. Both classes contain only auto-properties with defaults, so a new
 * instance starts from zeros, empty strings and false, except that ExtensionesVisible starts as
 * true.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace brinoria.formul.UserControls
{
    public partial class BrowserUserControl : UserControl, brinoria.interficies.IBrowserUIExtended, brinoria.interficies.IBrowserUI, brinoria.interficies.IBrowserAddons, brinoria.interficies.IBrowserColumnsAddons
    {
        /// <summary>
        /// Callers that see the control only through IBrowserUI get and set the same Tag as the
        /// control itself.
        /// </summary>
        object brinoria.interficies.IBrowserUI.Tag
        {
            get
            {
                return this.Tag;
            }
            set
            {
                this.Tag = value;
            }
        }


        public class BrowserColumnsProperties
        {
            public int DisplayIndex { get; set; } = 0;
            public int Width { get; set; } = 0;
            public string Name { get; set; } = "";

            public string SortedColumn { get; set; } = "";
            public string SortedColumnDirection { get; set; } = "";



            public string SearchColumn { get; set; } = "";

            /// <summary>
            /// Without an initializer this starts false, and ValueTypeFilter starts at the enum's
            /// zero value.
            /// </summary>
            public bool FiltroPermanente { get; set; }

            public int ValueComparation { get; set; } = 0;
            public brinoria.formul.UserControls.FrameFilter.CondiconesInclusion ValueTypeFilter { get; set; }
            public string ValueFrom { get; set; } = "";
            public string ValueUntil { get; set; } = "";
        }


        public class BrowserProperties
        {
            public int ExtensionesSplitTop { get; set; } = 0;
            public bool ExtensionesVisible { get; set; } = true;
            public int FormWidth { get; set; } = 0;
            public int FormHeight { get; set; } = 0;

            public bool PanelLateralFixed { get; set; } = false;
            public bool PanelLateralFlotante { get; set; } = false;
            public bool MostrarNumeroFiltro { get; set; } = false;
            public bool EjecutarFiltroDesdeBoton { get; set; } = false;
            public bool OcultarRegistrosTotales { get; set; } = false;
            public string FieldsHash { get; set; } = "";

        }





        /// <summary>
        /// Both handlers receive only the sender and no event data.
        /// </summary>
        public delegate void AceptarEventHandler(object sender);

        public delegate void CancelarEventHandler(object sender);



    }
}
