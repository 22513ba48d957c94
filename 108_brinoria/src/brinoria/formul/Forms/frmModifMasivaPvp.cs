using System;
using System.Collections.Generic;
using System.Windows.Forms;
using brinoria.articulo;
using brinoria.ewbase;
using brinoria.objetos;
using brinoria.txtbox.UserControls;
using brinoria.objetos.UserControls;

namespace brinoria.formul.Forms
{
    public partial class frmModifMasivaPvp : FormDialog
    {
        #region Atributos
        public bool _IncrementarTarifa = false;
        public bool _IncPorcen = false;
        public bool _IntercambiarTarifas = false;

        public string _Tarifa = "";
        /// <summary>
        /// This default is replaced when the user confirms a price change. It is never used as-is
        /// by the shown code.
        /// </summary>
        public decimal _Incremento = 0.1M;
        public string _Tarifa1Inter = "";
        public string _Tarifa2Inter = "";

        /// <summary>
        /// Replaced by the constructor argument; the initial empty list is only used if the form is
        /// built some other way.
        /// </summary>
        List<string> _lstTarifasEnListado = new List<string>();
        string _cMascaraPorcen = brinoria.global.EW_GLOBAL._GetMascara(brinoria.global.Diccionarios.KeyDiccionarioMascara.wc_tpc);
        #endregion

        #region Constructor / Destructor
        /// <summary>
        /// tlsTarifasEnListado is both the browser filter and the whitelist checked on accept, so a
        /// price list is accepted only if it is in this list. The list is kept by reference, so
        /// later changes by the caller are seen here. tnArtSelec is only used for the message text.
        /// </summary>
        public frmModifMasivaPvp(List<string> tlsTarifasEnListado, int tnArtSelec)
        {
            InitializeComponent();
            this._lstTarifasEnListado = tlsTarifasEnListado;
            this._MostrarAccesoFavoritos = false;  // no permitimos agregarlas a favoritos
            this._MostrarCrearAccesoDirecto = false;  // no permitimos agregar enlaces directos
            this._MostrarCrearTareaProgramada = false;  // no permitimos tareas programadas
            this._MostrarGestionAccesos = true;
            this._Pantalla = "MODIFMASIVAPVP";

            // Starts at None so that closing the form without passing every check never reports OK
            // to the caller.
            this.DialogResult = System.Windows.Forms.DialogResult.None;

            // The designer does not run this part, so the list filter, the combo items and the
            // event wiring exist only at run time.
            if (!this.DesignMode)
            {
                //Filtrar las tarifas que se muestran en el browser para que solo aparezcan las tarifas que S50 recordaba que estaban en el listado y, por tanto, relacionadas con algún artículo.
                this.establecerFiltroTarifas(tlsTarifasEnListado);

                //Cargar el combo con las opciones en types Por ciento e Importe.
                this.ewcmbTipoIncremento.Items.Clear();
                this.ewcmbTipoIncremento.Items.Add("Por ciento");
                // Index 0 must stay "Por ciento" and index 1 the amount; every later check relies
                // on SelectedIndex == 0 meaning percentage.
                this.ewcmbTipoIncremento.Items.Add("Importe");    //El sufijo está por defecto a texto genérico de importe y posteriormente se cambiará al nombre de la moneda tarifa seleccionada.
                this.ewcmbTipoIncremento.SelectedIndex = 0;
            
                //Añadir el evento de cambio de tarifa
                this.txtTarifa._Codigo_Cambiado += new ewtxtcodlabel.Delegar_Codigo_Cambiado(txtTarifa__Codigo_Cambiado);
                // SelectionChangeCommitted fires only on a user choice, not when SelectedIndex is
                // set in code. So the Items rebuild in refrescarCmbTipoIncremento does not call
                // this handler again.
                this.ewcmbTipoIncremento.SelectionChangeCommitted += new EventHandler(ewcmbTipoIncremento_SelectionChangeCommitted);

                //Mostrar el mensaje de artículos seleccionados
                string cTexto = "";
                // Singular and plural wording; zero selected articles falls into the plural branch
                // ("los 0 artículos").
                if (tnArtSelec == 1)
                {
                    cTexto = "el único artículo seleccionado.";
                }
                else
                {
                    cTexto = "los " + tnArtSelec.ToString().Trim() + " artículos seleccionados.";
                }
                this.ewlblNumCambios.Text = "Los cambios se realizarán en " + cTexto;

                //Inicialmente se seleccionará la opción de modificar precios
                this.ewrdbModifPrecios.Checked = true;
                this.txtTarifa._ReadOnly = false;
                this.ewnumIncrem._ReadOnly = false;
                this.ewcmbTipoIncremento.Enabled = true;

                //Inicialmente no se seleccionará la opción de intercambiar tarifas
                this.ewrdbInterTarifas.Checked = false;
                this.txtTarifa1._ReadOnly = true;
                this.txtTarifa2._ReadOnly = true;

                //Cargamos los eventos para bloquear los campos dependiendo de la opción seleccionada
                this.ewrdbModifPrecios.Click += new EventHandler(ewrdbModifPrecios_Click);
                this.ewrdbInterTarifas.Click += new EventHandler(ewrdbInterTarifas_Click);
            }
        }
        #endregion

        #region Métodos
        #region Eventos botones del formulario
        /// <summary>
        /// The two options are exclusive: enabling one group locks the other. Here the swap codes
        /// are also cleared, so stale values cannot reach the accept checks.
        /// </summary>
        private void ewrdbModifPrecios_Click(object sender, EventArgs e)
        {
            this.txtTarifa._ReadOnly = false;
            this.ewnumIncrem._ReadOnly = false;
            this.ewcmbTipoIncremento.Enabled = true;

            this.txtTarifa1._ReadOnly = true;
            this.txtTarifa1._Codigo = "";
            this.txtTarifa2._ReadOnly = true;
            this.txtTarifa2._Codigo = "";
        }

        /// <summary>
        /// Clearing the increment to 0 here means that going back to "modify prices" fails the
        /// zero-increment check until a new value is entered.
        /// </summary>
        private void ewrdbInterTarifas_Click(object sender, EventArgs e)
        {
            this.txtTarifa._ReadOnly = true;
            this.txtTarifa._Codigo = "";
            this.ewnumIncrem._ReadOnly = true;
            this.ewnumIncrem.Value = 0;
            this.ewcmbTipoIncremento.Enabled = false;

            this.txtTarifa1._ReadOnly = false;
            this.txtTarifa2._ReadOnly = false;
        }

        /// <summary>
        /// Each failed check shows a message and keeps DialogResult at None, so the dialog stays
        /// open. The checks run in a fixed order, so only the first failure is reported.
        /// </summary>
        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            //Validamos que se haya marcado alguna de las opciones
            if (this.ewrdbModifPrecios.Checked == false && this.ewrdbInterTarifas.Checked == false)
            {
                _MessageBox("Atención, debe seleccionar una de las opciones de modificación de precios.",
                                       MessageBoxButtons.OK, MessageBoxIcon.Error,
                                       MessageBoxDefaultButton.Button1, DialogResult.OK);

                this.DialogResult = System.Windows.Forms.DialogResult.None;
                return;
            }

            //Validamos que se haya declarado una tarifa si se ha marcado la opción Modificar precios
            if (this.ewrdbModifPrecios.Checked == true && string.IsNullOrWhiteSpace(this.txtTarifa._Codigo))
            {
                _MessageBox("Atención, debe seleccionar la tarifa sobre la que quiere realizar la modificación de precios.",
                                       MessageBoxButtons.OK, MessageBoxIcon.Error,
                                       MessageBoxDefaultButton.Button1, DialogResult.OK);

                this.DialogResult = System.Windows.Forms.DialogResult.None;
                return;
            }

            //Validamos que la tarifa seleccionada sea una de las tarifas del listado
            if (this.ewrdbModifPrecios.Checked == true && !string.IsNullOrWhiteSpace(this.txtTarifa._Codigo)
                && this._lstTarifasEnListado.Contains(this.txtTarifa._Codigo) == false)
            {
                _MessageBox("Atención, la tarifa seleccionada no es ninguna de las mostradas en listado."
                                     + System.Environment.NewLine + System.Environment.NewLine + "Debe seleccionar una de las tarifas que se están mostrando.",
                                       MessageBoxButtons.OK, MessageBoxIcon.Error,
                                       MessageBoxDefaultButton.Button1, DialogResult.OK);

                this.DialogResult = System.Windows.Forms.DialogResult.None;
                return;
            }

            //Validamos que se haya declarado el incremento si se ha marcado la opción Modificar precios
            if (this.ewrdbModifPrecios.Checked == true && this.ewnumIncrem.Value == 0)
            {
                _MessageBox("Atención, no ha declarado el incremento a realizar sobre la tarifa seleccionada."
                                     + System.Environment.NewLine + System.Environment.NewLine + "Debe declarar el incremento.",
                                       MessageBoxButtons.OK, MessageBoxIcon.Error,
                                       MessageBoxDefaultButton.Button1, DialogResult.OK);

                this.DialogResult = System.Windows.Forms.DialogResult.None;
                return;
            }

            //Validamos que se haya declarado la tarifa 1 y la tarifa 2 si se ha marcado la opción Intercambiar tarifas
            if (this.ewrdbInterTarifas.Checked == true)
            {
                if (string.IsNullOrWhiteSpace(this.txtTarifa1._Codigo) || string.IsNullOrWhiteSpace(this.txtTarifa2._Codigo))
                {
                    _MessageBox("Atención, para poder intercambiar los precios entre dos tarifas deben declarar las dos tarifas.",
                                       MessageBoxButtons.OK, MessageBoxIcon.Error,
                                       MessageBoxDefaultButton.Button1, DialogResult.OK);

                    this.DialogResult = System.Windows.Forms.DialogResult.None;
                    return;
                }
            }

            //Validamos que las tarifas 1 y 2 seleccionadas sean tarifas del listado y además que sean diferentes.
            if (this.ewrdbInterTarifas.Checked == true && !string.IsNullOrWhiteSpace(this.txtTarifa1._Codigo) && !string.IsNullOrWhiteSpace(this.txtTarifa2._Codigo))
            {
                //Ambas tarifas seleccionadas y no nulas
                if (this._lstTarifasEnListado.Contains(this.txtTarifa1._Codigo) == false)
                {
                    //La tarifa 1 no pertenece al listado
                    _MessageBox("Atención, la tarifa 1 seleccionada (" + this.txtTarifa1._Codigo + ") no es ninguna de las mostradas en listado."
                                         + System.Environment.NewLine + System.Environment.NewLine + "Para intercambiar tarifas, ambas deben estar entre las tarifas mostradas en el listado.",
                                       MessageBoxButtons.OK, MessageBoxIcon.Error,
                                       MessageBoxDefaultButton.Button1, DialogResult.OK);

                    this.DialogResult = System.Windows.Forms.DialogResult.None;
                    return;
                }

                if (this._lstTarifasEnListado.Contains(this.txtTarifa2._Codigo) == false)
                {
                    //La tarifa 2 no pertenece al listado
                    _MessageBox("Atención, la tarifa 2 seleccionada (" + this.txtTarifa2._Codigo + ") no es ninguna de las mostradas en listado."
                                         + System.Environment.NewLine + System.Environment.NewLine + "Para intercambiar tarifas, ambas deben estar entre las tarifas mostradas en el listado.",
                                       MessageBoxButtons.OK, MessageBoxIcon.Error,
                                       MessageBoxDefaultButton.Button1, DialogResult.OK);

                    this.DialogResult = System.Windows.Forms.DialogResult.None;
                    return;
                }

                //Ambas tarifas pertenecen al listado. Ahora validamos que sean diferentes
                if (this.txtTarifa1._Codigo == this.txtTarifa2._Codigo)
                {
                    //Las tarifas son iguales
                    _MessageBox("Atención, los códigos de tarifas seleccionados para realizar el intercambio son idénticos." 
                                         + System.Environment.NewLine + System.Environment.NewLine + "Para intercambiar tarifas debe seleccionar dos códigos de tarifa diferentes.",
                                       MessageBoxButtons.OK, MessageBoxIcon.Error,
                                       MessageBoxDefaultButton.Button1, DialogResult.OK);

                    this.DialogResult = System.Windows.Forms.DialogResult.None;
                    return;
                }

                //Las tarifas son diferentes
            }

            //Si está declarado todo pedimos confirmación
            string cMensaje = "";
            if (this.ewrdbModifPrecios.Checked == true)
            {
                cMensaje = "¿Está seguro de modificar en pantalla los precios de la tarifa '" + this.txtTarifa._Codigo + "' en los artículos seleccionados?";
            }
            if (this.ewrdbInterTarifas.Checked == true)
            {
                cMensaje = "¿Está seguro de intercambiar en pantalla los precios de las tarifas '" + this.txtTarifa1._Codigo + "' y '" + this.txtTarifa2._Codigo + "'?";
            }

            // Answering No keeps the dialog open with the input intact; the user is not sent back
            // to the caller.
            if (_MessageBox(cMensaje,
                                   MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                                   MessageBoxDefaultButton.Button1, DialogResult.No) == DialogResult.No)
            {
                this.DialogResult = System.Windows.Forms.DialogResult.None;
                return;
            }

            // Only the fields for the chosen mode are written. The others keep their earlier
            // values, so the caller must decide by _IncrementarTarifa and _IntercambiarTarifas.
            if (this.ewrdbModifPrecios.Checked == true)
            {
                this._IncrementarTarifa = true;
                this._IntercambiarTarifas = false;

                this._Tarifa = this.txtTarifa._Codigo;
                this._Incremento = this.ewnumIncrem.Value;
                // True means ewnumIncrem holds a percentage; false means an amount in the price
                // list's currency.
                this._IncPorcen = (this.ewcmbTipoIncremento.SelectedIndex == 0); //Si se ha seleccionado "Por ciento". Si ha seleccionado importe el resultado es falso.
            }
            else
            {
                this._IntercambiarTarifas = true;
                this._IncrementarTarifa = false;

                this._Tarifa1Inter = this.txtTarifa1._Codigo;
                this._Tarifa2Inter = this.txtTarifa2._Codigo;
            }

            // Set last, only after all checks pass and the user confirms; this is the only path
            // that returns OK.
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }
        #endregion

        #region Métodos secundarios
        /// <summary>
        /// Recibe el listado de tarifas incorporadas actualmente en el listado y genera la condición sql con la relación de esas tarifas.
        /// Esta condición la aplica a los tres txtTarifa que aparecen en el formulario.
        /// 
        /// Con esto, a la hora de buscar tarifas solo se mostrarán las codigos de tarifas que estén en esta relación. Esas son las únicas tarifas que
        /// S50 recuerda que están en el listado.
        /// </summary>
        private void establecerFiltroTarifas(List<string> tlsTarifasEnListado)
        {
            // Builds a SQL IN clause from the listed price-list codes. Example: ["01", "O'B"]
            // gives " codigo in ( '01', 'O''B')"; single quotes are doubled so a code cannot end
            // the literal early, and a null code becomes ''.
            string lcStrTarifas = "(";
            foreach (string lsTarif in tlsTarifasEnListado)
            {
                lcStrTarifas += " '" + (lsTarif ?? "").Replace("'", "''") + "',";
            }

            // Only strips the trailing comma when at least one code was appended; with an empty
            // list the string is still "(" and has no comma to drop.
            if (lcStrTarifas != "(")
            {
                lcStrTarifas = lcStrTarifas.Substring(0, (lcStrTarifas.Length - 1));
            }
            lcStrTarifas += ")";

            // An empty list yields "()", which is turned into an empty condition. No browser
            // filter is set then, so the pickers show every price list, not none.
            if (lcStrTarifas == "()")
            {
                lcStrTarifas = "";
            }
            else
            {
                lcStrTarifas = " codigo in " + lcStrTarifas;
            }

            //Parece que el Browser_Titulo solo cambia si se llama desde el OnLoad o el Shown, así que lo cargamos en el constructor.
            //Además el evento "_Codigo_Cambiado" no funciona si se llama desde el OnLoad o el Shown, por eso le hemos añadido el evento en el constructor.
            this.txtTarifa._Browser_Titulo = "Listado de tarifas de venta incorporadas al listado";
            this.txtTarifa1._Browser_Titulo = "Listado de tarifas de venta incorporadas al listado";
            this.txtTarifa2._Browser_Titulo = "Listado de tarifas de venta incorporadas al listado";

            // With an empty condition the pickers keep whatever _Browser_Condicion they already
            // had.
            if (!string.IsNullOrWhiteSpace(lcStrTarifas))
            {
                this.txtTarifa._Browser_Condicion = lcStrTarifas;
                this.txtTarifa1._Browser_Condicion = lcStrTarifas;
                this.txtTarifa2._Browser_Condicion = lcStrTarifas;
            }
        }

        /// <summary>
        /// Si cambiamos el formato de incremento pasando de "Por cien" a "Importe" debemos ajustar las mascaras si ya hay una tarifa seleccionada.
        /// </summary>
        private void ewcmbTipoIncremento_SelectionChangeCommitted(object sender, EventArgs e)
        {
            //Si se ha seleccionado "Por ciento"
            if (this.ewcmbTipoIncremento.SelectedIndex == 0)
            {
                ewMascara mascara = new ewMascara(this._cMascaraPorcen);
                ewnumIncrem.DecimalPlaces = mascara._Num_Decimales;
                ewnumIncrem.Maximum = 1000;
                ewnumIncrem.Minimum = -1000;

                return;
            }

            //Si se ha seleccionado "Importe" cargamos los valores en función de la tarifa seleccionada
            Tarifa lTarifa = new Tarifa();
            Divisa lDivisa = new Divisa();

            if (!string.IsNullOrWhiteSpace(this.txtTarifa._Codigo))
            {
                lTarifa._Codigo = this.txtTarifa._Codigo;
                lDivisa._Codigo = lTarifa._Moneda;
            }

            ewnumIncrem.DecimalPlaces = !string.IsNullOrWhiteSpace(lTarifa._Codigo) ? lTarifa._NumDec : 2;
            ewnumIncrem.Maximum = !string.IsNullOrWhiteSpace(lDivisa._Codigo) ? lDivisa._MascaraPrecioVenta._Rango_Max : 999999.999M;
            ewnumIncrem.Minimum = !string.IsNullOrWhiteSpace(lDivisa._Codigo) ? lDivisa._MascaraPrecioVenta._Rango_Min : -999999.999M;
            ewnumIncrem._Tooltip = "Los decimales mostrados corresponden a los decimales de la tarifa de venta seleccionada.";
        }

        /// <summary>
        /// Runs whenever the price-list code changes, including when it is cleared. It reapplies
        /// the limits for the current increment type and renames the amount option after the
        /// currency.
        /// </summary>
        private void txtTarifa__Codigo_Cambiado()
        {
            //Cargamos los valores de la moneda correspondiente a la tarifa seleccionada
            string lcNombreDivisa = "";
            Divisa lDivisa = new Divisa();
            Tarifa lTarifa = new Tarifa();

            if (!string.IsNullOrWhiteSpace(this.txtTarifa._Codigo))
            {
                lTarifa._Codigo = this.txtTarifa._Codigo;
                lDivisa._Codigo = lTarifa._Moneda;

                lcNombreDivisa = lDivisa._Nombre;
            }

            if (ewcmbTipoIncremento.SelectedIndex == 0)
            {
                //Seleccionado "Por ciento"
                ewMascara mascara = new ewMascara(this._cMascaraPorcen);
                ewnumIncrem.DecimalPlaces = mascara._Num_Decimales;
                // Overrides the decimals from the line above, so in percentage mode the price
                // list's decimals (or 2) are the ones that stay in effect.
                ewnumIncrem.DecimalPlaces = !string.IsNullOrWhiteSpace(lTarifa._Codigo) ? lTarifa._NumDec : 2;
                ewnumIncrem.Maximum = 1000;
                ewnumIncrem.Minimum = -1000;
                ewnumIncrem._Tooltip = "";
            }
            else
            {
                ewnumIncrem.DecimalPlaces = !string.IsNullOrWhiteSpace(lTarifa._Codigo) ? lTarifa._NumDec : 2;
                // IsNullOrEmpty here, unlike IsNullOrWhiteSpace in the type handler, means a
                // whitespace-only currency code still reads the mask range.
                ewnumIncrem.Maximum = !string.IsNullOrEmpty(lDivisa._Codigo) ? lDivisa._MascaraPrecioVenta._Rango_Max : 999999.999M;
                ewnumIncrem.Minimum = !string.IsNullOrEmpty(lDivisa._Codigo) ? lDivisa._MascaraPrecioVenta._Rango_Min : -999999.999M;
                ewnumIncrem._Tooltip = "Los decimales mostrados corresponden a los decimales de la tarifa de venta seleccionada.";
            }

            //Actualizar el título del combo box con el nombre de la divisa correspondiente a la tarifa seleccionada. El título del combo se cambia eliminandolo y volviéndolo a añadir.
            this.refrescarCmbTipoIncremento(lcNombreDivisa);
        }

        /// <summary>
        /// The combo text cannot be renamed in place, so the items are rebuilt. The previous index
        /// is saved first because Clear resets the selection, and it is restored so percentage or
        /// amount mode survives the rename.
        /// </summary>
        private void refrescarCmbTipoIncremento(string tcNombreDivisa)
        {
            int cIndexSeleccion = this.ewcmbTipoIncremento.SelectedIndex;

            this.ewcmbTipoIncremento.Items.Clear();
            this.ewcmbTipoIncremento.Items.Add("Por ciento");
                
            //La divisa puede estar nula o vacía
            if (!string.IsNullOrWhiteSpace(tcNombreDivisa))
            {
                this.ewcmbTipoIncremento.Items.Add(tcNombreDivisa);
            }
            else
            {
                this.ewcmbTipoIncremento.Items.Add("Importe");
            }

            this.ewcmbTipoIncremento.Refresh();

            // Both branches always add two items, so indexes 0 and 1 are always restored. A -1 is
            // also passed through and leaves nothing selected.
            if (cIndexSeleccion <= (this.ewcmbTipoIncremento.Items.Count - 1))
            {
                this.ewcmbTipoIncremento.SelectedIndex = cIndexSeleccion;
            }
        }
        #endregion

        #region Load
        /// <summary>
        /// Read-only access locks only the increment and its type; the price-list pickers and the
        /// accept button stay as they are.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            if (this._NivelAcceso == _TiposAccesosPantalla.SoloLectura)
            {
                this.ewnumIncrem._ReadOnly = true;
                this.ewcmbTipoIncremento.Enabled = false;
            }
        }
        #endregion   
        #endregion 
    }
}
