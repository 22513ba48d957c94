using System;

using brinoria.ewbase;
using brinoria.interficies;


namespace brinoria.docscompra
{
    public partial class DocsCompra
    {
        /// <summary> 
        /// Element base per la part de documents de compra.
        /// </summary>
        /// <typeparam name="_TipoDocCompraCab">La tipologia del objecte de capçalera</typeparam>
        /// <typeparam name="_TipoDocCompraLin">La tipologia del objecte de linies</typeparam>
        /// <typeparam name="_TipoDocCompraPie">La tipologia del objecte de peu</typeparam>
        public partial class ewDocCompra<_TipoDocCompraCab, _TipoDocCompraLin, _TipoDocCompraPie> :
            IDocCompra<_TipoDocCompraCab, _TipoDocCompraLin, _TipoDocCompraPie>
            where _TipoDocCompraCab : IDocCompraCab
            where _TipoDocCompraLin : IDocCompraLin
            where _TipoDocCompraPie : IDocCompraPie
        {
            /// <summary>
            /// Métode que guarda en base de dades el document.
            /// </summary>
            /// <param name="tlForzar">Si forzar no es té en compte si es document solo per lectura. Es útil en el cas de marcar com impres.</param>
            /// <returns>Si s'ha realit guardat correctament o no.</returns>
            public virtual bool _SaveData(bool tlForzar = false)
            {
                string lsError = String.Empty;
                bool lbOk = false;
                bool lb_ret = false;

                // Non-bitwise OR: a read-only document is still saved when tlForzar is true, as
                // when marking it printed.
                if (!_Solo_Lectura | tlForzar)
                {
                    lbOk = _Save_Capsalera(tlForzar);
                    if (lbOk)
                    {
                      if (_Lineas.Count > 0)
                      {
                        OfflineCom_Estado();
                        // Only the line whose _Linea matches the last entry in _Lineas is tested
                        // for emptiness; every other line is always saved.
                        int last_linia = _Lineas[_Lineas.Count - 1]._Linea;
                        // Saving lines can change the header's _Modified, so it is recorded here
                        // to detect that change afterwards.
                        DateTime before_save = _Cabecera._Modified;

                        foreach (dynamic lin in _Lineas)
                        {
                            // lb_ret starts false and is set only here, so a blank trailing line,
                            // with no item, description or tax type, is skipped rather than saved.
                            if (last_linia == lin._Linea)
                                lb_ret = string.IsNullOrWhiteSpace(lin._Articulo) && string.IsNullOrWhiteSpace(lin._Definicion) && string.IsNullOrWhiteSpace(lin._TipoIva);

                            if (!lb_ret)
                            {
                                lbOk = lin._SaveLineas(tlForzar);
                                // Stops at the first line that fails, leaving later lines unsaved
                                // and making the method return false.
                                if (!lbOk)
                                    break;
                            }
                        }

                        if (lbOk)
                        {
                            // The header is saved again, without forcing, only when saving the
                            // lines changed _Modified. Its result does not affect the return
                            // value.
                            if (before_save != _Cabecera._Modified)
                                _Save_Capsalera(false);
                        }
                      }
                    }
                }
                else if (this._Solo_Lectura)
                {
                    // A read-only document that is not forced reports success without saving
                    // anything.
                    lbOk = true;
                }
                return lbOk;
            }

            public virtual bool _Printed()
            {
                return this._SetValuePrinted(true);
            }

            public virtual bool _UnPrinted()
            {
                return this._SetValuePrinted(false);
            }
        }
    }
}
