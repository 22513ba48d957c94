using System;
using gardenix.imexasi.Negocio.Clases;
using brinoria.@global;
using CallaBex.S50.Addons;

namespace gardenix.imexasi
{
    public static class IMEXASI
    {
        #region Atributos
        public static imexasiConfig _imexasiConfig;
        public static ImportacionXDiario _ImportaXDiario;
        #endregion

        #region Nombre del Addon
        public static string _NombreAddOn = "IMEXASI";
        #endregion

        #region Obtiene el Objeto del Addon
        /// <summary>
        /// Returns null when the addon manager has no addon registered under _NombreAddOn.
        /// </summary>
        public static imexasi _Get_Objeto_Modulo()
        {
            imexasi loObjetoAddon = null;

            //Obtiene el objeto del gestor de Addons (Addons Manager)
            var lAddon = AddonsController.Instance.AddonsManager.GetAddon(_NombreAddOn);

            if (lAddon != null)
            {
                //Haz una conversión del objeto.
                loObjetoAddon = (imexasi)lAddon;
            }

            return loObjetoAddon;
        }

        /// <summary>
        /// Graba la opción que se usó en el flags de opciones
        /// </summary>
        /// <param name="esImportacion">true para importación, false para exportación</param>
        public static void _GrabarOpcFlagsIMPEXP(bool esImportacion = true)
        {
            string lcValor = "";

            // Import and export keep separate counters. The first use stores 1, and each later use
            // adds one. The stored value is parsed as UInt16, so non-numeric text or a value above
            // 65535 throws.
            string lcOpcFlag = esImportacion ? "IMPEXPASI_IMP" : "IMPEXPASI_EXP";

            if (!EW_GLOBAL._GetDbVariableString(lcOpcFlag, ref lcValor, ""))
                lcValor = "1";
            else
                lcValor = (Convert.ToUInt16(lcValor) + 1).ToString();//Incrementa 1

            EW_GLOBAL._SaveDbVariable(lcOpcFlag, lcValor, "I");
        }
        #endregion
    }
}
