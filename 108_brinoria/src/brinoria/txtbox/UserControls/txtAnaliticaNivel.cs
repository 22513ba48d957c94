using brinoria.contabilidad;
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.@global;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.txtbox.UserControls
{
    /// <summary>
    /// Picks one analytic level code; when wl_solonivdef is on, it also checks the code against the
    /// plans chosen in the report filter.
    /// </summary>
    public class txtAnaliticaNivel : ewtxtcodlabel
    {
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CuentaSecundaria.NivelCuenta _Nivel
        {
            get { return _oNivel; }
            set { _oNivel = value; }
        }
        /// <summary>
        /// The level's integer value becomes the SECUNDAR subtable and the browse condition, so it
        /// must be set before _Cargar_Propiedades runs.
        /// </summary>
        private CuentaSecundaria.NivelCuenta _oNivel = CuentaSecundaria.NivelCuenta.Nivel1;

        /// <summary>
        /// Set by Planes: true when at least one plan code was taken from the filter, false when
        /// the filter has no plans.
        /// </summary>
        private bool _lVariosPlanes;
        private bool _lSoloNivelesDefinidos;     // Configurable solo si es variable wl_solonivdef=.t.

        private System.ComponentModel.IContainer components;

        #region  Usuario
        public txtAnaliticaNivel()
        {
            InitializeComponent();
            // The global variable is not read at design time; handlers are wired only when
            // wl_solonivdef is true, otherwise the control behaves as a plain code picker.
            if (!this.DesignMode)
            {
                _lSoloNivelesDefinidos = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_solonivdef"));
                if (_lSoloNivelesDefinidos)
                {
                    this._Browser_Click_Before += new Delegar_Browser_Before(TxtAnaliticaNivel__Browser_Click_Before);
                    this._Codigo_Cambiado_Before += new Delegar_Codigo_Cambiado_Before(this.TxtAnaliticaNivel__Codigo_Cambiado_Before);
                    this._Codigo_Cambiado += new Delegar_Codigo_Cambiado(this.TxtAnaliticaNivel__Codigo_Cambiado);
                }
            }
        }
        #endregion

        #region Eventos
        private void TxtAnaliticaNivel__Codigo_Cambiado_Before(ref bool tlOk)
        {
            //En el caso de que lSoloNivelesDefinidos esté en .T. porque se ha definido en la variable del sistema wl_solonivdef y 
            //se esté modificando el nivel en el control, es necesario LIMPIAR el dataTablePersonalizado porque de lo contrario:
            //Posiblemente además de ob., estos txtAnaliticaNivel estarán también en un filtro y en rbUnaColumna, y entonces al cambiar uno de los nivel,
            //se comprueba con DataTablePersonalizado() que los niveles seleccionados están cubiertos en los planes seleccionados y si no es el caso, por defenición
            //el nivel se limpia. 
            //Es decir, al modificar un nivel analítico con lSoloNivelesDefinidos en .t. y con un dtPersonalizado ya seleccionado, se limpia por defección el nivel analítico
            _Browser_Datatable_Personalizado = null;
        }

        private void TxtAnaliticaNivel__Codigo_Cambiado()
        {
            //solo si esta todo confiurado, si no esta configurado la configuracion de _InitNiveles_Datatable puede cargar un dualtable en nul
            if (string.IsNullOrWhiteSpace(_Codigo)==false)
            {
                // Rebuilds the table of allowed levels from the current plan filter before the
                // typed code is checked against it.
                DatatablePersonalizado();
                //probamos a poner unas validaciones para evitar excepciones.
                if ((_Browser_Datatable_Personalizado != null) && _Browser_Datatable_Personalizado.Columns.Contains("codigo"))
                    {
                        string lcNivel = _Codigo.Trim();
                        // Codes are compared trimmed on both sides, because the stored codes are
                        // padded to _Len with spaces.
                        if (_Browser_Datatable_Personalizado.AsEnumerable().Where(myRow => myRow.Field<string>("codigo").Trim() == lcNivel).Count() == 0)
                        {
                            string mensaje = "El código de nivel analítico no está definido en " + (_lVariosPlanes ? " el plan seleccionado." : " los planes seleccionados.");
                            FUNCTIONS._MessageBox(mensaje, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK, true);
                            // Clearing the code rejects a level that is not covered by the
                            // selected plans.
                            _Codigo = string.Empty;
                        }
                    }
            }
        }

        protected override void _Cargar_Propiedades()
        {
            base._Cargar_Propiedades();
            // Numeric value of the level enum, for example Nivel1 as an int, used as the subtable
            // and in the browse condition "nivel = n".
            string lcSubTabla = Convert.ToString((int)_oNivel);
            #region  Personalización
            this._Tactil = false;
            this._Codigo = "";
            this._Relleno = ' ';
            this._Clave = "codigo";
            // Code length comes from the configured length of analytic codes, not a fixed value.
            this._Len = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_secundarias));
            this._Expandir = false;
            this._Database = "GESTION";
            this._Tabla = "SECUNDAR";
            this._Nombre = "nombre";
            this._SubTabla = lcSubTabla;
            this._Mante = "SECUNDAR";
            this._Mensaje_No_Existe = "El código del nivel analítico " + lcSubTabla + " no existe.";
            #endregion
            #region  Browse            
            this._Browser_Clave = "codigo";
            this._Browser_Database = "GESTION";
            this._Browser_Campo_Predet = "nombre";
            this._Browser_Campos = "codigo,nombre";
            this._Browser_Condicion = "nivel = " + lcSubTabla;
            this._Browser_Tabla = "SECUNDAR";
            this._Browser_Titulos_Campos = "Código,Nombre";
            this._Browser_Titulo = "Listado de niveles analíticos " + lcSubTabla;
            this._TooltipBrowser = "Consultar niveles analíticos " + lcSubTabla;
            this._TooltipMante = "Mantenimiento de niveles analíticos";

            #endregion
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            // Subscribing to sibling browse buttons needs Parent, which is only set once the
            // control is created, not in the constructor.
            if(_lSoloNivelesDefinidos)
            {
                SubscripcionEventos_BrowserSeleccion();
            }
        }

        private void TxtAnaliticaNivel__Browser_Click_Before(ref bool tlOk)
        {
            DatatablePersonalizado();
        }

        /// <summary>
        /// Only applies inside a FormListado, since the plan range is read from its filter
        /// dictionary; on other forms the table is left unchanged.
        /// </summary>
        private void DatatablePersonalizado()
        {
            Form loParentForm = this.FindForm();
            if ((loParentForm != null) && ((loParentForm) is FormListado))
            {
                FormListado loForm = (FormListado)loParentForm;
                bool tlHasta = false;                   //lo usamos para saber si nos dan rango de códigos de plantel o es un plantel unico
                List<string> lista = Planes(loForm._Filtros, ref tlHasta);
                // No plans selected means no restriction, so a null table lets the browser list
                // every level.
                if (lista.Count == 0)
                {
                    _Browser_Datatable_Personalizado = null;
                    return;
                }
                _Browser_Datatable_Personalizado = CONTABILIDAD._NivelesAnaliticoPlan(lista, _oNivel, tlHasta);
            }
        }

        private void BrowserSeleccion__Click_Before(ref bool tlOk)
        {
            DatatablePersonalizado();
            BrowserSeleccion();
        }

        private void SubscripcionEventos_BrowserSeleccion()
        {
            if (this.Parent != null)
            {
                foreach (var loControl in this.Parent.Controls.OfType<brinoria.botones.btBrowser>())
                {   
                    // Removing before adding keeps repeated OnCreateControl calls from attaching
                    // the handler twice.
                    loControl._Click_Before -= this.BrowserSeleccion__Click_Before;
                    loControl._Click_Before += this.BrowserSeleccion__Click_Before;
                }
            }
        }

        private void BrowserSeleccion()
        {
            if (this.Parent != null)
            {               
                DatatablePersonalizado();
                foreach (var loControl in this.Parent.Controls.OfType<brinoria.botones.btBrowser>())
                {
                    // Every browse button beside this control gets the same restricted table.
                    loControl._DatatablePersonalizado = this._Browser_Datatable_Personalizado;
                }
            }
        }

        private List<String> Planes(Dictionary<string, object> _Filtros, ref bool tlHasta)
        {
            //Recuperamos la lista de planes inicial. Si no hay planes en el filtro, igual no hay nada que hacer en este punto y retornamos else...
            List<string> aPlanes = new List<string>();
            string cPlanDesde = string.Empty;
            string cPlanHasta = string.Empty;
            // Requires a "txtPlanAnaliticoDesdeHasta" entry in the filters; if it is missing the
            // indexer throws KeyNotFoundException.
            txtPlanAnaliticoDesdeHasta loControl = (txtPlanAnaliticoDesdeHasta)_Filtros["txtPlanAnaliticoDesdeHasta"];
            cPlanDesde = loControl._Desde;
            cPlanHasta = loControl._Hasta;
            // When exactly one plan is ticked in the list, that plan replaces the "from" value.
            if (loControl._Lista.Count() == 1)
            {
                cPlanDesde = loControl._Lista[0];
            }
            if (String.IsNullOrWhiteSpace(cPlanDesde) && String.IsNullOrWhiteSpace(cPlanHasta))
            {
                _lVariosPlanes = false;
                return aPlanes;
            }
            //volcamos los rangos de cPlanDesde y cPlanHasta en la lista de secundaria
            if (string.IsNullOrWhiteSpace(cPlanDesde) == false)
            {
                aPlanes.Add(cPlanDesde);
            }
            // Example: from "" to "P2" gives ["P2"] with tlHasta true; from "P1" to "P1" gives
            // only ["P1"].
            if ((cPlanDesde != cPlanHasta) && (string.IsNullOrWhiteSpace(cPlanHasta) == false))
            {
                aPlanes.Add(cPlanHasta);
                tlHasta = string.IsNullOrWhiteSpace(cPlanDesde);
            }

            _lVariosPlanes = aPlanes.Count() > 0;

            return aPlanes;
        }

        #endregion

        #region  Overrides

        #endregion

        #region Codigo generado por el Diseñador de Windows Forms

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // txtAnaliticaNivel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "txtAnaliticaNivel";
            this.Size = new System.Drawing.Size(186, 153);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
