/*
 * A dialog for choosing the mandate linked to a sales document or to a client. The constructors
 * store the source, which is either a dynamic document or a Cliente, along with the form kind. On
 * Load, _Refresh sets up the txtMandatos lookup with a bank, a client code and a validity filter,
 * and locks the inputs in read-only mode. The radio buttons switch the lookup's _Vigencia, and a
 * code change shows that mandate's end date. Accepting copies the chosen code into _Mandato, which
 * the caller reads afterwards.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace brinoria.formul.Forms
{
    public partial class frmMandatoDoc : FormDialog
    {
        /// <summary>
        /// Late-bound, so members are resolved at runtime. The code reads _Cabecera (_Mandato,
        /// _Banc_Cli, _CliFinal, _Cliente, _oCliente) and, for invoices, _Solo_Lectura and _Asi.
        /// </summary>
        private dynamic _oDocumento { get; set; }
        private brinoria.cliente.Cliente _oCliente { get; set; }

        /// <summary>
        /// -1 means no bank was given, and _Refresh then falls back to the client's default bank.
        /// </summary>
        private int _nBanc_Cli = -1;

        /// <summary>
        /// The code held when the form opened; on accept it is compared with the current code to
        /// decide whether to ask for confirmation.
        /// </summary>
        private string _cMandatoInicial = string.Empty;
        private _Tipo_Formulario_Mandato _eFormulario { get; set; }

        private bool _lModoConsulta { get; set; }

        public dynamic _Documento { get => _oDocumento; set => _oDocumento = value; }

        public brinoria.cliente.Cliente _Cliente { get => _oCliente; set => _oCliente = value; }

        public bool _ModoConsulta { get => _lModoConsulta; set => _lModoConsulta = value; }

        public string _Mandato { get => _cMandato; set => _cMandato = value; }

        public enum _Tipo_Formulario_Mandato
        {
            Indeterminado = 0,
            AlbaranVenta = 1,
            FacturaVenta = 2,
            Cuota = 3
        }

        /// <summary>
        /// The result read by the caller; it changes only in the constructor and on an accepted
        /// click.
        /// </summary>
        private string _cMandato = "";

        public frmMandatoDoc()
        {
            InitializeComponent();
            this._Pantalla = "MANDDOCVEN";
        }

        /// <summary>
        /// 1, 2 and 3 map to the enum; any other value leaves Indeterminado (0), which adds no
        /// title suffix and skips the confirmation on accept.
        /// </summary>
        public frmMandatoDoc(dynamic toDocVenta, int tnFormulario = 1) : this()
        {
            this._oDocumento = toDocVenta;
            switch (tnFormulario)
            {
                case 1:
                    this._eFormulario = _Tipo_Formulario_Mandato.AlbaranVenta;
                    break;
                case 2:
                    this._eFormulario = _Tipo_Formulario_Mandato.FacturaVenta;
                    break;
                case 3:
                    this._eFormulario = _Tipo_Formulario_Mandato.Cuota;
                    break;
            }

            // Read-only applies only to invoices that are read-only or have a non-blank _Asi;
            // because && short-circuits, other kinds never read those members.
            this._lModoConsulta = this._eFormulario == _Tipo_Formulario_Mandato.FacturaVenta && (this._Documento._Solo_Lectura || !string.IsNullOrWhiteSpace(this._Documento._Asi));
            if (this._Documento != null)
            {
                _cMandatoInicial = this._Documento._Cabecera._Mandato;
                _Mandato = this._Documento._Cabecera._Mandato;
            }
        }

        /// <summary>
        /// Client mandate for a fee, always editable and tied to the given bank.
        /// </summary>
        public frmMandatoDoc(brinoria.cliente.Cliente toCliente, int tnBanc_Cli) : this()
        {
            this._oCliente = toCliente;
            this._eFormulario = _Tipo_Formulario_Mandato.Cuota;
            this._lModoConsulta = false;
            this._nBanc_Cli = tnBanc_Cli;
        }

        /// <summary>
        /// Leaves _nBanc_Cli at -1, so the client's default bank is used.
        /// </summary>
        public frmMandatoDoc(brinoria.cliente.Cliente toCliente) : this()
        {
            this._oCliente = toCliente;
            this._eFormulario = _Tipo_Formulario_Mandato.Cuota;
            this._lModoConsulta = false;
        }

        private void frmMandatoDoc_Load(object sender, EventArgs e)
        {
            _MostrarAccesoFavoritos = false;
            this._Refresh();
        }

        /// <summary>
        /// Precedence is the header's _CliFinal, then the client's "clifinal" field, then the
        /// header's _Cliente. For example, a blank _CliFinal with clifinal "C2" gives "C2".
        /// </summary>
        private string ClienteMandato()
        {
            return !string.IsNullOrWhiteSpace(this._Documento._Cabecera._CliFinal) ? this._Documento._Cabecera._CliFinal : (!string.IsNullOrWhiteSpace(this._Documento._Cabecera._oCliente._Campo("clifinal")) ? this._Documento._Cabecera._oCliente._Campo("clifinal") : this._Documento._Cabecera._Cliente);
        }

        /// <summary>
        /// The document branch returns early, so the client setup below runs only when no document
        /// was passed.
        /// </summary>
        private void _Refresh()
        {
            if (this._Documento != null)
            {
                if (!string.IsNullOrWhiteSpace(this._Documento._Cabecera._Mandato))
                {
                    this.Text = "Ver mandato";
                }
                txtMandatos._Banc_Cli = this._Documento._Cabecera._Banc_Cli;
                txtMandatos._Cliente = ClienteMandato();
                txtMandatos._Codigo = this._Documento._Cabecera._Mandato;
                // 0 matches the Vigentes radio, which the designer checks by default.
                txtMandatos._Vigencia = 0;
                switch (this._eFormulario)
                {
                    case _Tipo_Formulario_Mandato.AlbaranVenta:
                        // Appends to the title on each call; Load calls this once.
                        ewRecuadro1._Titulo += " al albarán de venta";
                        break;
                    case _Tipo_Formulario_Mandato.FacturaVenta:
                        ewRecuadro1._Titulo += " a la factura de venta";
                        break;
                }
                txtMandatos._ReadOnly = _lModoConsulta;
                ewradionovigentes.Enabled = !_lModoConsulta;
                ewradiovigentes.Enabled = !_lModoConsulta;
                ewradiotodos.Enabled = !_lModoConsulta;
                btDocAceptar1.Enabled = !_lModoConsulta;

                return;
            }

            // Por defecto seleccionamos el banco predeterminado del cliente.
            if (_nBanc_Cli == -1)
            {
                // With a null client the dictionary is null, and the lookup keeps the bank set in
                // the designer (-1).
                Dictionary<string, dynamic> dicBancoPredeterminado = this._Cliente?._Banco_Predeterminado();
                if (dicBancoPredeterminado != null && dicBancoPredeterminado.ContainsKey("codigo"))
                {
                    txtMandatos._Banc_Cli = Convert.ToInt32(dicBancoPredeterminado["codigo"]);
                }
            }
            else
            {
                txtMandatos._Banc_Cli = _nBanc_Cli;
            }

            txtMandatos._Cliente = this._Cliente?._Codigo;
            txtMandatos._Vigencia = 0;
            txtMandatos._ReadOnly = this._lModoConsulta;
            ewradionovigentes.Enabled = !this._lModoConsulta;
            ewradiovigentes.Enabled = !this._lModoConsulta;
            ewradiotodos.Enabled = !this._lModoConsulta;
            btDocAceptar1.Enabled = !this._lModoConsulta;
        }

        /// <summary>
        /// Boton aceptar
        /// </summary>
        private void BtDocAceptar1_Click(object sender, EventArgs e)
        {
            // Defaults to Yes, so an unchanged code or another form kind is assigned without a
            // prompt.
            DialogResult eMessageResult = DialogResult.Yes;

            // Mostrar mensaje si se modifica el mandato o se añade uno nuevo.
            if (this._cMandatoInicial != txtMandatos._Codigo && (_eFormulario == _Tipo_Formulario_Mandato.AlbaranVenta ||
                (_eFormulario == _Tipo_Formulario_Mandato.FacturaVenta && !this._Documento._Solo_Lectura &&
                 string.IsNullOrWhiteSpace(this._Documento._Asi))))
            {
                // The default button is No; answering No leaves _Mandato as it was.
                eMessageResult = this._MessageBox("¿Desea guardar el mandato?", MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                    MessageBoxDefaultButton.Button2, DialogResult.Cancel);
            }

            if (eMessageResult == DialogResult.Yes)
            {
                this._Mandato = txtMandatos._Codigo;
            }
        }

        private void Ewradiovigentes_CheckedChanged(object sender, EventArgs e)
        {
            this.txtMandatos._Vigencia = 0;
        }

        private void Ewradionovigentes_CheckedChanged(object sender, EventArgs e)
        {
            this.txtMandatos._Vigencia = 1;
        }

        private void Ewradiotodos_CheckedChanged(object sender, EventArgs e)
        {
            this.txtMandatos._Vigencia = 2;
        }

        /// <summary>
        /// Looks up mandates for the lookup's current client, filtered by the code with -1, and
        /// takes the first match. A blank code or no match clears the date; otherwise it shows as
        /// dd/MM/yyyy.
        /// </summary>
        private void TxtMandatos__Codigo_Cambiado()
        {
            DateTime? dFechaFin = null;
            if (!string.IsNullOrWhiteSpace(this.txtMandatos._Codigo))
            {
                brinoria.cliente.Mandatos mandatos = new brinoria.cliente.Mandatos(this.txtMandatos._Cliente);
                List<brinoria.cliente.Mandatos.Mandato> lstMandato = mandatos._Filter(txtMandatos._Codigo, -1);
                if (lstMandato.Count > 0)
                    dFechaFin = lstMandato[0]._Fecha_Fin;
            }
            this.ewtxtfecha.Text = dFechaFin == null ? string.Empty : Convert.ToDateTime(dFechaFin).ToString("dd/MM/yyyy");
        }
    }
}
