/*
 * Forwards navigation requests and their settings to one lazily created navigation object, which
 * add-ons may wrap around the default implementation. Every property and method goes through that
 * same instance, so _ShowDialog, _TipoNavegacion or VieneDeFox set here shape the next _Navigate
 * or _OpenPantallaDocument call. Before delegating, _Navigate lets the feature rollout rewrite the
 * target screen or cancel the navigation.
 */
using brinoria.functions;
using brinoria.@global;
using brinoria.interficies;
using System;
using CallaBex.S50.Addons;
using CallaBex.S50.Features;
using Newtonsoft.Json.Linq;
using brinoria.botones;
using brinoria.botones.Clases;

namespace brinoria.objetos.Widgets
{
    public class WidgetsNavigateClass
    {
        public enum _TiposNavegacion
        {
            indefinido = 0,
            listado = 1,
            proceso = 2,
            grafica = 3,
            mantenimiento = 4,
            formsnet = 5
        };

        private IWidgetsNavigateClass _oNeocio = null;

        public bool _ShowDialog
        {
            get { return Negocio._ShowDialog; }
            set { Negocio._ShowDialog = value; }
        }
        public _TiposNavegacion _TipoNavegacion
        {
            get { return Negocio._TipoNavegacion; }
            set { Negocio._TipoNavegacion = value; }
        }

        /// <summary>
        /// Este parámetro ahora mismo lo utilizamos en el método _Navigate para decir que venimos de FOX, y por eso no tiene que controlar las ListasPrevias y tiene que crear directamente el documento.
        /// </summary>
        public bool VieneDeFox 
        {
            get { return Negocio.VieneDeFox; }
            set { Negocio.VieneDeFox = value; }
        }

        /// <summary>
        /// Created on first use by any member and then reused for the life of this object.
        /// </summary>
        private IWidgetsNavigateClass Negocio
        {
            get
            {
                if (_oNeocio == null)
                {
                    _oNeocio = BuscarImplementacionesDeNavegacionDecoradas();
                }
                return _oNeocio;
            }
            set { _oNeocio = value; }
        }

        private IWidgetsNavigateClass BuscarImplementacionesDeNavegacionDecoradas()
        {
            IWidgetsNavigateClass loResult = new WidgetsNavigateClassImpl();

            // The default implementation is handed to the add-on controller, which may return a
            // decorating wrapper. When the controller returns null, a fresh default instance
            // replaces it.
            loResult = AddonsController.Instance.Commands.BuscarImplementacionesDeNavegacionDecoradas(loResult);

            //En el caso de que no habemos encontrado ninguna decoración, instanciamos la clase normal
            if (loResult == null)
            {
                loResult = new WidgetsNavigateClassImpl();
            }

            return loResult;
        }

        public bool _Navigate(string tcPantalla, bool tlFuncionFox = false, object[] taParams = null)
        {
            // The rollout works with the inverted flag, passed by ref so it can change both the
            // screen and the flag. For example, tlFuncionFox false gives true here, and if the
            // rollout leaves it alone the implementation receives false again. A false rollout
            // result cancels the navigation.
            bool lbFuncionFox = !tlFuncionFox;

            if (!FeaturesController.Instance._Rollout(ref tcPantalla, ref lbFuncionFox))
            {
                return false;
            }

            return Negocio._Navigate(tcPantalla, !lbFuncionFox, taParams);
        }

        public bool _OpenPantallaDocument(string lcClass, Type oTipoObjeto, ref IFormBase toDocForm, object[] taParams = null, string tcNavegarPantalla = "")
        {
            return Negocio._OpenPantallaDocument(lcClass, oTipoObjeto, ref toDocForm, taParams, tcNavegarPantalla);
        }
    }
}
