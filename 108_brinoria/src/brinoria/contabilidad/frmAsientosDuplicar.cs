/*
 * Lets the user pick an existing accounting entry and a target date, then hands both to an
 * AsientosDuplicar object that checks whether the entry can be duplicated. The caller must set
 * _AsientoDuplicar, including its _oAsiento, before the form loads. If a number is already set,
 * OnLoad preloads that entry. The source entry is loaded from a browser selection or from a number
 * typed into the field, both through LoadAsiento, which records the loaded number on the
 * duplicator. The date is checked when the date field loses focus and again on accept, and any
 * failed check keeps the dialog open.
 */
using brinoria.contabilidad;
using brinoria.db;
using brinoria.functions;
using brinoria.global;
using brinoria.interficies;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace brinoria.contabilidad
{
    public class frmAsientosDuplicar : brinoria.formul.Forms.FormDialog
    {
        /// <summary>
        /// Holds the duplication state shared with the caller; OnLoad and every handler dereference
        /// it and its _oAsiento without null checks.
        /// </summary>
        public AsientosDuplicar _AsientoDuplicar
        {
            get { return _oAsientoDuplicar; }
            set { _oAsientoDuplicar = value; }
        }
        private AsientosDuplicar _oAsientoDuplicar;

        /// <summary>
        /// Read once from global variables when the form is built; they decide which columns and
        /// joins the entry browser query includes.
        /// </summary>
        bool llDivisaVenta = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_divisaventa"));
        bool llDivisaCompra = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_divisacompra"));
        bool llSecundar = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_secundar"));
        /// <summary>
        /// Stays null until the browser first opens; it then keeps the designer's column titles so
        /// later openings rebuild the titles from this base instead of appending again.
        /// </summary>
        private string lcTitulosBase;

        private IContainer components;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelAsientoOrigen;
        private brinoria.objetos.ewlabel ewlblAsientoOrigen;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelAsientoDestino;
        private brinoria.objetos.ewlabel ewlblFechaDestino;
        private brinoria.objetos.ewlabel ewlblDescripcion;
        private brinoria.objetos.ewdate ewFechaDestino;
        private brinoria.txtbox.UserControls.txtAsiento txtAsientoOrigen;

        public frmAsientosDuplicar()
        {
            InitializeComponent();

            if (!DesignMode)
            {
                _MostrarCrearAccesoDirecto = false;
                _MostrarAccesoFavoritos = false;
                _MostrarGestionAccesos = false;
            }

            // Runs after InitializeComponent, so it overrides the designer's true value and limits
            // the browser to a single selection.
            txtAsientoOrigen._Consultar_Usuario_Seleccion_Multiple = false;
            txtAsientoOrigen._btBrowser._Click_Before += new brinoria.botones.btBrowser._Click_Before_Handler(this._btBrowser__Click_Before);
            txtAsientoOrigen._btBrowser._Click_After += new brinoria.botones.btBrowser._Click_After_Handler(this._btBrowser__Click_After);
        }

        /// <summary>
        /// Only an accepted browser selection loads the entry; its code is converted to the entry
        /// number.
        /// </summary>
        private void _btBrowser__Click_After(bool tlAceptar)
        {
            if (tlAceptar)
            {
                LoadAsiento(Convert.ToInt32(txtAsientoOrigen._btBrowser._Codigo));
            }
        }

        /// <summary>
        /// Runs before each browser opening. When an entry is already loaded, its lines are
        /// validated first; otherwise tlOk is set to true. The query is then rebuilt from scratch
        /// on every call.
        /// </summary>
        private void _btBrowser__Click_Before(ref bool tlOk)
        {
            if (_oAsientoDuplicar._oAsiento._Numero > 0)
                ((Asientos)_oAsientoDuplicar._oAsiento)._ValidacionesLineasAsiento();
            else
                tlOk = true;


            // Currency columns and the currency join are added when either the sales or the
            // purchase currency flag is on.
            bool llDivisa = llDivisaVenta || llDivisaCompra;
            // Shows the currency name followed by its symbol in parentheses, or its abbreviation
            // when the symbol is empty, or the name alone when both are empty.
            string lcDESCRIPCIONDIVISA = "RTRIM(LTRIM(m.nombre)) + (case when m.SIMBOLO <> '' then ' ("
            + "' + RTRIM(LTRIM(m.SIMBOLO)) + ')' else (case when m.ABREV <> '' then ' (' + RTRIM(LTRIM(m.ABREV)) + ')' else '' end) end)"
            + " as DIVISA";
            string lcSQLJOINMON = " LEFT JOIN " + DB.SQLDatabase("gestion", "moneda") + " as m ON a.divisa=m.codigo ";
            txtAsientoOrigen._btBrowser._Campos = "a.NUMERO, a.FECHA, a.CUENTA, a.DEFINICION";
            if (llDivisa)
                txtAsientoOrigen._btBrowser._Campos += ", a.DEBE, a.DEBEDIV, a.HABER, a.HABERDIV, " + lcDESCRIPCIONDIVISA + ", a.CAMBIO ";
            else
                txtAsientoOrigen._btBrowser._Campos += ", a.DEBE, a.HABER";

            txtAsientoOrigen._btBrowser._Campos += ", a.REFERENCIA, c.NOMBRE As NOMBRE, a.CONTRAPAR, ccontra.NOMBRE as NOMBRECONTRAPAR, ";
            if (llSecundar)
            {
                // Yields a bit that is 1 when at least one row in otrasien shares the entry's asi
                // value; the obs column below does the same against obserasi.
                txtAsientoOrigen._btBrowser._Campos += "cast(case when(select count(asi) from " + DB.SQLDatabase("otrasien") + " where asi = a.asi) = 0 then 0 else 1 end as bit) as pa, ";
            }
            txtAsientoOrigen._btBrowser._Campos += "cast(case when (select count(asi) from " + DB.SQLDatabase("obserasi") + " where asi = a.asi) = 0 then 0 else 1 end as bit) as obs ";

            // Caching the base titles keeps repeated openings from producing ever longer title
            // lists.
            if (lcTitulosBase == null)
                lcTitulosBase = txtAsientoOrigen._btBrowser._Titulos_Campos;
            if (llSecundar)
                txtAsientoOrigen._btBrowser._Titulos_Campos = lcTitulosBase + ", Referencia, Nombre cuenta, Contrapartida, Definición contrapartida, Planes analíticos, Observaciones ";
            else
                txtAsientoOrigen._btBrowser._Titulos_Campos = lcTitulosBase + ", Referencia, Nombre cuenta, Contrapartida, Definición contrapartida, Observaciones ";

            txtAsientoOrigen._btBrowser._Tabla = "ASIENTOS as a Left Join " + DB.SQLDatabase("CUENTAS") + " c on a.CUENTA = c.CODIGO" +
                " Left Join " + DB.SQLDatabase("CUENTAS") + " ccontra on a.CONTRAPAR = ccontra.CODIGO ";
            if (llDivisa)
                txtAsientoOrigen._btBrowser._Tabla += lcSQLJOINMON;

            txtAsientoOrigen._btBrowser._OrderBy = "a.FECHA desc, a.NUMERO desc, a.LINEA";
            txtAsientoOrigen._btBrowser._Campo_Predet = "DEFINICION";
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // The entry loads only when the preset number is positive and existeAsiento finds it
            // for the entry's company.
            if (_AsientoDuplicar._Numero > 0 && _oAsientoDuplicar.existeAsiento(_oAsientoDuplicar._oAsiento._Empresa, _AsientoDuplicar._Numero, "GESTION"))
            {
                _oAsientoDuplicar._oAsiento._Numero = _AsientoDuplicar._Numero;
                _oAsientoDuplicar._oAsiento._Load();

                RefrescarDatos();
            }
        }

        /// <summary>
        /// Keeps the text field and the duplicator's own number in step with the loaded entry.
        /// </summary>
        private void RefrescarDatos()
        {
            txtAsientoOrigen._Codigo = _oAsientoDuplicar._oAsiento._Numero.ToString();
            _oAsientoDuplicar._Numero = _oAsientoDuplicar._oAsiento._Numero;
        }

        /// <summary>
        /// Any loaded number or lines are unloaded first. If the new number is not positive or not
        /// found, the entry stays empty rather than keeping the previous one.
        /// </summary>
        private void LoadAsiento(int tnNumero)
        {
            if (_oAsientoDuplicar._oAsiento._Numero > 0 || _oAsientoDuplicar._oAsiento._Lineas.Count > 0)
            {
                _oAsientoDuplicar._oAsiento._DescargarDatos();
            }

            if (tnNumero > 0 && _oAsientoDuplicar.existeAsiento(_oAsientoDuplicar._oAsiento._Empresa, tnNumero, "GESTION"))
            {
                _oAsientoDuplicar._oAsiento._Numero = tnNumero;
                _oAsientoDuplicar._oAsiento._Load();

                RefrescarDatos();
            }
        }

        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            // Drops the time of day so that only the calendar date is checked and stored.
            DateTime ldFecha = new DateTime(ewFechaDestino.Value.Year, ewFechaDestino.Value.Month, ewFechaDestino.Value.Day);

            if (!comprobacionesFechaAsiento(ldFecha))
            {
                // Setting DialogResult to None cancels the close that the accept button would
                // otherwise cause.
                this.DialogResult = System.Windows.Forms.DialogResult.None;
                return;
            }

            // _Fecha is set before ComprobarDuplicacion so that the check sees the chosen date.
            _oAsientoDuplicar._Fecha = ldFecha;

            if (!_oAsientoDuplicar.ComprobarDuplicacion())
            {
                _MessageBox(_oAsientoDuplicar._Mensaje_Error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.Yes);
                this.DialogResult = System.Windows.Forms.DialogResult.None;
            }
        }

        /// <summary>
        /// Returns false on the first failing check, in this order: closed month, fiscal-year rule,
        /// then the user declining a liquidated period.
        /// </summary>
        private Boolean comprobacionesFechaAsiento(DateTime tdFecha)
        {
            if (FUNCTIONS._Comprovar_Mes_Cerrado(tdFecha))
            {
                FUNCTIONS._MessageBox("La fecha entrada pertenece a un mes cerrado.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK, true, "");
                return false;
            }

            // Sales-invoice entries use _Fecha_FueraEjercicio, which returns false here without a
            // message of its own; other types must fall within the current fiscal year.
            if (((Asientos)_AsientoDuplicar._oAsiento)._TipoAsiento == eTipoAsiento.AsientoFacturaVenta)
            {
                string msgValitadion;
                if (FUNCTIONS._Fecha_FueraEjercicio(tdFecha, true, true, 2, out msgValitadion))
                {
                    return false;
                }
            }
            else
            {
                if (!FUNCTIONS._Fecha_Ejercicio(tdFecha, true, false))
                {
                    FUNCTIONS._MessageBox("La fecha introducida no pertenece al ejercicio actual. La fecha no es válida.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK, true, "");
                    return false;
                }
            }

            if (FUNCTIONS._Liquidado(tdFecha, "") == true)
            {
                // The default button is No, so pressing Enter without reading the warning rejects
                // the date.
                if (FUNCTIONS._MessageBox("La fecha del asiento pertenece a un periodo liquidado." + Environment.NewLine + Environment.NewLine + "¿Está seguro de continuar la generación del asiento con los datos introducidos?", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2, DialogResult.No, true, "") == DialogResult.No)
                {
                    return false;
                }
            }

            return true;
        }

        private void ewFechaDestino_Leave(object sender, EventArgs e)
        {
            // Tag holds the value as text from when the field was entered; an unchanged date skips
            // all checks.
            if (ewFechaDestino.Tag.ToString() == ewFechaDestino.Value.ToString())
                return;

            DateTime ldFecha = new DateTime(ewFechaDestino.Value.Year, ewFechaDestino.Value.Month, ewFechaDestino.Value.Day);
            if (!comprobacionesFechaAsiento(ldFecha))
            {
                // A rejected date is put back to the value from when the field was entered, or to
                // the current time when Tag is null.
                ewFechaDestino.Value = ewFechaDestino.Tag == null ? DateTime.Now : Convert.ToDateTime(ewFechaDestino.Tag);
                return;
            }

            _oAsientoDuplicar._Fecha = ldFecha;
        }

        private void ewFechaDestino_Enter(object sender, EventArgs e)
        {
            ewFechaDestino.Tag = ewFechaDestino.Value.ToString();
        }

        private void txtAsientoOrigen_Enter(object sender, EventArgs e)
        {
            // Clearing AcceptButton stops Enter in the source field from triggering accept; Leave
            // restores it.
            AcceptButton = null;
        }

        private void txtAsientoOrigen_Leave(object sender, EventArgs e)
        {
            this.AcceptButton = this.btDocAceptar1;
            int lnNumero;
            if (!String.IsNullOrWhiteSpace(this.txtAsientoOrigen._GetTextBox().Text) && int.TryParse(this.txtAsientoOrigen._GetTextBox().Text, out lnNumero))
            {
                // Text that is not a whole number is handled like an empty field.
                this.LoadAsiento(lnNumero);
                return;
            }
            // Empty or non-numeric text replaces the entry with a new empty Asientos, so the
            // browser's line validation is skipped on the next opening.
            _oAsientoDuplicar._oAsiento = new Asientos();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Besides placing the controls, it wires the accept Click handler and the
        /// Enter and Leave handlers that carry the date and source-entry logic.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAsientosDuplicar));
            this.ewPanelAsientoOrigen = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewlblAsientoOrigen = new brinoria.objetos.ewlabel();
            this.ewPanelAsientoDestino = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewlblFechaDestino = new brinoria.objetos.ewlabel();
            this.ewlblDescripcion = new brinoria.objetos.ewlabel();
            this.ewFechaDestino = new brinoria.objetos.ewdate();
            this.txtAsientoOrigen = new brinoria.txtbox.UserControls.txtAsiento();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewPanelAsientoOrigen.SuspendLayout();
            this.ewPanelAsientoDestino.SuspendLayout();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocCancelar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocCancelar1.Image")));
            this.btDocCancelar1.Location = new System.Drawing.Point(436, 216);
            this.btDocCancelar1.TabIndex = 8;
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(-48, 42);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocAceptar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocAceptar1.Image")));
            this.btDocAceptar1.Location = new System.Drawing.Point(311, 216);
            this.btDocAceptar1.TabIndex = 7;
            this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
            // 
            // ewPanelAsientoOrigen
            // 
            this.ewPanelAsientoOrigen._Panel.AllowDrop = true;
            this.ewPanelAsientoOrigen._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelAsientoOrigen._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelAsientoOrigen._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelAsientoOrigen._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelAsientoOrigen._Panel.Name = "_Panel";
            this.ewPanelAsientoOrigen._Panel.Size = new System.Drawing.Size(558, 30);
            this.ewPanelAsientoOrigen._Panel.TabIndex = 1;
            this.ewPanelAsientoOrigen._Titulo = "Asiento origen";
            this.ewPanelAsientoOrigen.AllowDrop = true;
            this.ewPanelAsientoOrigen.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelAsientoOrigen.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelAsientoOrigen.Location = new System.Drawing.Point(6, 59);
            this.ewPanelAsientoOrigen.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelAsientoOrigen.Name = "ewPanelAsientoOrigen";
            this.ewPanelAsientoOrigen.Size = new System.Drawing.Size(558, 30);
            this.ewPanelAsientoOrigen.TabIndex = 1;
            // 
            // ewlblAsientoOrigen
            // 
            this.ewlblAsientoOrigen._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblAsientoOrigen.AutoSize = true;
            this.ewlblAsientoOrigen.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlblAsientoOrigen.ForeColor = System.Drawing.Color.Black;
            this.ewlblAsientoOrigen.Location = new System.Drawing.Point(16, 98);
            this.ewlblAsientoOrigen.Name = "ewlblAsientoOrigen";
            this.ewlblAsientoOrigen.Size = new System.Drawing.Size(96, 17);
            this.ewlblAsientoOrigen.TabIndex = 2;
            this.ewlblAsientoOrigen.Text = "Asiento origen:";
            // 
            // ewPanelAsientoDestino
            // 
            this.ewPanelAsientoDestino._Panel.AllowDrop = true;
            this.ewPanelAsientoDestino._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelAsientoDestino._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelAsientoDestino._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelAsientoDestino._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelAsientoDestino._Panel.Name = "_Panel";
            this.ewPanelAsientoDestino._Panel.Size = new System.Drawing.Size(558, 30);
            this.ewPanelAsientoDestino._Panel.TabIndex = 1;
            this.ewPanelAsientoDestino._Titulo = "Asiento destino";
            this.ewPanelAsientoDestino.AllowDrop = true;
            this.ewPanelAsientoDestino.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelAsientoDestino.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelAsientoDestino.Location = new System.Drawing.Point(6, 141);
            this.ewPanelAsientoDestino.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelAsientoDestino.Name = "ewPanelAsientoDestino";
            this.ewPanelAsientoDestino.Size = new System.Drawing.Size(558, 30);
            this.ewPanelAsientoDestino.TabIndex = 4;
            // 
            // ewlblFechaDestino
            // 
            this.ewlblFechaDestino._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblFechaDestino.AutoSize = true;
            this.ewlblFechaDestino.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlblFechaDestino.ForeColor = System.Drawing.Color.Black;
            this.ewlblFechaDestino.Location = new System.Drawing.Point(16, 180);
            this.ewlblFechaDestino.Name = "ewlblFechaDestino";
            this.ewlblFechaDestino.Size = new System.Drawing.Size(137, 17);
            this.ewlblFechaDestino.TabIndex = 5;
            this.ewlblFechaDestino.Text = "Fecha asiento destino:";
            // 
            // ewlblDescripcion
            // 
            this.ewlblDescripcion._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblDescripcion.AutoSize = true;
            this.ewlblDescripcion.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlblDescripcion.ForeColor = System.Drawing.Color.Black;
            this.ewlblDescripcion.Location = new System.Drawing.Point(16, 18);
            this.ewlblDescripcion.Name = "ewlblDescripcion";
            this.ewlblDescripcion.Size = new System.Drawing.Size(503, 17);
            this.ewlblDescripcion.TabIndex = 0;
            this.ewlblDescripcion.Text = "Este proceso creará un nuevo asiento del mismo tipo que el asiento origen a copiar" +
    ".";
            // 
            // ewFechaDestino
            // 
            this.ewFechaDestino._ErrorValidation = false;
            this.ewFechaDestino._FechaFinIntervalo = new System.DateTime(((long)(0)));
            this.ewFechaDestino._FechaIniIntervalo = new System.DateTime(((long)(0)));
            this.ewFechaDestino._Intervalo_Ejercicio = false;
            this.ewFechaDestino.CustomFormat = "dd\'/\'MM\'/\'yyyy";
            this.ewFechaDestino.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewFechaDestino.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ewFechaDestino.Location = new System.Drawing.Point(167, 178);
            this.ewFechaDestino.Name = "ewFechaDestino";
            this.ewFechaDestino.Size = new System.Drawing.Size(107, 24);
            this.ewFechaDestino.TabIndex = 6;
            this.ewFechaDestino.Enter += new System.EventHandler(this.ewFechaDestino_Enter);
            this.ewFechaDestino.Leave += new System.EventHandler(this.ewFechaDestino_Leave);
            // 
            // txtAsientoOrigen
            // 
            this.txtAsientoOrigen._Alto_Despleg_Combo = 106;
            this.txtAsientoOrigen._Ancho_Despleg_Combo = 197;
            this.txtAsientoOrigen._AnchoCombo = 0;
            this.txtAsientoOrigen._Autoload_Mante_FirstValue = false;
            this.txtAsientoOrigen._CaracterAncho = ' ';
            this.txtAsientoOrigen._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("txtAsientoOrigen._ColumnasMultiLine")));
            this.txtAsientoOrigen._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtAsientoOrigen._CrearManteSiCodigoNoExiste = false;
            this.txtAsientoOrigen._DesactivarRespuestasAutomaticas = false;
            this.txtAsientoOrigen._DescripcionError = "";
            this.txtAsientoOrigen._DescripcionOpcional = null;
            this.txtAsientoOrigen._EditMode = false;
            this.txtAsientoOrigen._Esconder_Label = true;
            this.txtAsientoOrigen._EsOpcionalConfigUser = false;
            this.txtAsientoOrigen._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtAsientoOrigen._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtAsientoOrigen._ListaTodosCodigos")));
            this.txtAsientoOrigen._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtAsientoOrigen._Mostrar_Mante = false;
            this.txtAsientoOrigen._Mostrar_Mensaje = true;
            this.txtAsientoOrigen._PermitirConfigUser = true;
            this.txtAsientoOrigen._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtAsientoOrigen._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtAsientoOrigen._UsuarioPermiteConfigUser = false;
            this.txtAsientoOrigen.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtAsientoOrigen.Location = new System.Drawing.Point(167, 98);
            this.txtAsientoOrigen.Margin = new System.Windows.Forms.Padding(2);
            this.txtAsientoOrigen.Name = "txtAsientoOrigen";
            this.txtAsientoOrigen.Size = new System.Drawing.Size(389, 25);
            this.txtAsientoOrigen.TabIndex = 3;
            this.txtAsientoOrigen.Enter += new System.EventHandler(this.txtAsientoOrigen_Enter);
            this.txtAsientoOrigen.Leave += new System.EventHandler(this.txtAsientoOrigen_Leave);
            // 
            // frmAsientosDuplicar
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(570, 272);
            this.Controls.Add(this.txtAsientoOrigen);
            this.Controls.Add(this.ewFechaDestino);
            this.Controls.Add(this.ewlblDescripcion);
            this.Controls.Add(this.ewPanelAsientoDestino);
            this.Controls.Add(this.ewlblFechaDestino);
            this.Controls.Add(this.ewPanelAsientoOrigen);
            this.Controls.Add(this.ewlblAsientoOrigen);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "frmAsientosDuplicar";
            this.Text = "Duplicar asiento";
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.ewlblAsientoOrigen, 0);
            this.Controls.SetChildIndex(this.ewPanelAsientoOrigen, 0);
            this.Controls.SetChildIndex(this.ewlblFechaDestino, 0);
            this.Controls.SetChildIndex(this.ewPanelAsientoDestino, 0);
            this.Controls.SetChildIndex(this.ewlblDescripcion, 0);
            this.Controls.SetChildIndex(this.ewFechaDestino, 0);
            this.Controls.SetChildIndex(this.txtAsientoOrigen, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewPanelAsientoOrigen.ResumeLayout(false);
            this.ewPanelAsientoDestino.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
