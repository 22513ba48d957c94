/*
 * Holds the CIF and name fields for the miscellaneous supplier or client of an accounting entry
 * line, and checks them before the entry is updated. The caller sets _TipoAsiento, which retitles
 * the header panel, and _AsientoLineaBind, then calls _Binding to attach both text boxes to that
 * line, and calls _Valid before saving. _Valid reads the CIF and name from the line's _DatosIva.
 * It decides whether the account is national from the supplier on purchase entries and from the
 * client on any other type. On a failed check it shows the message through the line's _MessageBox,
 * moves focus to the field at fault and returns false.
 */
using brinoria.docscompra;
using brinoria.@global;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.contabilidad.UserControls
{
    public partial class IvaDatosVarios: UserControl
    {
        /// <summary>
        /// The setter calls Titulo so the header text follows the entry type; until the property is
        /// assigned, the header keeps the text set in the designer.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public eTipoAsiento _TipoAsiento
        {
            get { return _oTipoAsiento; }
            set 
            { 
                _oTipoAsiento = value;
                Titulo();
            }
        }
       private eTipoAsiento _oTipoAsiento = eTipoAsiento.AsientoFacturaCompra;

        /// <summary>
        /// Read directly by _Valid, _Nacional and _Retencion, so it must be assigned before
        /// _Binding or _Valid is called.
        /// </summary>
        private brinoria.interficies.IAsientosLinea _oAsientoLineaBind;
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public brinoria.interficies.IAsientosLinea _AsientoLineaBind
        {
            get { return _oAsientoLineaBind; }
            set { _oAsientoLineaBind = value; }
        }

        public IvaDatosVarios()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Each text box is taken to hold at most one binding: the one at index 0 is removed before
        /// the new one is added, so calling this again after changing _AsientoLineaBind rebinds the
        /// boxes instead of stacking bindings.
        /// </summary>
        public void _Binding()
        {
            //Binding del CIF
            if (ewTxtCIF.DataBindings.Count > 0)
            {
                ewTxtCIF.DataBindings.RemoveAt(0);
            }
            ewTxtCIF.DataBindings.Add("Text", _AsientoLineaBind, "_Cif", true);
            // The CIF length comes from the global field-length table, while the name is fixed at
            // 120 here, replacing the designer's limit of 50.
            ewTxtCIF.MaxLength = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_cif));

            //Binding del Nombre
            if (ewtextboxNombre.DataBindings.Count > 0)
            {
                ewtextboxNombre.DataBindings.RemoveAt(0);
            }

            ewtextboxNombre.DataBindings.Add("Text", _AsientoLineaBind, "_Nombre", true);
            ewtextboxNombre.MaxLength = 120;
        }

        public bool _Valid()
        {
            // A hidden CIF box skips every check below.
            if (!ewTxtCIF.Visible) return true; //Si no existe el CIF no valido

            bool lbValido = true;
            var lsCif = _oAsientoLineaBind._DatosIva._Cif;
            var lsNombre = _oAsientoLineaBind._DatosIva._Nombre;

            // For a national account, each case but one ends inside this block. If both fields are
            // blank, no check here applies and control falls through to the non-national checks,
            // which pass because both fields are still blank, so the result is true.
            if (_Nacional())
            {
                #region Válida si se pueden rellenar los datos. Es posible si cliente es Nacional y no tiene retención fiscal

                // Filling either field is refused when the national account has a tax withholding;
                // focus goes to the CIF if it is filled, otherwise to the name.
                if (!string.IsNullOrWhiteSpace(lsCif) || !string.IsNullOrWhiteSpace(lsNombre) )
                {
                    if(_Retencion())
                    {
                        _oAsientoLineaBind._MessageBox("La información de los datos de " + DescripcionCuentas() + " varios es exclusivo para " + DescripcionCuentas() + " nacionales sin retenciones." + Environment.NewLine + Environment.NewLine + "Elimine la información del " + DescripcionCuenta() + " varios para actualizar el asiento contable. ", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2, DialogResult.No);
                        if (!string.IsNullOrWhiteSpace(lsCif))
                        {
                            ewTxtCIF.Focus();
                        }
                        else if (!string.IsNullOrWhiteSpace(lsNombre))
                        {
                            ewtextboxNombre.Focus();
                        }
                        return false;
                    }
                }

                #endregion

                #region Si está rellenado CIF o nombre y no quiere escribir el otro mostramos mensaje que hay que rellenarlo.

                // Example: CIF blank and name "Ana" asks for the CIF; CIF filled and name blank
                // asks for the name.
                if (string.IsNullOrWhiteSpace(lsCif) && !string.IsNullOrWhiteSpace(lsNombre))
                {
                    _oAsientoLineaBind._MessageBox("Es necesario indicar el CIF del " + DescripcionCuenta() + " varios.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2, DialogResult.No);
                    ewTxtCIF.Focus();
                    return false;
                }
                else if (!string.IsNullOrWhiteSpace(lsCif) && string.IsNullOrWhiteSpace(lsNombre))
                {
                    _oAsientoLineaBind._MessageBox("Es necesario indicar el nombre del " + DescripcionCuenta() + " varios.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2, DialogResult.No);
                    ewtextboxNombre.Focus();
                    return false;
                }

                // Both fields filled on a national account without withholding is valid without
                // reaching the non-national checks.
                if (!string.IsNullOrWhiteSpace(lsCif) && !string.IsNullOrWhiteSpace(lsNombre))
                {
                    return lbValido;
                }

                #endregion
            }

            #region Válida en caso de que la cuenta no sea nacional. Control de si ALGC activado, no muestra error porque el DatosIDC realiza el control antes de pasar por aquí.

            // Permission is granted only on sales entries, when _Solucion is at most 1 or the
            // wn_AsesorContable variable is above zero. On purchase entries it stays false, so any
            // filled field is rejected.
            bool lbPermisoAsesor = false;

            if (_TipoAsiento == eTipoAsiento.AsientoFacturaVenta)
            {
                int ln_asesor = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_AsesorContable"));
                lbPermisoAsesor = EW_GLOBAL._Solucion <= 1 || ln_asesor > 0;
            }

            // The CIF is checked before the name, so when both are filled the message and focus
            // refer to the CIF.
            if (!string.IsNullOrWhiteSpace(lsCif) && !lbPermisoAsesor)
            {
                _oAsientoLineaBind._MessageBox("La información de los datos de " + DescripcionCuentas() + " varios es exclusivo para " + DescripcionCuentas() + " nacionales." + Environment.NewLine + Environment.NewLine + "Elimine el CIF para actualizar el asiento contable. ", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2, DialogResult.No);
                ewTxtCIF.Focus();
                return false;
            }

            if (!string.IsNullOrWhiteSpace(lsNombre) && !lbPermisoAsesor)
            {
                _oAsientoLineaBind._MessageBox("La información de los datos de " + DescripcionCuentas() + " varios es exclusivo para " + DescripcionCuentas() + " nacionales." + Environment.NewLine + Environment.NewLine + "Elimine el nombre para actualizar el asiento contable. ", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2, DialogResult.No);
                ewtextboxNombre.Focus();
                return false;
            }

            #endregion

            return lbValido;
        }

        #region funciones internas

        private bool _Nacional()
        {
            bool lbNacional = false;
            // Every type other than a purchase entry is treated as a sale and reads the client.
            if (_oTipoAsiento == eTipoAsiento.AsientoFacturaCompra)
            {
                lbNacional = _oAsientoLineaBind._DatosIva._oProveedor._TipoProveedor == Proveedor.TipoProveedor.Nacional;
            }
            else
            {
                lbNacional = _oAsientoLineaBind._DatosIva._oCliente._TipoCliente == cliente.Cliente.TipoCliente.Nacional;
            }
            return lbNacional;
        }

        private bool _Retencion()
        {
            bool lbRetencion = false;
            if (_oTipoAsiento == eTipoAsiento.AsientoFacturaCompra)
            {
                // Because it requires _Nacional, this is always false for a non-national account,
                // whatever the withholding flag says.
                lbRetencion = _Nacional() && _oAsientoLineaBind._DatosIva._oProveedor._RetencionFiscal;
            }
            else
            {
                lbRetencion = _Nacional() && _oAsientoLineaBind._DatosIva._oCliente._RetencionFiscal;
            }
            return lbRetencion;
        }

        /// <summary>
        /// Singular noun used in the messages; every non-purchase type falls to the client wording.
        /// </summary>
        private string DescripcionCuenta()
        {
            switch (_oTipoAsiento)
            {
                case eTipoAsiento.AsientoFacturaCompra:
                    return "proveedor";

                default:
                    return "cliente";
            }
        }

        /// <summary>
        /// Plural-style wording used in the messages and in the panel title, with the same
        /// purchase/other split as DescripcionCuenta.
        /// </summary>
        private string DescripcionCuentas()
        {
            switch (_TipoAsiento)
            {
                case eTipoAsiento.AsientoFacturaCompra:
                    return "emisor (proveedor)";

                default:
                    return "receptor (cliente)";
            }
        }

        private void Titulo()
        {
            // For a purchase entry the title reads "Datos del emisor (proveedor) ".
            ewPanelTituloDatosVarios._Titulo = "Datos del " + DescripcionCuentas() + " ";
        }

        #endregion
    }
}
