/*
 * Edits a purchase delivery note. Every constructor ends in frmDocCompraAlbaran_Constructor, which
 * builds the form, creates an ewDocCompraALBARAN bound to this form if none was passed in, and
 * points navigation at the header table joined to its lines for the current company. It then loads
 * the screen profile. The read-only check adds one rule to the base one: the form locks when the
 * note carries an invoice reference. Event subscription detaches before attaching, and the
 * handlers here are empty.
 */
using brinoria.db;
using brinoria.ewbase;
using brinoria.@global;
using brinoria.interficies;
using brinoria.reports;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace brinoria.docscompra.Forms
{
    public class frmDocCompraAlbaran : frmDocCompra, IFormReadOnlyFactura
    {
        #region "Properties"
        /// <summary>
        /// True only when the base rule left the form editable and the invoice check locked it, as
        /// set by _Controles_En_Formulario_De_Solo_Lectura.
        /// </summary>
        public bool _ReadOnlyAlbaranFacturado { get { return _lReadOnlyAlbaranFacturado; } set { _lReadOnlyAlbaranFacturado = value; } }
        #endregion
        private bool _lOk = false;
        private bool _lReadOnlyAlbaranFacturado = false;
        private System.ComponentModel.IContainer components;
        public frmDocCompraAlbaran() { frmDocCompraAlbaran_Constructor(); }
        /// <summary>
        /// tcPantalla is not read; only _Mantener_Ejecucion is cleared before the shared setup
        /// runs.
        /// </summary>
        public frmDocCompraAlbaran(string tcPantalla) { _Mantener_Ejecucion = false; frmDocCompraAlbaran_Constructor(); }
        public frmDocCompraAlbaran(int tnCodigo) { frmDocCompraAlbaran_Constructor(tnCodigo); }
        public frmDocCompraAlbaran(ewDocCompraALBARAN toewDocCompraALBARAN)
        {
            // Assigned before the shared setup so its null check keeps this document instead of
            // creating a new one.
            _Documento = toewDocCompraALBARAN;
            frmDocCompraAlbaran_Constructor();
        }
        private void frmDocCompraAlbaran_Constructor(int tnCodigo = 0)
        {
            InitializeComponent();

            if (_Documento == null) _Documento = new ewDocCompraALBARAN(this);
            // Records are ordered and keyed by company, supplier and note number.
            _Documento._Navegacion._Clave = "C.EMPRESA,C.PROVEEDOR,C.NUMERO";
            // Limits navigation to the company held in the global wc_empresa variable.
            _Documento._Navegacion._Condicion = "C.EMPRESA='" + Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")) + "'";
            _Documento._Navegacion._DataBase = "";
            _Documento._Navegacion._Tabla = DB.SQLDatabase("GESTION", "C_ALBCOM") + " C ";
            // An inner join yields one row per line, so a note with three lines gives three joined
            // rows, and a note with no lines gives none.
            _Documento._Navegacion._Tabla += " INNER JOIN " + DB.SQLDatabase("GESTION", "D_ALBCOM") + " D on C.EMPRESA=D.EMPRESA AND C.NUMERO=D.NUMERO AND C.PROVEEDOR=d.PROVEEDOR ";
            _lGestion = false;
            _Pantalla = "albacom";
            _Modulo = "2";
            // tnCodigo is 0 unless the int constructor supplied a code; the load result is kept in
            // _lOk.
            _lOk = frm_Perfil_Load(tnCodigo);
        }

        public override bool _Controles_En_Formulario_De_Solo_Lectura()
        {
            bool ret = base._Controles_En_Formulario_De_Solo_Lectura();
            // For example, if the base returns false and the invoice field is "F1", the form
            // becomes read-only and the flag is true. If the base already returns true, the flag
            // is reset to false. A null document also counts as read-only.
            if (!ret)
                _lReadOnlyAlbaranFacturado = ret = _Documento == null || !String.IsNullOrWhiteSpace(_Documento._Cabecera._Factura);
            else
                _lReadOnlyAlbaranFacturado = false;
            return ret;
        }

        #region "Form Pantallas Inicio"
        protected override void _Cargar_Pantallas_Inicio()
        {
        }
        #endregion



        #region Events Form

        protected override void Suscripcion_Eventos()
        {
            // Detaching first keeps repeated calls from attaching each handler twice; removing a
            // delegate that was never attached does nothing.
            CancelarSuscripcion_Eventos();
            ewDocCompraALBARAN _WrpDoc = (ewDocCompraALBARAN)_Documento;
            _WrpDoc._Event_Camps_Cab_Change += new ewDocCompraALBARAN._Event_Camps_Cab_Change_Handler(_Events_DocVen__Event_Camps_Cab_Change);
            _WrpDoc._Event_Camps_Lin_Change += new ewDocCompraALBARAN._Event_Camps_Lin_Change_Handler(_Events_DocVen__Event_Camps_Lin_Change);
            _WrpDoc._Event_Camps_Pie_Change += new ewDocCompraALBARAN._Event_Camps_Pie_Change_Handler(_Events_DocVen__Event_Camps_Pie_Change);
            _WrpDoc._Event_Camps_Lin_Focus_Change += new ewDocCompraALBARAN._Event_Camps_Lin_Focus_Change_Handler(_Events_DocVen__Event_Camps_Lin_Focus_Change);
            _WrpDoc._Event_Refrescar_Form += new ewDocCompraALBARAN._Event_Refrescar_Form_Handler(_Events_DocVen__Event_Refrescar_Form);
        }
        protected override void CancelarSuscripcion_Eventos()
        {
            ewDocCompraALBARAN _WrpDoc = (ewDocCompraALBARAN)_Documento;
            _WrpDoc._Event_Camps_Cab_Change -= new ewDocCompraALBARAN._Event_Camps_Cab_Change_Handler(_Events_DocVen__Event_Camps_Cab_Change);
            _WrpDoc._Event_Camps_Lin_Change -= new ewDocCompraALBARAN._Event_Camps_Lin_Change_Handler(_Events_DocVen__Event_Camps_Lin_Change);
            _WrpDoc._Event_Camps_Pie_Change -= new ewDocCompraALBARAN._Event_Camps_Pie_Change_Handler(_Events_DocVen__Event_Camps_Pie_Change);
            _WrpDoc._Event_Camps_Lin_Focus_Change -= new ewDocCompraALBARAN._Event_Camps_Lin_Focus_Change_Handler(_Events_DocVen__Event_Camps_Lin_Focus_Change);
            _WrpDoc._Event_Refrescar_Form -= new ewDocCompraALBARAN._Event_Refrescar_Form_Handler(_Events_DocVen__Event_Refrescar_Form);
        }
        private void _Events_DocVen__Event_Camps_Cab_Change(CampsDocCompraCab teCampo, ewCampo toewCampo)
        {
        }
        private void _Events_DocVen__Event_Camps_Lin_Change(CampsDocCompraLin teCampo, object toLinia, ewCampo toewCampo)
        {
        }
        private void _Events_DocVen__Event_Camps_Pie_Change(CampsDocCompraPie teCampo, ewCampo toewCampo)
        {
        }
        private void _Events_DocVen__Event_Camps_Lin_Focus_Change(CampsDocCompraLin teColumna, object toLinia, int tnNumLinAnterior, int tnNumLinActual, bool tlSituar)
        {
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            // The designer container is released only on an explicit dispose, not from a
            // finalizer.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Text = "frmDocCompraAlbaran";
            this.Name = "frmDocCompraAlbaran";
        }
    }

}
