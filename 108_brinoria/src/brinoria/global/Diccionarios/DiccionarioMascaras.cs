/*
 * Builds and serves number-format masks taken from a company's currency and invoicing-config
 * tables. LoadData creates those table dictionaries through DiccionarioTablaFactory, clears this
 * dictionary and stores one mask per KeyDiccionarioMascara, some of them fixed strings, then
 * reloads EW_GLOBAL._Moneda. Reads pass through Internal_GetValue, which reports a missing mask
 * through HuboError, MensajeError, the error event and, when enabled, a message box. GetValueNet
 * turns a stored mask into a .NET numeric format string that keeps only the mask's decimal count.
 * While EW_GLOBAL._EsEjecutable is false nothing is stored and every read returns an empty string.
 */
using brinoria.db;
using brinoria.interficies.Diccionario;
using System;
using System.Data;
using System.Windows;
using System.Windows.Forms;

namespace brinoria.global.Diccionarios
{
    public sealed class DiccionarioMascaras : Diccionario<KeyDiccionarioMascara, string>, IDiccionarioMascaras
    {
        public DiccionarioMascaras():base()
        {
            
        }

        /// <summary>
        /// Only the number of digits after the first '.' in the stored mask is kept, so
        /// "999,999.99" gives decIndex 7, ciDecimal 10 - 8 = 2 and the result "#,#0.00", while
        /// "999,999" has no '.' and gives "#,#0".
        /// </summary>
        public string GetValueNet(KeyDiccionarioMascara keyMascara)
        {
            int ciDecimal = 0;
            string strMascara = string.Empty;
            string psMascara = "#,#0";
            // Returns before any lookup, so no missing-mask error is raised in this mode.
            if (!EW_GLOBAL._EsEjecutable) return "";
            strMascara = Internal_GetValue(keyMascara);
            int decIndex = strMascara.ToString().IndexOf('.');
            // A mask that is empty or starts with '.' also yields 0 decimals and the plain "#,#0"
            // pattern.
            if (decIndex > 0)
                ciDecimal = strMascara.ToString().Length - (decIndex + 1);
            else
                ciDecimal = 0;
            if (ciDecimal > 0)
                psMascara = psMascara + "." + new string('0', ciDecimal);
            return psMascara;
        }

        public bool LoadData(string empresa)
        {
            bool lbRetorno = true;
            try
            {
                //Cargamos 3 diccionarios Tabla que necesitaremos.
                IDiccionarioTabla oDiccionaEmpresa = DiccionarioTablaFactory.CreateDiccionarioTabla(DiccionarioTablaFactory.KeyDiccionarioTabla.Empresa, empresa);
                IDiccionarioTabla oDiccionaFactucnf = DiccionarioTablaFactory.CreateDiccionarioTabla(DiccionarioTablaFactory.KeyDiccionarioTabla.FactuCnf, empresa);
                // The currency dictionary is keyed by the company row's moneda value, so the
                // Empresa dictionary has to be built and read first.
                IDiccionarioTabla oDiccionaMoneda = DiccionarioTablaFactory.CreateDiccionarioTabla(DiccionarioTablaFactory.KeyDiccionarioTabla.Moneda, oDiccionaEmpresa.GetValue("moneda").ToString());
                // Runs only after the three source dictionaries exist and moneda was read, so an
                // exception in those steps leaves the previous masks untouched.
                Clear();
                // Each value goes through Internal_SetValue below, which drops blank or whitespace
                // strings instead of storing them.
                SetValue(KeyDiccionarioMascara.wc_grantotal, oDiccionaMoneda.GetValue("grantotal").ToString());
                SetValue(KeyDiccionarioMascara.wc_total, oDiccionaMoneda.GetValue("total").ToString());
                SetValue(KeyDiccionarioMascara.wc_subtotal, oDiccionaMoneda.GetValue("subtotal").ToString());
                SetValue(KeyDiccionarioMascara.wc_precioven, oDiccionaMoneda.GetValue("preuventa").ToString());
                SetValue(KeyDiccionarioMascara.wc_unidades, oDiccionaFactucnf.GetValue(FactuCnfMetadata.UNIDADES).ToString());
                // mascarapes is optional in factucnf; when the key is absent the weight mask falls
                // back to "999,999.99".
                SetValue(KeyDiccionarioMascara.wc_mascarapeso, (oDiccionaFactucnf.ContainsKey(FactuCnfMetadata.MASCARAPES) ? oDiccionaFactucnf.GetValue(FactuCnfMetadata.MASCARAPES).ToString() : "999,999.99"));
                // Boxes and both discount and surcharge percentages use fixed masks rather than
                // table values.
                SetValue(KeyDiccionarioMascara.wc_mascaracajas, "999,999");
                SetValue(KeyDiccionarioMascara.wc_granunidades, oDiccionaFactucnf.GetValue(FactuCnfMetadata.GRANUNIDADES).ToString());
                SetValue(KeyDiccionarioMascara.wc_tpc, oDiccionaEmpresa.GetValue("tpc").ToString());
                SetValue(KeyDiccionarioMascara.wc_tpcdto, "999.99");
                SetValue(KeyDiccionarioMascara.wc_tpcrec, "999.99");

                // The currency object is reloaded only when it exists and has a non-blank code,
                // after all masks are in place.
                if (EW_GLOBAL._Moneda != null && !string.IsNullOrWhiteSpace(EW_GLOBAL._Moneda._Codigo))

                    EW_GLOBAL._Moneda._Reload();

                lbRetorno = true;
                _dataLoaded = true;

            }
            catch (Exception ex)
            {
                // Any exception from loading or reading the tables ends here; the method then
                // returns false and _dataLoaded is left unchanged.
                MensajeError = "Error en la carga de los diccionarios de máscaras de moneda." + "\n\n" + ex.Message.Trim();
                OnError(new ErrorEventArgs(MensajeError));
                if (EW_GLOBAL._lMostrarMensajes)
                    System.Windows.Forms.MessageBox.Show(MensajeError, "Mensaje de carga de diccionarios", MessageBoxButtons.OK, MessageBoxIcon.Error);
                lbRetorno = false;
            }
            return lbRetorno;
        }

        /// <summary>
        /// A null base result becomes an empty string and raises the error state; a found value is
        /// converted to string, and both paths are trimmed before returning.
        /// </summary>
        protected override string Internal_GetValue(KeyDiccionarioMascara key)
        {
            if (!EW_GLOBAL._EsEjecutable) return "";
            string lsRet;
            object oRes = base.Internal_GetValue(key);
            if (oRes == null)
            {
                lsRet = "";
                HuboError = true;
                MensajeError = "Error en la obtención de la mascara " + key.ToString() + "\n\nNo se ha encontrado esta máscara en EW_GLOBAL._Mascaras";
                OnError(new ErrorEventArgs(MensajeError));
                if (EW_GLOBAL._lMostrarMensajes)
                    System.Windows.Forms.MessageBox.Show(MensajeError, "Mensaje de Diccionario Mascaras", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                lsRet = oRes.ToString();
            }
            return lsRet.Trim();
        }




        /// <summary>
        /// Skips the base setter when the application is not executable or the value is blank, so
        /// LoadData never stores an empty mask.
        /// </summary>
        protected override void Internal_SetValue(KeyDiccionarioMascara key, string value, bool lbSiExiste = true)
        {
            if (!EW_GLOBAL._EsEjecutable || string.IsNullOrWhiteSpace(value)) { return; }
            base.Internal_SetValue(key, value, lbSiExiste);
        }
    }
}
