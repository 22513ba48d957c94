/*
 * Defines a Windows Forms user control that declares fields for four tab pages, one tab control,
 * two titled panels and many rows of numeric entry, each txtImp...N numeric up-down declared next
 * to an ewtextbox and mostly an ewlabel. The constructor runs InitializeComponent first. The
 * control fields start out null, and nothing here reads them before that call. Two handlers add
 * keyboard behaviour: one highlights the whole text of a numeric up-down when it gets focus, and
 * the other moves the tab control to its second page when focus leaves a field. Dispose releases
 * the designer container before the base control cleans up.
 */
using System;
using System.Windows.Forms;
using brinoria.objetos;

namespace gardenix.sociedad.Visual.UserControls
{
    public partial class Normal : System.Windows.Forms.UserControl
    {
#pragma warning disable 1591

#region Diseñador de componentes

        /// <summary> 
        /// Variable del diseñador requerida.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// First of the four TabPage fields. The fields after each one, up to the next TabPage, are
        /// named with numeric codes, and rows come as a numeric up-down, a text box and usually a
        /// label, so a new row means declaring that group together.
        /// </summary>
        internal System.Windows.Forms.TabPage tpBalanceSituacionN;
        /// <summary>
        /// These fields are internal, so any class in the same assembly can read or change them
        /// directly. Before renaming or removing one, check the rest of the assembly as well as
        /// this class.
        /// </summary>
        internal brinoria.objetos.ewnumericupdown txtImp00230N;
        internal brinoria.objetos.ewtextbox txt00230;
        /// <summary>
        /// Label numbers run on their own and do not follow the code of the row they are declared
        /// with, so ewlabel7 and ewlabel7N are two separate controls.
        /// </summary>
        internal brinoria.objetos.ewlabel ewlabel7;
        /// <summary>
        /// Code 00242 also appears in the name of the txtImp00242_Leave handler below. Which
        /// handler a control runs is set where its events are attached, not by matching names.
        /// </summary>
        internal brinoria.objetos.ewnumericupdown txtImp00242N;
        internal brinoria.objetos.ewtextbox ewtextbox1;
        internal brinoria.objetos.ewlabel ewlabel12;
        internal brinoria.objetos.ewnumericupdown txtImp00241N;
        internal brinoria.objetos.ewtextbox ewtextbox2;
        internal brinoria.objetos.ewlabel ewlabel6N;
        internal brinoria.objetos.ewnumericupdown txtImp00240N;
        internal brinoria.objetos.ewtextbox ewtextbox3;
        internal brinoria.objetos.ewnumericupdown txtImp01002N;
        internal brinoria.objetos.ewtextbox ewtextbox4;
        internal brinoria.objetos.ewlabel ewlabel6;
        internal brinoria.objetos.ewnumericupdown txtImp01001N;
        internal brinoria.objetos.ewtextbox ewtextbox5;
        internal brinoria.objetos.ewlabel ewlabel13;
        /// <summary>
        /// One of two ewPanelTitulo fields, the other being ewPanelTitulo4. Their type comes from
        /// the brinoria.objetos.UserControls namespace, not from brinoria.objetos like the other
        /// custom controls.
        /// </summary>
        internal brinoria.objetos.UserControls.ewPanelTitulo ewPanelTitulo3;
        internal brinoria.objetos.ewnumericupdown txtImp00702N;
        internal brinoria.objetos.ewtextbox txt00702;
        internal brinoria.objetos.ewlabel ewlabel18;
        internal brinoria.objetos.ewlabel ewlabel19;
        internal brinoria.objetos.ewnumericupdown txtImp00704N;
        internal brinoria.objetos.ewtextbox txt00704;
        internal brinoria.objetos.ewnumericupdown txtImp00193N;
        internal brinoria.objetos.ewtextbox ewtextbox6;
        internal brinoria.objetos.ewlabel ewlabel29;
        internal brinoria.objetos.ewlabel ewlabel34;
        internal brinoria.objetos.ewnumericupdown txtImp00703N;
        internal brinoria.objetos.ewtextbox txt00703;
        internal brinoria.objetos.ewnumericupdown txtImp00192N;
        internal brinoria.objetos.ewtextbox txt00192;
        internal brinoria.objetos.ewlabel ewlabel37;
        internal brinoria.objetos.ewlabel ewlabel5N;
        internal brinoria.objetos.ewlabel ewlabel43;
        internal brinoria.objetos.ewlabel ewlabel44;
        internal brinoria.objetos.ewlabel ewlabel46;
        internal brinoria.objetos.ewlabel ewlabel47;
        internal brinoria.objetos.ewnumericupdown txtImp00146N;
        internal brinoria.objetos.ewtextbox txt00146;
        internal brinoria.objetos.ewnumericupdown txtImp00191N;
        internal brinoria.objetos.ewlabel ewlabel49;
        internal brinoria.objetos.ewtextbox ewtextbox7;
        internal brinoria.objetos.ewlabel ewlabel3N;
        internal brinoria.objetos.ewnumericupdown txtImp00145N;
        internal brinoria.objetos.ewtextbox txt00145;
        internal brinoria.objetos.ewlabel ewlabel61;
        internal brinoria.objetos.ewnumericupdown txtImp00144N;
        internal brinoria.objetos.ewtextbox txt00144;
        internal brinoria.objetos.ewlabel ewlabel2N;
        internal brinoria.objetos.ewlabel ewlabel67;
        internal brinoria.objetos.ewnumericupdown txtImp00152N;
        internal brinoria.objetos.ewtextbox ewtextbox8;
        internal brinoria.objetos.ewnumericupdown txtImp00143N;
        internal brinoria.objetos.ewtextbox txt00143;
        internal brinoria.objetos.ewlabel ewlabel73;
        internal brinoria.objetos.ewlabel ewlabel76;
        internal brinoria.objetos.ewnumericupdown txtImp00151N;
        internal brinoria.objetos.ewtextbox ewtextbox9;
        internal brinoria.objetos.ewnumericupdown txtImp00142N;
        internal brinoria.objetos.ewtextbox txt00142;
        internal brinoria.objetos.ewlabel ewlabel77;
        internal brinoria.objetos.ewlabel ewlabel4N;
        internal brinoria.objetos.ewlabel ewlabel87;
        internal brinoria.objetos.ewlabel ewlabel88;
        internal brinoria.objetos.ewlabel ewlabel89;
        internal brinoria.objetos.ewlabel ewlabel94;
        internal brinoria.objetos.ewnumericupdown txtImp00150N;
        internal brinoria.objetos.ewtextbox ewtextbox10;
        internal brinoria.objetos.ewnumericupdown txtImp00141N;
        internal brinoria.objetos.ewtextbox txt00141;
        internal brinoria.objetos.ewlabel ewlabel1N;
        internal brinoria.objetos.UserControls.ewPanelTitulo ewPanelTitulo4;
        /// <summary>
        /// Second TabPage field. The codes in the names keep no strict order, for example 00269 is
        /// declared before 00260, so search by the full name rather than by position.
        /// </summary>
        internal System.Windows.Forms.TabPage tpPerdidasYGananciasNI;
        internal brinoria.objetos.ewnumericupdown txtImp00269N;
        internal brinoria.objetos.ewtextbox ewtextbox11;
        internal brinoria.objetos.ewlabel ewlabel14N;
        internal brinoria.objetos.ewnumericupdown txtImp00268N;
        internal brinoria.objetos.ewtextbox ewtextbox12;
        internal brinoria.objetos.ewlabel ewlabel97;
        internal brinoria.objetos.ewnumericupdown txtImp00267N;
        internal brinoria.objetos.ewtextbox ewtextbox13;
        internal brinoria.objetos.ewlabel ewlabel98;
        internal brinoria.objetos.ewnumericupdown txtImp00266N;
        internal brinoria.objetos.ewtextbox ewtextbox14;
        internal brinoria.objetos.ewlabel ewlabel13N;
        internal brinoria.objetos.ewnumericupdown txtImp00265N;
        internal brinoria.objetos.ewtextbox ewtextbox15;
        internal brinoria.objetos.ewlabel ewlabel12N;
        internal brinoria.objetos.ewnumericupdown txtImp00264N;
        internal brinoria.objetos.ewtextbox ewtextbox16;
        internal brinoria.objetos.ewlabel ewlabel11N;
        internal brinoria.objetos.ewnumericupdown txtImp00263N;
        internal brinoria.objetos.ewtextbox ewtextbox18;
        internal brinoria.objetos.ewlabel ewlabel10N;
        internal brinoria.objetos.ewnumericupdown txtImp00763N;
        internal brinoria.objetos.ewtextbox ewtextbox20;
        internal brinoria.objetos.ewlabel ewlabel105;
        internal brinoria.objetos.ewnumericupdown txtImp00762N;
        internal brinoria.objetos.ewtextbox ewtextbox22;
        internal brinoria.objetos.ewlabel ewlabel107;
        internal brinoria.objetos.ewnumericupdown txtImp00262N;
        internal brinoria.objetos.ewtextbox ewtextbox24;
        internal brinoria.objetos.ewlabel ewlabel9N;
        internal brinoria.objetos.ewnumericupdown txtImp00761N;
        internal brinoria.objetos.ewtextbox ewtextbox26;
        internal brinoria.objetos.ewlabel ewlabel111;
        internal brinoria.objetos.ewnumericupdown txtImp00760N;
        internal brinoria.objetos.ewtextbox ewtextbox28;
        internal brinoria.objetos.ewlabel ewlabel113;
        internal brinoria.objetos.ewnumericupdown txtImp00261N;
        internal brinoria.objetos.ewtextbox ewtextbox30;
        internal brinoria.objetos.ewlabel ewlabel8N;
        internal brinoria.objetos.ewlabel ewlabel117;
        internal brinoria.objetos.ewlabel ewlabel118;
        internal brinoria.objetos.ewlabel ewlabel119;
        internal brinoria.objetos.ewlabel ewlabel120;
        internal brinoria.objetos.ewnumericupdown txtImp00260N;
        internal brinoria.objetos.ewtextbox ewtextbox32;
        internal brinoria.objetos.ewlabel ewlabel7N;
        /// <summary>
        /// Third TabPage field. Its rows mix txtImp fields paired with numbered ewtextbox fields
        /// and txtImp fields paired with txt fields that carry the same code, such as txtImp00708N
        /// with txt00708.
        /// </summary>
        internal System.Windows.Forms.TabPage tpPerdidasYGananciasNIbis;
        internal brinoria.objetos.ewlabel ewlabel19N;
        internal brinoria.objetos.ewnumericupdown txtImp00710N;
        internal brinoria.objetos.ewtextbox ewtextbox33;
        internal brinoria.objetos.ewlabel ewlabel123;
        internal brinoria.objetos.ewnumericupdown txtImp00293N;
        internal brinoria.objetos.ewtextbox ewtextbox34;
        internal brinoria.objetos.ewlabel ewlabel124;
        internal brinoria.objetos.ewnumericupdown txtImp00292N;
        internal brinoria.objetos.ewtextbox ewtextbox35;
        internal brinoria.objetos.ewlabel ewlabel18N;
        internal brinoria.objetos.ewnumericupdown txtImp00291N;
        internal brinoria.objetos.ewtextbox ewtextbox36;
        internal brinoria.objetos.ewlabel ewlabel126;
        internal brinoria.objetos.ewnumericupdown txtImp00290N;
        internal brinoria.objetos.ewtextbox ewtextbox37;
        internal brinoria.objetos.ewlabel ewlabel127;
        internal brinoria.objetos.ewnumericupdown txtImp00289N;
        internal brinoria.objetos.ewtextbox ewtextbox38;
        internal brinoria.objetos.ewlabel ewlabel17N;
        internal brinoria.objetos.ewnumericupdown txtImp00288N;
        internal brinoria.objetos.ewtextbox ewtextbox39;
        internal brinoria.objetos.ewlabel ewlabel16N;
        internal brinoria.objetos.ewnumericupdown txtImp00287N;
        internal brinoria.objetos.ewtextbox ewtextbox40;
        internal brinoria.objetos.ewnumericupdown txtImp00708N;
        internal brinoria.objetos.ewtextbox txt00708;
        internal brinoria.objetos.ewlabel ewlabel130;
        internal brinoria.objetos.ewnumericupdown txtImp00707N;
        internal brinoria.objetos.ewtextbox txt00707;
        internal brinoria.objetos.ewlabel ewlabel131;
        internal brinoria.objetos.ewnumericupdown txtImp00706N;
        internal brinoria.objetos.ewtextbox txt00706;
        internal brinoria.objetos.ewlabel ewlabel132;
        internal brinoria.objetos.ewlabel ewlabel133;
        internal brinoria.objetos.ewlabel ewlabel134;
        internal brinoria.objetos.ewnumericupdown txtImp00705N;
        internal brinoria.objetos.ewtextbox txt00705;
        internal brinoria.objetos.ewlabel ewlabel20N;
        /// <summary>
        /// Fourth TabPage field. The numeric codes in its rows again run downward, from 00323 to
        /// 00313.
        /// </summary>
        internal System.Windows.Forms.TabPage tpPerdidasYGananciasNII;
        internal brinoria.objetos.ewlabel ewlabel136;
        internal brinoria.objetos.ewlabel ewlabel137;
        internal brinoria.objetos.ewlabel ewlabel138;
        internal brinoria.objetos.ewlabel ewlabel139;
        internal brinoria.objetos.ewnumericupdown txtImp00323N;
        internal brinoria.objetos.ewtextbox ewtextbox41;
        internal brinoria.objetos.ewlabel ewlabel140;
        internal brinoria.objetos.ewnumericupdown txtImp00322N;
        internal brinoria.objetos.ewtextbox ewtextbox42;
        internal brinoria.objetos.ewlabel ewlabel141;
        internal brinoria.objetos.ewnumericupdown txtImp00321N;
        internal brinoria.objetos.ewtextbox ewtextbox43;
        internal brinoria.objetos.ewlabel ewlabel23N;
        internal brinoria.objetos.ewnumericupdown txtImp00320N;
        internal brinoria.objetos.ewtextbox ewtextbox44;
        internal brinoria.objetos.ewlabel ewlabel143;
        internal brinoria.objetos.ewnumericupdown txtImp00319N;
        internal brinoria.objetos.ewtextbox ewtextbox45;
        internal brinoria.objetos.ewlabel ewlabel144;
        internal brinoria.objetos.ewnumericupdown txtImp00318N;
        internal brinoria.objetos.ewtextbox ewtextbox46;
        internal brinoria.objetos.ewnumericupdown txtImp00317N;
        internal brinoria.objetos.ewtextbox ewtextbox47;
        internal brinoria.objetos.ewlabel ewlabel145;
        internal brinoria.objetos.ewnumericupdown txtImp00316N;
        internal brinoria.objetos.ewtextbox ewtextbox48;
        internal brinoria.objetos.ewlabel ewlabel146;
        internal brinoria.objetos.ewnumericupdown txtImp00315N;
        internal brinoria.objetos.ewtextbox ewtextbox49;
        internal brinoria.objetos.ewlabel ewlabel22N;
        internal brinoria.objetos.ewnumericupdown txtImp00314N;
        internal brinoria.objetos.ewtextbox ewtextbox50;
        internal brinoria.objetos.ewlabel ewlabel21N;
        internal brinoria.objetos.ewnumericupdown txtImp00313N;
        internal brinoria.objetos.ewtextbox ewtextbox51;
        /// <summary>
        /// The tab control that txtImp00242_Leave switches. Its page order decides which page sits
        /// at index 1, so reordering its pages changes where that handler sends the user.
        /// </summary>
        internal brinoria.objetos.ewtabcontrol ewtabcontrol2;
        internal brinoria.objetos.ewlabel ewlabel102;
        internal brinoria.objetos.ewnumericupdown txtImp00278N;
        internal brinoria.objetos.ewtextbox ewtextbox17;
        internal brinoria.objetos.ewlabel ewlabel104;
        internal brinoria.objetos.ewnumericupdown txtImp00277N;
        internal brinoria.objetos.ewtextbox ewtextbox19;
        internal brinoria.objetos.ewlabel ewlabel106;
        internal brinoria.objetos.ewnumericupdown txtImp00276N;
        internal brinoria.objetos.ewtextbox ewtextbox21;
        internal brinoria.objetos.ewlabel ewlabel108;
        internal brinoria.objetos.ewnumericupdown txtImp00275N;
        internal brinoria.objetos.ewtextbox ewtextbox23;
        internal brinoria.objetos.ewlabel ewlabel110;
        internal brinoria.objetos.ewnumericupdown txtImp00274N;
        internal brinoria.objetos.ewtextbox ewtextbox25;
        internal brinoria.objetos.ewlabel ewlabel112;
        internal brinoria.objetos.ewnumericupdown txtImp00273N;
        internal brinoria.objetos.ewtextbox ewtextbox27;
        internal brinoria.objetos.ewlabel ewlabel114;
        internal brinoria.objetos.ewnumericupdown txtImp00271N;
        internal brinoria.objetos.ewtextbox ewtextbox29;
        internal brinoria.objetos.ewlabel ewlabel15N;
        internal brinoria.objetos.ewnumericupdown txtImp00270N;
        internal brinoria.objetos.ewtextbox ewtextbox31;
        internal brinoria.objetos.ewlabel ewlabel1;
        /// <summary>
        /// The last rows pair txtImp00254N, txtImp00253N and txtImp00280N with text boxes named txt
        /// plus the same code. Most rows declared just above this use numbered ewtextbox fields
        /// instead.
        /// </summary>
        internal brinoria.objetos.ewnumericupdown txtImp00254N;
        internal brinoria.objetos.ewtextbox txt00254;
        internal brinoria.objetos.ewlabel ewlabel2;
        internal brinoria.objetos.ewnumericupdown txtImp00253N;
        internal brinoria.objetos.ewtextbox txt00253;
        internal brinoria.objetos.ewlabel ewlabel3;
        internal brinoria.objetos.ewnumericupdown txtImp00280N;
        internal brinoria.objetos.ewtextbox txt00280;

        /// <summary> 
        /// Limpiar los recursos que se estén usando.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Both conditions matter. When disposing is false, the call comes from finalization,
            // where other managed objects must not be touched. The components field starts as
            // null, so the null check avoids a NullReferenceException when no container was ever
            // assigned.
            if (disposing && (components != null))
            {
                // Releases the designer container before the base class runs, so the container's
                // cleanup happens while the control itself is still intact.
                components.Dispose();
            }
            // Runs in every case, including when disposing is false, so the base UserControl can
            // release its own resources. Leaving this call out would skip that cleanup.
            base.Dispose(disposing);
        }

#endregion

#pragma warning restore 1591

        /// <summary>
        /// The designer fields are only usable after InitializeComponent. Code added to this
        /// constructor that touches a control must come after that call, or it will meet a null
        /// field.
        /// </summary>
        public Normal()
        {
            //Esta llamada es exigida por el diseñador.
            InitializeComponent();
        }

        /// <summary>
        /// Shared Enter handler. Because it takes the control from sender instead of naming a
        /// field, one method can serve any number of numeric up-downs.
        /// </summary>
        private void numericupdown_Enter(object sender, System.EventArgs e)
        {
            // This direct cast throws InvalidCastException if the handler is attached to any other
            // kind of control. Attach it only to ewnumericupdown instances.
            ewnumericupdown _control = (ewnumericupdown)sender;
            // Selects from position 0 across the full text length, so typing replaces the old
            // value instead of adding to it. For example, with Text "1250" the call is Select(0,
            // 4) and all four characters are highlighted. With an empty Text it becomes Select(0,
            // 0) and selects nothing.
            _control.Select(0, _control.Text.Length);
        }

        /// <summary>
        /// Runs when focus leaves the control it is attached to. It always moves ewtabcontrol2 to
        /// index 1, whichever page was showing, so the user carries on there without clicking the
        /// tab.
        /// </summary>
        private void txtImp00242_Leave(object sender, System.EventArgs e)
        {
            // Index 1 is the second page in zero-based order. If that page is already selected,
            // the assignment leaves the selection where it is.
            this.ewtabcontrol2.SelectedIndex = 1;
        }
    }
}
