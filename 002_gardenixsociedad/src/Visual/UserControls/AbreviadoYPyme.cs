/*
 * A Windows Forms user control that lays out a data-entry form across tab pages inside one tab
 * control, built from labels, text boxes and numeric up-down fields. The fields come in pairs that
 * share a five-digit code, an ewtextbox named txtNNNNN and an ewnumericupdown named txtImpNNNNN.
 * The constructor builds the whole layout through InitializeComponent, which also wires the event
 * handlers. Two handlers shape keyboard entry: one selects all text when a numeric field gains
 * focus, and one moves the user from txtImp00242 to the next tab page at txtImp00260. Dispose
 * releases the component container before the base class tears down the controls.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using brinoria.objetos;
using brinoria.objetos.UserControls;


namespace gardenix.sociedad.Visual.UserControls
{
    public partial class AbreviadoYPyme : UserControl
    {
        /// <summary>
        /// Container for non-control components that InitializeComponent may create. It can stay
        /// null if none are created, which is why Dispose checks it before use.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// One of the tab pages hosted by ewtabcontrol1. Its position in the tab order is set by
        /// InitializeComponent, and txtImp00242_Leave depends on that order when it switches pages
        /// by index.
        /// </summary>
        internal TabPage tpBalanceSituacion;
        internal ewPanelTitulo ewPanelTitulo2;
        internal ewlabel ewlabel22;
        /// <summary>
        /// Paired fields share one code: txtImp00175 holds the amount and txt00175 is its companion
        /// text box. Adding an entry means declaring both halves and placing them in
        /// InitializeComponent.
        /// </summary>
        internal ewnumericupdown txtImp00175;
        internal ewnumericupdown txtImp01002;
        internal ewtextbox txt01002;
        internal ewlabel ewlabel24;
        internal ewnumericupdown txtImp00152;
        internal ewlabel ewlabel25;
        internal ewtextbox txt00152;
        internal ewnumericupdown txtImp00242;
        internal ewlabel ewlabel23;
        internal ewtextbox txt00242;
        internal ewlabel ewlabel20;
        internal ewnumericupdown txtImp01001;
        internal ewnumericupdown txtImp00169;
        internal ewtextbox txt01001;
        internal ewtextbox txt00175;
        internal ewtextbox txt00169;
        internal ewlabel ewlabel26;
        internal ewnumericupdown txtImp00151;
        internal ewlabel ewlabel27;
        internal ewtextbox txt00151;
        internal ewnumericupdown txtImp00241;
        internal ewlabel ewlabel21;
        internal ewtextbox txt00241;
        /// <summary>
        /// Labels named ewParentN sit among the ordinary ewlabelN labels. Apart from the different
        /// name, they are declared the same way here.
        /// </summary>
        internal ewlabel ewParent7;
        internal ewnumericupdown txtImp00193;
        internal ewnumericupdown txtImp00168;
        internal ewtextbox txt00193;
        internal ewtextbox txt00168;
        internal ewlabel ewlabel28;
        internal ewnumericupdown txtImp00150;
        internal ewlabel ewParent8;
        internal ewtextbox txt00150;
        internal ewlabel ewlabel30;
        internal ewlabel ewParent3;
        internal ewlabel ewlabel31;
        internal ewlabel ewlabel16;
        internal ewlabel ewlabel32;
        internal ewnumericupdown txtImp00167;
        internal ewlabel ewlabel33;
        internal ewtextbox txt00167;
        internal ewnumericupdown txtImp00240;
        internal ewnumericupdown txtImp00133;
        internal ewtextbox txt00240;
        internal ewtextbox txt00133;
        internal ewnumericupdown txtImp00191;
        internal ewlabel ewlabel17;
        internal ewtextbox txt00191;
        internal ewlabel ewlabel14;
        internal ewlabel ewParent4;
        internal ewnumericupdown txtImp00161;
        internal ewtextbox txt00161;
        internal ewnumericupdown txtImp00127;
        internal ewtextbox txt00127;
        internal ewlabel ewlabel15;
        internal ewlabel ewParent6;
        internal ewnumericupdown txtImp00160;
        internal ewtextbox txt00160;
        internal ewnumericupdown txtImp00126;
        internal ewtextbox txt00126;
        internal ewlabel ewParent2;
        internal ewlabel ewlabel10;
        internal ewnumericupdown txtImp00110;
        internal ewtextbox txt00110;
        internal ewnumericupdown txtImp00125;
        internal ewtextbox txt00125;
        internal ewlabel ewlabel11;
        internal ewlabel ewlabel8;
        internal ewnumericupdown txtImp00106;
        internal ewtextbox txt00106;
        internal ewnumericupdown txtImp00119;
        internal ewtextbox txt00119;
        internal ewlabel ewlabel9;
        internal ewlabel ewParent5;
        internal ewlabel ewlabel4;
        internal ewlabel ewlabel5;
        internal ewlabel ewlabel3;
        internal ewlabel ewlabel2;
        internal ewnumericupdown txtImp00102;
        internal ewtextbox txt00102;
        internal ewnumericupdown txtImp00118;
        internal ewtextbox txt00118;
        internal ewlabel ewParent1;
        internal ewPanelTitulo ewPanelTitulo1;
        /// <summary>
        /// The second tab page field, declared after the balance page. The numeric fields from
        /// txtImp00269 down to txtImp00260 follow this declaration, among them txtImp00260, the
        /// focus target of txtImp00242_Leave.
        /// </summary>
        internal TabPage tpPerdidasYGanancias1;
        internal ewnumericupdown txtImp00269;
        internal ewtextbox txt00269;
        internal ewlabel ewParent15;
        internal ewnumericupdown txtImp00268;
        internal ewtextbox txt00268;
        internal ewlabel ewlabel39;
        internal ewnumericupdown txtImp00267;
        internal ewtextbox txt00267;
        internal ewlabel ewlabel41;
        internal ewnumericupdown txtImp00266;
        internal ewtextbox txt00266;
        internal ewlabel ewParent14;
        internal ewnumericupdown txtImp00265;
        internal ewtextbox txt00265;
        internal ewlabel ewlabel45;
        internal ewnumericupdown txtImp00264;
        internal ewtextbox txt00264;
        internal ewlabel ewParent13;
        internal ewlabel ewlabel48;
        internal ewnumericupdown txtImp00278;
        internal ewtextbox txt00278;
        internal ewnumericupdown txtImp00263;
        internal ewtextbox txt00263;
        internal ewlabel ewParent12;
        internal ewlabel ewlabel50;
        internal ewnumericupdown txtImp00277;
        internal ewtextbox txt00277;
        internal ewnumericupdown txtImp00763;
        internal ewtextbox txt00763;
        internal ewlabel ewlabel51;
        internal ewlabel ewlabel52;
        internal ewnumericupdown txtImp00276;
        internal ewtextbox txt00276;
        internal ewnumericupdown txtImp00762;
        internal ewtextbox txt00762;
        internal ewlabel ewlabel53;
        internal ewlabel ewlabel54;
        internal ewnumericupdown txtImp00275;
        internal ewtextbox txt00275;
        internal ewnumericupdown txtImp00262;
        internal ewtextbox txt00262;
        internal ewlabel ewParent11;
        internal ewlabel ewlabel56;
        internal ewnumericupdown txtImp00274;
        internal ewtextbox txt00274;
        internal ewnumericupdown txtImp00761;
        internal ewtextbox txt00761;
        internal ewlabel ewlabel57;
        internal ewlabel ewlabel58;
        internal ewnumericupdown txtImp00273;
        internal ewtextbox txt00273;
        internal ewnumericupdown txtImp00760;
        internal ewtextbox txt00760;
        internal ewlabel ewlabel59;
        internal ewlabel ewlabel60;
        internal ewnumericupdown txtImp00271;
        internal ewtextbox txt00271;
        internal ewnumericupdown txtImp00261;
        internal ewtextbox txt00261;
        internal ewlabel ewParent10;
        internal ewlabel ewParent16;
        internal ewlabel ewlabel63;
        internal ewlabel ewlabel64;
        internal ewlabel ewlabel65;
        internal ewlabel ewlabel66;
        internal ewnumericupdown txtImp00270;
        internal ewtextbox txt00270;
        internal ewnumericupdown txtImp00260;
        internal ewtextbox txt00260;
        internal ewlabel ewParent9;
        /// <summary>
        /// Third tab page field. Its entries use codes from 00253 to 00323 plus 00709 and 00710,
        /// and they are declared in mostly descending code order.
        /// </summary>
        internal TabPage tpPerdidasYGananciasII;
        internal ewlabel ewlabel90;
        internal ewlabel ewlabel91;
        internal ewlabel ewlabel92;
        internal ewlabel ewlabel93;
        /// <summary>
        /// The tab control whose SelectedIndex txtImp00242_Leave sets. Index 1 means the second
        /// page in the control's own page collection, whatever order the field declarations show.
        /// </summary>
        internal ewtabcontrol ewtabcontrol1;
        internal ewlabel ewlabel1;
        internal ewnumericupdown txtImp00254;
        internal ewtextbox txt00254;
        internal ewlabel ewlabel6;
        internal ewnumericupdown txtImp00253;
        internal ewtextbox txt00253;
        internal ewlabel ewParent280;
        internal ewnumericupdown txtImp00280;
        internal ewtextbox txt00280;
        internal ewlabel ewlabel18;
        internal ewnumericupdown txtImp00709;
        internal ewtextbox txt00709;
        internal ewlabel ewlabel13;
        internal ewnumericupdown txtImp00283;
        internal ewtextbox txt00283;
        internal ewlabel ewlabel12;
        internal ewnumericupdown txtImp00282;
        internal ewtextbox txt00282;
        internal ewlabel ewlabel29;
        internal ewnumericupdown txtImp00281;
        internal ewtextbox txt00281;
        internal ewlabel ewParent279;
        internal ewnumericupdown txtImp00279;
        internal ewtextbox txt00279;
        internal ewlabel ewlabel68;
        internal ewlabel ewlabel70;
        internal ewnumericupdown txtImp00323;
        internal ewtextbox txt00323;
        internal ewlabel ewlabel72;
        internal ewnumericupdown txtImp00322;
        internal ewtextbox txt00322;
        internal ewlabel ewlabel74;
        internal ewnumericupdown txtImp00321;
        internal ewtextbox txt00321;
        internal ewlabel ewParent28;
        internal ewnumericupdown txtImp00320;
        internal ewtextbox txt00320;
        internal ewlabel ewlabel78;
        internal ewnumericupdown txtImp00319;
        internal ewtextbox txt00319;
        internal ewlabel ewlabel80;
        internal ewnumericupdown txtImp00318;
        internal ewtextbox txt00318;
        internal ewnumericupdown txtImp00317;
        internal ewtextbox txt00317;
        internal ewlabel ewlabel83;
        internal ewnumericupdown txtImp00316;
        internal ewtextbox txt00316;
        internal ewlabel ewlabel85;
        internal ewnumericupdown txtImp00315;
        internal ewtextbox txt00315;
        internal ewlabel ewParent27;
        internal ewnumericupdown txtImp00314;
        internal ewtextbox txt00314;
        internal ewlabel ewParent26;
        internal ewnumericupdown txtImp00313;
        internal ewtextbox txt00313;
        internal ewnumericupdown txtImp00308;
        internal ewtextbox txt00308;
        internal ewlabel ewlabel69;
        internal ewnumericupdown txtImp00307;
        internal ewtextbox txt00307;
        internal ewlabel ewlabel71;
        internal ewnumericupdown txtImp00306;
        internal ewtextbox txt00306;
        internal ewlabel ewParent25;
        internal ewnumericupdown txtImp00305;
        internal ewtextbox txt00305;
        internal ewlabel ewlabel75;
        internal ewnumericupdown txtImp00304;
        internal ewtextbox txt00304;
        internal ewlabel ewParent24;
        internal ewnumericupdown txtImp00303;
        internal ewtextbox txt00303;
        internal ewlabel ewlabel79;
        internal ewnumericupdown txtImp00302;
        internal ewtextbox txt00302;
        internal ewlabel ewlabel81;
        internal ewnumericupdown txtImp00301;
        internal ewtextbox txt00301;
        internal ewlabel ewParent23;
        internal ewnumericupdown txtImp00300;
        internal ewtextbox txt00300;
        internal ewlabel ewlabel84;
        internal ewnumericupdown txtImp00299;
        internal ewtextbox txt00299;
        internal ewlabel ewlabel86;
        internal ewnumericupdown txtImp00298;
        internal ewtextbox txt00298;
        internal ewlabel ewParent22;
        internal ewnumericupdown txtImp00297;
        internal ewtextbox txt00297;
        internal ewlabel ewParent21;
        internal ewlabel ewParent20;
        internal ewnumericupdown txtImp00710;
        internal ewtextbox txt00710;
        internal ewlabel ewlabel35;
        internal ewnumericupdown txtImp00293;
        internal ewtextbox txt00293;
        internal ewlabel ewlabel36;
        internal ewnumericupdown txtImp00292;
        internal ewtextbox txt00292;
        internal ewlabel ewParent19;
        internal ewnumericupdown txtImp00291;
        internal ewtextbox txt00291;
        internal ewlabel ewlabel40;
        internal ewnumericupdown txtImp00290;
        internal ewtextbox txt00290;
        internal ewlabel ewlabel42;
        internal ewnumericupdown txtImp00289;
        internal ewtextbox txt00289;
        internal ewlabel ewParent18;
        internal ewnumericupdown txtImp00288;
        internal ewtextbox txt00288;
        internal ewlabel ewParent17;
        internal ewnumericupdown txtImp00287;
        internal ewtextbox txt00287;

        /// <summary>
        /// After construction every field above refers to a live control, so no code may use those
        /// fields before InitializeComponent has run.
        /// </summary>
        public AbreviadoYPyme()
        {
            // Creates the child controls, assigns them to the internal fields, adds them to their
            // tab pages and panels, and attaches handlers such as numericupdown_Enter and
            // txtImp00242_Leave.
            InitializeComponent();
        }

        /// <summary>
        /// Shared Enter handler for numeric fields. Selecting the whole text means the first
        /// keystroke replaces the shown value instead of being added to it, so the user does not
        /// have to clear a zero or an old amount first.
        /// </summary>
        private void numericupdown_Enter(object sender, EventArgs e)
        {
            // The cast assumes the handler is attached only to ewnumericupdown controls. Attaching
            // it to any other control type would throw InvalidCastException when that control
            // gains focus.
            ewnumericupdown textbox = (ewnumericupdown)sender;
            // Starts the selection at character 0 and makes it as long as the current text. For a
            // field showing "1.250,00" that is 8 characters, so the whole value is selected. For
            // an empty text the length is 0 and nothing is selected.
            textbox.Select(0, textbox.Text.Length);
        }

        /// <summary>
        /// Leave handler for txtImp00242 that carries keyboard entry onto the next page. Normal tab
        /// order cannot move focus into a page that is not shown, so without this handler tabbing
        /// out of that field would stay on the current page.
        /// </summary>
        private void txtImp00242_Leave(object sender, EventArgs e)
        {
            // The page switch has to come first. A control on a hidden tab page is not visible, so
            // it cannot take focus, and calling Focus before the switch would have no effect.
            ewtabcontrol1.SelectedIndex = 1;
            // Once page index 1 is shown, focus goes to txtImp00260. If that field is not on the
            // selected page, Focus returns false and focus does not move there.
            txtImp00260.Focus();
        }

        /// <summary>
        /// Standard disposal path for a designer-built control. disposing is true when called
        /// through Dispose() and false when called from a finalizer, and only in the first case may
        /// other managed objects be touched.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Both checks are needed: components must not be touched on the finalizer path, and it
            // is null when the designer created no components.
            if (disposing && components != null)
            {
                // Disposes everything registered in the container, which holds components other
                // than the child controls.
                components.Dispose();
            }
            // The base UserControl disposes the child controls, which include every field above,
            // and releases the window handle. It must always be called, including when disposing
            // is false.
            base.Dispose(disposing);
        }
    }
}
