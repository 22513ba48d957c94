/*
 * Answers questions about the VAT journal entry form for the certified-invoicing add-on: may the
 * line be edited, is the counter-account allowed, and have the VAT or withholding data changed.
 * Each method reads the form through `_Init`, which does nothing, leaves the field unset; while
 * the field is null, every query returns false. Change detection reflects over both the stored
 * line and its bound edit copy, turns each into a dictionary of properties and compares the two.
 */
using gardenix.factucert.Negocio.Clases;
using gardenix.factucert.Negocio.Documentos;
using brinoria.contabilidad;
using brinoria.interficies;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using brinoria.functions;
using System.Linq;
using System.Reflection;

namespace gardenix.factucert.Visual.Forms
{
    public class frmAsientosIvaFactuCert : frmBaseFactuCert
    {
        #region Campos

        /// <summary>
        /// Form whose entry and lines the queries inspect.
        /// </summary>
        protected frmAsientosBaseTipo _oFormIva;

        #endregion


        #region Constructor
        public frmAsientosIvaFactuCert(IFormBase _toFormBase) : base(_toFormBase)
        {
        }
        #endregion

        #region Métodos públicos

        public override void _Init()
        {
        }

        public bool _PermitirModificarAsientoLinea()
        {
            // The flag comes from the add-on extension attached to the entry under the add-on's
            // name.
            if (_oFormIva == null) return false;

            ExtensionAsientos loExtension = (ExtensionAsientos)((Asientos)_oFormIva._Asiento)._Addons[FACTUCERT._NombreAddOn];
            return loExtension._PermitirModificarLinea;
        }

        public bool _CheckCuentaPermitida(out string tcErrorMessage)
        {
            tcErrorMessage = string.Empty;
            if (_oFormIva == null) return false;

            // The result is the opposite of the helper's return value; the error text is whatever
            // the helper writes out.
            bool lbOk = !FunctionsFactuCert._CheckCuentaPermitida(_oFormIva._AsientoLinea._ContrapartidaAsiento, null, out tcErrorMessage);

            return lbOk;
        }

        /// <summary>
        /// Compares the stored line's VAT data with the bound copy being edited. Both dictionaries
        /// are sorted by key, and each pair is compared by its value's `Equals`. Any difference in
        /// name or value reports a change.
        /// </summary>
        public bool _DatosIvaModificados()
        {
            if (_oFormIva == null) return false;

            Dictionary<string, object> lDiccionarioOld = new Dictionary<string, object>();
            lDiccionarioOld = DiccionarioLinea(_oFormIva._AsientoLinea._DatosIva);

            Dictionary<string, object> lDiccionarioNew = new Dictionary<string, object>();
            lDiccionarioNew = DiccionarioLinea(_oFormIva._AsientoLineaBind._DatosIva);

            if (lDiccionarioOld != null && lDiccionarioNew != null)
            {
                if (!lDiccionarioOld.OrderBy(k => k.Key).SequenceEqual(lDiccionarioNew.OrderBy(k => k.Key)))
                {
                    return true;
                }
            }

            return false;
        }
        /// <summary>
        /// Same comparison as the VAT check, applied to the withholding data.
        /// </summary>
        public bool _DatosRetencionModificados()
        {
            if (_oFormIva == null) return false;

            Dictionary<string, object> lDiccionarioOld = new Dictionary<string, object>();
            lDiccionarioOld = DiccionarioLineaRetencion(_oFormIva._AsientoLinea._DatosRetencion);

            Dictionary<string, object> lDiccionarioNew = new Dictionary<string, object>();
            lDiccionarioNew = DiccionarioLineaRetencion(_oFormIva._AsientoLineaBind._DatosRetencion);

            if (lDiccionarioOld != null && lDiccionarioNew != null)
            {
                if (!lDiccionarioOld.OrderBy(k => k.Key).SequenceEqual(lDiccionarioNew.OrderBy(k => k.Key)))
                {
                    return true;
                }
            }

            return false;
        }

        #endregion

        #region Métodos privados
        /// <summary>
        /// Collects the public instance properties of the runtime type whose names start with "_",
        /// minus the excluded ones. For example, the properties `_Base`, `_oCliente` and `Total`
        /// yield only `_Base`.
        /// </summary>
        private Dictionary<string, object> DiccionarioLinea(IAsientosDatosIva loControl)
        {
            List<string> lstName = new List<string>() { "_DatosSII", "_oCliente", "_oProveedor", "_oTipoIva", "_Guid_Id" };
            return loControl.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public)
                         .Where(prop => !string.IsNullOrWhiteSpace(prop.Name) && prop.Name.Substring(0, 1) == "_" && !lstName.Contains(prop.Name))
                         .ToDictionary(prop => prop.Name, prop => prop.GetValue(loControl));
        }
        private Dictionary<string, object> DiccionarioLineaRetencion(IAsientosDatosRetencion loControl)
        {
            // The list also excludes the withholding type, so it never counts as a change.
            List<string> lstName = new List<string>() { "_DatosSII", "_oCliente", "_oProveedor", "_oTipoIva", "_Guid_Id", "_oTipoRetencion" };
            return loControl.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public)
                         .Where(prop => !string.IsNullOrWhiteSpace(prop.Name) && prop.Name.Substring(0, 1) == "_" && !lstName.Contains(prop.Name))
                         .ToDictionary(prop => prop.Name, prop => prop.GetValue(loControl));
        }
        #endregion
    }
}
