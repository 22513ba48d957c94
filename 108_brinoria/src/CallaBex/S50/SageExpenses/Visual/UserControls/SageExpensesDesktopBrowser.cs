/*
 * Chooses the start page of an embedded desktop browser based on whether the current company has a
 * stored connection record. The constructor reads the company code from the global variables, asks
 * the data-access object for matching records and sets _Destino to one of two fixed addresses.
 * Both overrides pass straight through to the base browser.
 */
using CallaBex.S50.SageExpenses.DataAccess;
using brinoria.@global;
using brinoria.objetos;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CallaBex.S50.SageExpenses.Visual.UserControls
{
    /// <summary>
    /// A browser control that is within real Windows desktop (not browser plugin)
    /// </summary>
    public class SageExpensesDesktopBrowser : DesktopBrowser
    {
        #region Atributos

        /// <summary>
        /// Used when at least one record exists for the company; the other constant covers a null
        /// or empty result.
        /// </summary>
        private const string URLCONECTADA = "https://www.product.example/en-gb/network/ ";
        private const string URLDEFECTO = "https://network.product.example/app";

        #endregion

        #region Constructores

        /// <summary>
        /// Constructor
        /// </summary>
        public SageExpensesDesktopBrowser()
            : base()
        {
            string Url = "";

            // The data-access object is disposed as soon as the lookup ends, and _Destino is set
            // afterwards from the chosen string.
            using (SageExpensesEmpresaDA da = new SageExpensesEmpresaDA())
            {
                // The company code comes from the global variable store, not from an argument, so
                // the control follows whichever company is current when it is created.
                string IdEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
                IEnumerable<SageExpensesEmpresaDTO> empresaConectada =  da.Get(IdEmpresa);

                if (empresaConectada != null && empresaConectada.Any())
                {                    
                    Url = URLCONECTADA;
                }
                else
                {
                    Url = URLDEFECTO;
                }
            }

            _Destino = new Uri(Url);
        }

        #endregion

        #region Métodos

        /// <summary>
        /// _Url function from config
        /// </summary>
        /// <param name="tcUrl"></param>
        /// <returns></returns>
        public override string _Url(string tcUrl)
        {
            return base._Url(tcUrl);
        }

        /// <summary>
        /// Navigate to _Destino URL
        /// </summary>
        protected override void _NavigateURL()
        {
            base._NavigateURL();
        }
        #endregion
    }
}
