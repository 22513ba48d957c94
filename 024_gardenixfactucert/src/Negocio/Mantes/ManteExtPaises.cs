/*
 * Extends a country maintenance form so that saving an edited country asks for confirmation when
 * its letter (_Letra) changed while the company has certified records. _Save runs
 * _ValidacionesSave before base._Save. The validation reads the current company from the global
 * variables and compares the edited Paises with a new Paises built from the same code. On a No
 * answer it puts the earlier letter back and refreshes the form. This check never cancels the
 * save, since the validation result stays true.
 */
using brinoria.cliente;
using brinoria.ewbase;
using brinoria.interficies;
using System;
using System.Windows.Forms;
using brinoria.@global;
using static brinoria.ewbase.ewMante;
using brinoria.tools;
using gardenix.factucert.Negocio.Clases;

namespace gardenix.factucert.Negocio.Mantes
{
    public class ManteExtPaises : _ExtensionMante
    {
        private bool _lNewSerieCertificable;

        public ManteExtPaises() { }

        /// <summary>
        /// Binds the extension to the main maintenance; _ValidacionesSave casts this _Mante to
        /// ewMante and to Paises, so it must be both.
        /// </summary>
        public ManteExtPaises(IMante toMantePrincipal):this()
        {
            _Mante = toMantePrincipal;
        }

        #region Métodos sobrecargados
        public override bool _New(string tcCodigo = "")
        {
            bool lResutado = false;

            lResutado = base._New(tcCodigo);


            return lResutado;
        }

        public override bool _Load()
        {
            bool lResultado;

            lResultado = base._Load();

            return lResultado;
        }

        public override bool _Save()
        {
            if (!_ValidacionesSave()) { return false; }


            return base._Save();
        }

        public bool _ValidacionesSave()
        {
            string _tcEmpresa;
            bool _Resultado = true, _lCertificados = false;

            _tcEmpresa = EW_GLOBAL._GetVariable("wc_empresa").ToString();

            // Only edits of an existing record are checked, so new records never see the prompt.
            if (((ewMante)_Mante)._Estado == _EstadosMantenimiento.EditandoRegistro)
            {
                if (FunctionsFactuCert._HayRegistrosCertificados(_tcEmpresa, 2, ref _lCertificados))
                {
                    Paises _TablaPaises = new Paises(_Mante._Codigo);

                    if (_TablaPaises._Letra != ((Paises)_Mante)._Letra)
                    {
                        string _tcMensaje = $"Se han modificado los siguientes datos utilizados en documentos certificados:" + 
                            $"{Environment.NewLine}" +
                            $"{(((Paises)_Mante)._Letra != _TablaPaises._Letra ? "- Sigla" + Environment.NewLine : "")}" +
                            $"{Environment.NewLine}" +
                            $"Los registros de certificación ya generados no se alteran, si es necesario genere rectificativas." + 
                            $"{Environment.NewLine}" +
                            $"Los cambios se verán reflejados si nuevamente se imprime o se exporta a PDF el documento. " +
                            $"{Environment.NewLine}" +
                            $"{Environment.NewLine}" +
                            $"¿Desea mantener la modificación de estos campos?";

                        // Answering No reverts only _Letra on the edited object and redraws the
                        // form; the save still continues, now with the earlier letter.
                        if (DialogResult.No == _FormMante._MessageBox(_tcMensaje, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.Yes))
                        {
                            ((Paises)_Mante)._Letra = _TablaPaises._Letra;
                            ((ewMante)_Mante)._FormMante._Refresh();
                        }
                    }
                }
            }

            return _Resultado;
        }
        #endregion

    }
}
