using brinoria.botones;
using brinoria.contabilidad;
using brinoria.@global;
using brinoria.interficies;
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using Diccionarios = brinoria.@global.Diccionarios;


namespace brinoria.txtbox.UserControls

{ /*<summary>
* Control de código personalizado para introducción de proveedor.
* Acepta cuentas del grupo 4 que no estén relacionadas con clientes (=0 ó >=3).
* Contemplar como error las cuentas de clientes que también son proveedores del grupo 4, cuentas relacionadas con clientes  (=1 ó =2) 
* </summary>
*/
    public partial class txtProveed : ewtxtcodlabel, IObjetoDocumento
    {

        public object _txtNumero;

        private dynamic _oDocumento;
        private Boolean MostrarCuentasNivel3Proveedor;

        [Browsable(false)]
        public override string _Guid
        {
            get
            {
                return "467e9a6f-faba-425e-96e1-919f9752d621";
            }
        }

        /// <summary>
        /// Asigna el objeto que implementa la interfaz propia de los controles origen de datos DataBindings 
        /// </summary>
        public object _Documento
        {
            get
            {
                return _oDocumento;
            }
            set
            {
                _oDocumento = value;
                if (_oDocumento == null)
                    return;

                // Clearing first avoids a second binding on _Codigo, which Add would reject. A
                // null document returns early and leaves any previous binding in place.
                this.DataBindings.Clear();
                // Binds the code two-way to the _Proveedor field of the document header, then
                // refreshes so the displayed name matches.
                this.DataBindings.Add("_Codigo", _oDocumento._Cabecera, "_Proveedor");
                this._Refresh();

            }
        }

        /// <summary>
        /// Muestra cuentas de proveedores, acreedores y cuentas cuyo nivel3 está marcado como ficha de proveedor.
        /// </summary>
        [Bindable(false), Category("Varios"), DefaultValue(false), DisplayName("MostrarCuentasNivel3Proveedor"), Description("Muestra las cuentas de proveedores, acreedores y cuentas cuyo nivel3 está marcado ficha de proveedor."), Localizable(false), Browsable(true)]
        public Boolean _MostrarCuentasNivel3Proveedor
        {
            get
            {
                return MostrarCuentasNivel3Proveedor;
            }
            set
            {
                // The refresh runs only on an actual change. Setting false afterwards does not
                // undo a switch that has already happened.
                if (MostrarCuentasNivel3Proveedor != value)
                {
                    MostrarCuentasNivel3Proveedor = value;
                    // Solo si se establece la propiedad nueva refrescamos las cuentas
                    CambiarACuentas();
                }
            }
        }

        public txtProveed()
        {
            // Switching is attempted only at run time. The flag is still false here, so only the
            // global conditions can trigger it.
            if(EW_GLOBAL._EsEjecutable)
                CambiarACuentas();

            // DesignMode is still false inside a constructor because the control is not yet sited,
            // so these handlers are normally attached.
            if (!this.DesignMode)
            {
                this._Codigo_Cambiado += new Delegar_Codigo_Cambiado(txtProveedor__Codigo_Cambiado);
                this._Codigo_Cambiado_Before += new Delegar_Codigo_Cambiado_Before(txtProveedor__Codigo_Cambiado_Before);
                this._ValidacionCrearCodigo += new DelegarValidacionCrearCodigo(txtProveedor__ValidacionCrearCodigo);
            }

        }

        public txtProveed(Boolean mostrarcuentasnivel3proveedor) : this()
        {
            _MostrarCuentasNivel3Proveedor = mostrarcuentasnivel3proveedor;
        }

        private void CambiarACuentas()
        {
            if (this.DesignMode || !EW_GLOBAL._EsEjecutable)
                return;

            // Account mode is used when _Solucion is below 2, an accounting adviser is set
            // (wn_AsesorContable above 0) or the level-3 supplier option is on.
            int iAsesorContable = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_AsesorContable", 0));

            if (brinoria.@global.EW_GLOBAL._Solucion < 2 || iAsesorContable > 0 || _MostrarCuentasNivel3Proveedor)
            {
                // En la versión PRO con asesor, podremos introducir cuentas del grupo 4 que no sean de clientes
                System.Windows.Forms.Control oPadre = this.Parent;

                using (txtCuenta oNuevaVersion = new txtCuenta())
                {
                    oNuevaVersion._Clonar(this);
                }


                if (oPadre != null)
                {
                    this.Parent = oPadre;
                    this.Parent.Controls.Add(this);
                }

                // Limits the browser to supplier-type accounts; _Cargar_Propiedades later resets
                // this condition to empty in supplier mode.
                String iconos = CONTABILIDAD._FiltroCuentasSoloProveedores();
                this._Browser_Condicion = iconos;
            }
        }


        private Boolean txtProveedor__ValidacionCrearCodigo(String tcCodigo)
        {
            // Si la cuenta no es de proveedor, deudas a corto o largo, o de trabajador, entonces no se crea 

            if (!CONTABILIDAD._EsProveedor(tcCodigo) && !CONTABILIDAD._EsDeudaCortoLargoPlazo(tcCodigo) && !CONTABILIDAD._EsTrabajador(tcCodigo, 3))
            {
                _MensajeNoSePuedeCrear = "El código " + tcCodigo + " no es una cuenta de proveedor válida";
                return false;

            }

            return true;
        }

        /// <summary>
        /// Inicializa la clase
        /// </summary>
        protected override void _Cargar_Propiedades()
        {
            int iAsesorContable = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_AsesorContable", 0));

            // Same test as CambiarACuentas minus the level-3 option, so supplier-table properties
            // are skipped whenever account mode is forced globally.
            if (brinoria.@global.EW_GLOBAL._Solucion < 2 || iAsesorContable > 0)
                return;

            base._Cargar_Propiedades();


            string iniciocodigoprovvar = Convert.ToString(EW_GLOBAL._GetVariable("wc_proveed")).Trim(); ;


            // propiedades específicas 
            _Valor_Vacio = true;
            _Tactil = false;
            _Codigo = "";
            // Codes shorter than _Len are padded with '0'.
            _Relleno = '0';
            _Clave = "CODIGO";
            _Len = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_digitos));
            _Expandir = true;
            // Substring(0, 3) needs at least three characters after Trim; a shorter non-blank
            // wc_proveed value throws ArgumentOutOfRangeException.
            _InicioCodigo = string.IsNullOrWhiteSpace(iniciocodigoprovvar) ? "" : iniciocodigoprovvar.Substring(0, 3);
            _Database = "GESTION";
            _Tabla = "PROVEED";
            _Nombre = "NOMBRE";
            _Mante = "PROVEED";
            _Mensaje_No_Existe = "El código de proveedor no existe";

            btBrowProveedor oBrow = new brinoria.botones.btBrowProveedor();
            _Browser_Clave = oBrow._Clave;
            _Browser_Database = oBrow._DataBase;
            _Browser_Campo_Predet = oBrow._Campo_Predet;
            _Browser_Campos = oBrow._Campos;

            _Browser_Condicion = "";

            _Browser_Tabla = oBrow._Tabla;
            _Browser_Titulos_Campos = oBrow._Titulos_Campos;
            _Browser_Titulo = oBrow._Titulo;
            _TooltipBrowser = "Consultar proveedores";
            _TooltipMante = "Mantenimiento de proveedores";
        }
    }
}
