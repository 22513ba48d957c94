/*
 * Adds offline control to cadastral-reference maintenance (RefCatastral) on top of
 * ManteExtGenericoDA-backed ManteExtGenerico. After a successful load in the After phase, it
 * checks read-only status against control table CTRL_MREF by code alone, with relation id 416. On
 * delete, in the Before phase and when maintenance control holds for that id, it records a net
 * deletion if a control row exists and then removes the control entry by code.
 */
using brinoria.contabilidad;
using gardenix.offline.Negocio.Clases;
using gardenix.offline.DataAccess;
using brinoria.docscompra;
using brinoria.ewbase;
using brinoria.interficies;
using brinoria.global;
using brinoria.global.DependencyInjection;
using System.Collections.Generic;



namespace gardenix.offline.Negocio.Mantes
{
    public class ManteExtReferenciasCatastrales : ManteExtGenerico
    {
        #region Variables

        private readonly string tablaExtendida = "CTRL_MREF";
        /// <summary>
        /// Paired with the control table name; both _Load and _Delete use this pair.
        /// </summary>
        private readonly int idTabrel = 416;

        private RefCatastral oReferenciaCatastral;

        #endregion Variables

        #region Constructor
        /// <summary>
        /// Chains to the data-access constructor and then sets the main maintenance object that the
        /// overrides cast to RefCatastral.
        /// </summary>
        public ManteExtReferenciasCatastrales(IMante _mantePrincipal, IManteExtGenericoDA manteExtGenericoDA) : this(manteExtGenericoDA)
        {
            this._Mante = _mantePrincipal;
        }

        public ManteExtReferenciasCatastrales(IManteExtGenericoDA manteExtGenericoDA) : base(manteExtGenericoDA) { }

        #endregion Constructor

        #region Overrides
        public override bool _Load()
        {
            bool returnValue = base._Load();

            // The read-only check is made only after the base load succeeded, in the After phase.
            if (returnValue && this._eBeforeAfter == TipoExecute.After)
            {
                // The code is the only filter and is quoted through SQLString.
                Dictionary<string, string> filtros = new Dictionary<string, string>
                {
                    { "codigo", this._manteExtGenericoDA.SQLString(((RefCatastral)this._Mante)._Codigo) }
                };

                this.SoloLecturaOffline(new List<string> { this._manteExtGenericoDA.SQLString(idTabrel) }, tablaExtendida, filtros);

            }


            return returnValue;
        }

        public override bool _Delete()
        {
            bool returnValue = true;


            // References that are still new or awaiting a code are not touched and return true.
            if (((RefCatastral)this._Mante)._Estado != ewMante._EstadosMantenimiento.EntrandoNuevo && ((RefCatastral)this._Mante)._Estado != ewMante._EstadosMantenimiento.EsperandoCodigo)
            {

                // Cached on the first delete and reused afterwards.
                if (this.oReferenciaCatastral == null) { this.oReferenciaCatastral = (RefCatastral)base._Mante; }
                returnValue = base._Delete();

                if (!string.IsNullOrEmpty(this.oReferenciaCatastral._Codigo))
                {
                    if (this._eBeforeAfter == TipoExecute.Before && this._offlineConfig.CondicionControlMantenimiento(idTabrel))
                    {
                        // Looks up the control row by code only, with the other key arguments left
                        // empty.
                        if (this._offlineConfig.RevisarTablaControlManten(this.tablaExtendida, this.oReferenciaCatastral._Codigo, "", "", ""))
                        {
                            this._offlineConfig.InsertDeleteNet("MANTENIMIENTOS", this.oReferenciaCatastral._DataBase, this.oReferenciaCatastral._Tabla, 1, this.cEjercicio,
                                                                " where codigo = " + this._manteExtGenericoDA.SQLString(this.oReferenciaCatastral._Codigo));
                        }

                        // Removes the control entry whenever the condition holds, even when no
                        // control row was found above.
                        this._offlineConfig.DeleteTablaControlManten(this.tablaExtendida, this.oReferenciaCatastral._Codigo, "codigo", "", "", "");
                    }

                    // Returns the base delete result; an empty code falls through to true.
                    return returnValue;
                }

            }


            return true;

        }


        #endregion Overrides
    }
}
