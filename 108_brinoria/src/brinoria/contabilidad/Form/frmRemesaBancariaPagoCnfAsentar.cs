using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using brinoria.functions;
using brinoria.interficies;
using brinoria.ewbase.Clases;
using brinoria.ewbase.interficies;
using brinoria.usuario;
using brinoria.formul.Forms;

namespace brinoria.contabilidad.Form
{
    public partial class frmRemesaBancariaPagoCnfAsentar : FormDialog
    {
        #region Propiedades

        public DateTime _FechaAsiento { get; set; }

        /// <summary>
        /// DefaultValue only informs the designer and serialization; it does not initialise the
        /// property. The value callers read is the one set in btDocAceptar1_Click.
        /// </summary>
        [DefaultValue(FormaContabilRemesaPago.AsientoUnico)]
        public FormaContabilRemesaPago _eFormaContabilRemesaPago { get; set; }
        
        #endregion

        #region Variables Globales

        private List<IRemesaBancariaLinea> _lstLineas;

        /// <summary>
        /// The fiscal-year bounds are read once, when the form is built. A change to the global
        /// period after that point is not seen by this dialog.
        /// </summary>
        private DateTime _dFechaIniEjer = Convert.ToDateTime(brinoria.global.EW_GLOBAL._GetVariable("wd_periodoini"));
        private DateTime _dFechaFinEjer = Convert.ToDateTime(brinoria.global.EW_GLOBAL._GetVariable("wd_periodofin"));

        #endregion

        #region Constructores
        
        public frmRemesaBancariaPagoCnfAsentar(List<IRemesaBancariaLinea> tlstLineas)
        {
            InitializeComponent();

            this._lstLineas = tlstLineas;

            base._MostrarAccesoFavoritos = false;
            base._MostrarGestionAccesos = false;
            base._MostrarCrearAccesoDirecto = false;
            base._MostrarCrearTareaProgramada = false;
            
            // This screen key is stored with the user options in GetOpcionesGenerales, so renaming
            // it detaches previously saved choices.
            this._Pantalla = "REMBPCNFAS";
            this._messageBoxAutomatic = true;
        }

        #endregion

        #region Validaciones y Consistencias
     
        /// <summary>
        /// Comprueba si todas las fechas de vencimiento de las líneas están dentro del ejercicio visualizado. Retorna 'false' en caso de que haya una fecha de vencimiento fuera del ejercicio.
        /// </summary>
        /// <returns></returns>
        private Boolean validarFechasVencimDentroEjercicio()
        {
            // Only full rows with a due date are checked. An empty list, or one with no such rows,
            // returns true.
            if (_lstLineas.Where(x => x.Fila_Plena() && x._Vencim != null && (x._Vencim < _dFechaIniEjer || x._Vencim > _dFechaFinEjer)).Count() > 0)
            {
                return false;
            }
            return true;
        }
        
        /// <summary>
        /// Comprueba que la fecha del asiento esté dentro del ejercicio visualizado, comprobando que el mes de la fecha no esté cerrado.
        /// </summary>
        /// <param name="tdFechaAsiento">Fecha del asiento</param>
        /// <param name="tcMensajeError">Texto del mensaje de error en caso de retornar 'false'</param>
        /// <returns></returns>
        private Boolean validarFechaAsientoRemesa(DateTime tdFechaAsiento, ref String tcMensajeError)
        {
            Boolean lbRetorno = true;

            // The end bound is checked before the start bound, and the closed-month check comes
            // last. The message reports only the first rule that fails, so a date outside the year
            // is never checked against closed months. Both bounds are inclusive, and the end
            // bound is compared by day, so a time of day on its last day is accepted.
            if (tdFechaAsiento.Date > this._dFechaFinEjer.Date)
            {
                tcMensajeError = "La fecha del asiento (" + tdFechaAsiento.Date.ToString("dd/MM/yyyy") + ") es superior a la fecha final del presente ejercicio fiscal ("
                               + this._dFechaFinEjer.Date.ToString("dd/MM/yyyy") + ")";
                return false;
            }

            if (tdFechaAsiento < this._dFechaIniEjer)
            {
                tcMensajeError = "La fecha del asiento (" + tdFechaAsiento.Date.ToString("dd/MM/yyyy") + ") es inferior a la fecha de inicio del presente ejercicio fiscal ("
                               + this._dFechaIniEjer.Date.ToString("dd/MM/yyyy") + ")";
                return false;
            }

            if ( FUNCTIONS._Comprovar_Mes_Cerrado(tdFechaAsiento) )
            {
                tcMensajeError = "La fecha del asiento (" + tdFechaAsiento.Date.ToString("dd/MM/yyyy") + ") pertenece a un mes cerrado.";
                return false;
            }

            return lbRetorno;
        }

        #endregion

        #region Eventos de los botones
        
        /// <summary>
        /// Finaliza el formulario, retornando por la propiedad 'DialogResult' el valor 'OK' para proceder a contabilizar la remesa
        /// </summary>
        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            String lcError = "";

            if (!validarFechaAsientoRemesa(this.ewdateAsiento.Value, ref lcError))
            {
                FUNCTIONS._MessageBox(lcError, "Remesa bancaria pago", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
                // Setting None keeps the dialog open so the user can correct the date.
                // _FechaAsiento and the grouping are left unchanged in this case.
                this.DialogResult = DialogResult.None;
                this.ewdateAsiento.Focus();
                return;
            }                        
            
            // The final else catches every case where none of the first five buttons is checked.
            // If no button at all were checked, AsientoPorVencimEfecDto would be reported.
            if (this.ewrdbAsientoUnico.Checked)
                this._eFormaContabilRemesaPago = FormaContabilRemesaPago.AsientoUnico;
            else if (this.ewrdbAsientoPorProveedNoEfecDto.Checked)
                this._eFormaContabilRemesaPago = FormaContabilRemesaPago.AsientoPorProveedNoEfecDto;
            else if (this.ewrdbAsientoPorProveedNoEfecDtoFechaAsiento.Checked)
                this._eFormaContabilRemesaPago = FormaContabilRemesaPago.AsientoPorProveedNoEfecDtoAFechaAsiento;
            else if (this.ewrdbAsientoPorProveedEfecDto.Checked)
                this._eFormaContabilRemesaPago = FormaContabilRemesaPago.AsientoPorProveedEfecDto;
            else if (this.ewrdbAsientoPorVencimNoEfecDto.Checked)
                this._eFormaContabilRemesaPago = FormaContabilRemesaPago.AsientoPorVencimNoEfecDto;
            else
                this._eFormaContabilRemesaPago = FormaContabilRemesaPago.AsientoPorVencimEfecDto;

            // The date is copied out only after validation passes, so callers that get OK always
            // see a date inside the year and not in a closed month.
            this._FechaAsiento = this.ewdateAsiento.Value;
            
            base.DialogResult = DialogResult.OK;
        }

        #endregion
        
        #region Funciones auxiliares - Tratamiento del formulario

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // This runs after base.OnLoad, so any option applied during the base load is replaced
            // by AsientoUnico here. The designer already checks the same button.
            ewrdbAsientoUnico.Checked = true;
        }

        /// <summary>
        ///  Establece los controles del formulario a partir de las Opciones Generales del usuario.
        /// </summary>
        public override void SetOpcionesGenerales()
        {
            // Only the first options entry is read. Keys must match the names written by
            // GetOpcionesGenerales exactly, and unknown keys are ignored. Any value other than
            // ".T." unchecks the button. Because these are radio buttons, a later ".T." overrides
            // an earlier one.
            foreach (UserGeneralesOpcion o in _OpcionesGenerales[0]._Opciones)
            {
                switch (o._Texto)
                {
                    case "ewrdbAsientoUnico":
                        this.ewrdbAsientoUnico.Checked = o._Valor == ".T.";
                        break;
                    case "ewrdbAsientoPorProveedNoEfecDto":
                        this.ewrdbAsientoPorProveedNoEfecDto.Checked = o._Valor == ".T.";
                        break;
                    case "ewrdbAsientoPorProveedNoEfecDtoFechaAsiento":
                        this.ewrdbAsientoPorProveedNoEfecDtoFechaAsiento.Checked = o._Valor == ".T.";
                        break;
                    case "ewrdbAsientoPorProveedEfecDto":
                        this.ewrdbAsientoPorProveedEfecDto.Checked = o._Valor == ".T.";
                        break;
                    case "ewrdbAsientoPorVencimNoEfecDto":
                        this.ewrdbAsientoPorVencimNoEfecDto.Checked = o._Valor == ".T.";
                        break;
                    case "ewrdbAsientoPorVencimEfecDto":
                        this.ewrdbAsientoPorVencimEfecDto.Checked = o._Valor == ".T.";
                        break;
                }
            }
        }

        /// <summary>
        ///  Obtiene las Opciones Generales del usuario a partir de los controles del formulario, guardando los valores en una lista de objetos con la siguiente
        ///  composición:
        ///             '._Usuario'     -> Usuario al que pertenecen las opciones
        ///             '._Pantalla'    -> Pantalla o formulario de la aplicación a que se aplican las opciones
        ///             '._Opciones'    -> Lista de objetos compuesta por cada opción generable del formulario + su valor.
        /// </summary>
        public override Boolean GetOpcionesGenerales()
        {
            IUserGeneralesOpcion o;
            BindingList<IUserGeneralesOpcion> lstOpciones = new BindingList<IUserGeneralesOpcion>();

            // Boton 1: Generar un único asiento a fecha de asiento
            o = new UserGeneralesOpcion() { _Texto = "ewrdbAsientoUnico", _Valor = this.ewrdbAsientoUnico.Checked ? ".T." : ".F." };
            lstOpciones.Add(o);

            // Boton 2: Generar un asiento para cada proveedor a fecha primer vencimiento
            o = new UserGeneralesOpcion() { _Texto = "ewrdbAsientoPorProveedNoEfecDto", _Valor = this.ewrdbAsientoPorProveedNoEfecDto.Checked ? ".T." : ".F." };
            lstOpciones.Add(o);

            // Boton 3: Generar un asiento para cada proveedor a fecha de asiento
            o = new UserGeneralesOpcion() { _Texto = "ewrdbAsientoPorProveedNoEfecDtoFechaAsiento", _Valor = this.ewrdbAsientoPorProveedNoEfecDtoFechaAsiento.Checked ? ".T." : ".F." };
            lstOpciones.Add(o);

            // Boton 4: Generar un asiento para cada proveedor utilizando cuenta efectos descontados
            o = new UserGeneralesOpcion() { _Texto = "ewrdbAsientoPorProveedEfecDto", _Valor = this.ewrdbAsientoPorProveedEfecDto.Checked ? ".T." : ".F." };
            lstOpciones.Add(o);

            // Boton 5: Generar un asiento para cada fecha de vencimiento
            o = new UserGeneralesOpcion() { _Texto = "ewrdbAsientoPorVencimNoEfecDto", _Valor = this.ewrdbAsientoPorVencimNoEfecDto.Checked ? ".T." : ".F." };
            lstOpciones.Add(o);

            // Boton 6: Generar un asiento para cada fecha de vencimiento utilizando cuenta efectos descontados
            o = new UserGeneralesOpcion() { _Texto = "ewrdbAsientoPorVencimEfecDto", _Valor = this.ewrdbAsientoPorVencimEfecDto.Checked ? ".T." : ".F." };
            lstOpciones.Add(o);

            // A new entry is created only when none exists and the current user is unified. For
            // other users with no entry, nothing is stored and the method returns false.
            if (_OpcionesGenerales.Count == 0 && new Usuario(Usuario._This._Codigo).EsUnUsuarioUnificado())
            {
                _OpcionesGenerales.Add(
                    new UserGenerales()
                        {
                            _Usuario = Usuario._This._Codigo,
                            _Pantalla = this._Pantalla
                        }
                );
            }

            // Options are written only when exactly one entry exists. With two or more, the list
            // is left untouched, but the method still returns true.
            if (_OpcionesGenerales.Count == 1)
            {
                // The cast succeeds because every element added above is a UserGeneralesOpcion.
                // Adding another IUserGeneralesOpcion type would make it throw
                // InvalidCastException.
                _OpcionesGenerales[0]._Opciones = new BindingList<UserGeneralesOpcion>(lstOpciones.Cast<UserGeneralesOpcion>().ToList());
            }

            return this._OpcionesGenerales.Count > 0;
        }

        #endregion

    }
}
