/*
 * Provides a supplier entry box with two setups. The normal one looks suppliers up by CIF in
 * GESTION's PROVEED table and opens the supplier record from the maintenance button. When
 * _Solucion is below 2 or wn_AsesorContable is above zero, the constructor instead takes on
 * txtCuenta settings. It then limits the browser to account codes under the supplier, creditor and
 * wc_remupenpag prefixes, plus prefixes from two CONTABILIDAD queries. Under that same test,
 * _Cargar_Propiedades skips its own setup. _MostrarCuentasNivel3Proveedor can switch to the
 * account setup later at run time, but only when the normal test passed.
 */
using System;
using System.ComponentModel;
using brinoria.@global;
using brinoria.contabilidad;

namespace brinoria.txtbox.UserControls
{
public class txtProveedNIF : ewtxtcodlabel
    {
        /// <summary>
        /// Muestra las cuentas de proveedores, acreedores y cuentas cuyo nivel3 está marcado FP (ficha de proveedor)
        /// </summary>
        private bool MostrarCuentasNivel3Proveedor;
        [Bindable(false),
        Category("Varios"),
        DefaultValue(false),
        DisplayName("MostrarCuentasNivel3Proveedor"),
        Description("Muestra las cuentas de proveedores, acreedores y cuentas cuyo nivel3 está marcado ficha de proveedor."),
        Localizable(false),
        Browsable(true)]
        public bool _MostrarCuentasNivel3Proveedor
        {
            // Switching it on at run time applies the account lookup setup if it is not already in
            // place.
            get { return MostrarCuentasNivel3Proveedor; }
            set
            {
                // The check on change means assigning the same value again does not rebuild the
                // browser condition.
                if (MostrarCuentasNivel3Proveedor != value)
                {
                    MostrarCuentasNivel3Proveedor = value;
                    if (value && !DesignMode && EW_GLOBAL._EsEjecutable && EW_GLOBAL._Solucion >= 2 && Convert.ToInt32(EW_GLOBAL._GetVariable("wn_AsesorContable", 0)) == 0)
                        AplicarCuentasContables();
                }
            }
        }

        public txtProveedNIF()
        {
            // In the designer, or outside the executable, no handler is attached and no
            // database-backed setup runs.
            if (DesignMode ||  !EW_GLOBAL._EsEjecutable)
                return;

            _btMante._Click_BeforeExtended += new brinoria.botones.btMante._Click_BeforeExtended_Handler(_btMante__Click_BeforeExtended);
            int Asesor = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_AsesorContable", 0));
            // This test is the reverse of the one in the property setter. In these cases the
            // account lookup is applied once here, at construction.
            if (EW_GLOBAL._Solucion < 2 ||  Asesor>0 || _MostrarCuentasNivel3Proveedor)
                AplicarCuentasContables();
        }

        private void AplicarCuentasContables()
            {
                // Aquí se complican más las cosas para que coja las propiedades de txtCuenta y no muestre 
                // los proveedores en las búsquedas de ayuda
                System.Windows.Forms.Control loPadre = this.Parent;
                // The temporary txtCuenta is disposed as soon as _Clonar returns. Only what was
                // copied onto this control stays.
                using (txtCuenta loTXTAux = new txtCuenta())
                {
                    loTXTAux._Clonar(this);
                }
                // Puts the control back under the parent it had before cloning and re-adds it to
                // that parent's controls. When it had no parent, this is skipped.
                if (loPadre != null)
                {
                    this.Parent = loPadre;
                    this.Parent.Controls.Add(this);
                }
           
                // Canbiamos las condiciones y las restringimos al nivel 3
                string wcProveed = Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_proveed")).Substring(0, 3);
                string wcAcreedor = Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_acreed")).Substring(0, 3);
                string wcRetenciones = Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_remupenpag")).Substring(0, 3);
                string condicion = "(CODIGO Like '" + wcProveed + "%' or CODIGO Like '" + wcAcreedor + "%' or CODIGO Like '" + wcRetenciones + "%'";
                // Each row adds one more prefix, with trailing spaces trimmed so that the LIKE
                // pattern matches. With no rows, only the three fixed prefixes remain inside the
                // parentheses.
                foreach (System.Data.DataRow loR in brinoria.contabilidad.CONTABILIDAD._PrefijosProveedores().Rows)
                {
                    condicion +=" OR CODIGO LIKE '" + Convert.ToString(loR["codigo"]).TrimEnd() + "%' ";
                }
                foreach (System.Data.DataRow loR in brinoria.contabilidad.CONTABILIDAD._CuentasDeudaCortoLargoPlazo().Rows)
                {
                    condicion +=" OR CODIGO LIKE '" + Convert.ToString(loR["codigo"]).TrimEnd() + "%' ";
                }
                condicion += ")";

                // This replaces the browser condition completely rather than adding to it.
                _Browser_Condicion = condicion;

            }
        void _btMante__Click_BeforeExtended(object sender, EventArgs e, ref bool tlOk)
        {
            // si es proveedor
            string cifProveedor = "";
            // The current code is turned into the supplier's CIF. With a blank code, or with no
            // CIF found, no form is opened.
            if (!string.IsNullOrWhiteSpace(_Codigo))
            {
                cifProveedor = Convert.ToString(brinoria.db.DB.SQLValor("PROVEED", "CIF", _Codigo, "CODIGO", "GESTION"));
            }
            if (!string.IsNullOrEmpty(cifProveedor))
            {
                brinoria.docscompra.Proveedor loMante = new brinoria.docscompra.Proveedor();
                loMante._Codigo = cifProveedor;
                loMante._Load();
                loMante._Show();
            }
            // The flag is handed back false on every path, whether or not a form was shown.
            tlOk = false;

        }


	#region Propiedades básicas de un text box
	protected override void _Cargar_Propiedades()
	{
            int Asesor = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_AsesorContable", 0));
            // This is the same test the constructor uses to apply the account setup. Returning
            // before base._Cargar_Propiedades leaves those settings in place.
            if (EW_GLOBAL._Solucion < 2 || Asesor>0)
            { 
                return;
            }
	    base._Cargar_Propiedades();
	    string wcProveed = Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_proveed")).Trim();


	    // Configuración de campo
	    //----------------------------------------------------------------
	    _Valor_Vacio = true;
	    _Tactil = false;		// Editor Tactil
	    _Codigo = "";		// Tipo de retorno
	    _Clave = "CODIGO";		// Campo clave CODIGO, CIF

	    _Len = 15;		// Longitud del campo CIF
	    _Database = "GESTION";
	    _Tabla = "PROVEED";
	    _Nombre = "NOMBRE";
	    _Mante = "PROVEED";
	    _Mensaje_No_Existe = "El código de proveedor no existe";

	    // Browser
	    //------------------------------
            brinoria.botones.btBrowProveedor loBro = new brinoria.botones.btBrowProveedor();
	    _Browser_Distinct = " DISTINCT ";
	    _Browser_Clave = "CIF"; 
	    _Browser_ClavePrimaria = "CODIGO";
	    _Browser_Database = loBro._DataBase;
	    _Browser_Campo_Predet = "CIF"; 
	    _Browser_Campos = "DISTINCT CIF, CODIGO, NOMBRE, NOMBRE2"; 
	    _Browser_Condicion = ""; 
	    _Browser_Tabla = loBro._Tabla; 
	    _Browser_Titulos_Campos = "CIF, Código, Nombre, Razón Social"; 
	    _Browser_Titulo = loBro._Titulo;

	    // Tooltips
	    _TooltipBrowser = "Consultar proveedores";
	    _TooltipMante = "Mantenimiento de proveedores";
	}

	#endregion
    }	
}
