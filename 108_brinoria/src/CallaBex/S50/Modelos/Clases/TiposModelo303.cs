/*
 * Builds the catalogue of operation types that can be configured for the IVA models. Each entry
 * ties a model code (303 or 340) and an operation code to a title, a help text, a boolean and an
 * information setting. The constructor registers the class with the base TiposModelo under the IVA
 * tax type and both model codes. The overridden _GetTiposOperacionModelos then builds the list in
 * three steps: a fixed block of entries in one initializer, then the DEV_IN entry built separately
 * so a check against today's date can alter it, then three more entries. List order therefore
 * follows these steps exactly.
 */
using brinoria.contabilidad;
using brinoria.enumerations;
using brinoria.interficies;
using System;
using System.Collections.Generic;

namespace CallaBex.S50.Modelos.Clases
{
    /// <summary>
    /// Adds no fields of its own, so instances differ only by the code given to the constructor;
    /// the operation types come from the override below, which builds them fresh on every call.
    /// </summary>
    public class TiposModelo303 : TiposModelo
    {
        /// <summary>
        /// Passes the caller's code straight through and fixes the tax type as
        /// TipoImpuestoModelos.IVA with the model codes 303 and 340. Those two strings are the only
        /// first arguments used by the entries built below. The code 340 appears on just two of
        /// them: the SII exclusion entry in the initializer and the DOI intra-community register
        /// entry appended last. Each construction creates its own list of model codes.
        /// </summary>
        public TiposModelo303(string tcCodigo) : base(tcCodigo, TipoImpuestoModelos.IVA, new List<string> { "303", "340" }) { }

        /// <summary>
        ///Devuelve todos los tipos de operación para el tipo de modelo 303/390/349
        /// </summary>
        /// <returns>Lista de modelos</returns>
        protected override List<ITipoOperacionModelo> _GetTiposOperacionModelos()
        {
            // Each entry is built from model code, operation code, title, help text, a boolean and
            // an information setting. Every entry in this file uses SinInformacion, while the
            // boolean is true for some entries and false for others. Operation codes are not
            // unique on their own: EXCLUI appears once under 303 and once under 340, so only the
            // model code tells those two apart. The fourth entry, a TipoOperacionModeloDev00,
            // takes no operation code argument, so its code comes from that class. Multi-line help
            // texts use Environment.NewLine, so the separator follows the running platform.
            var liLista =
                new List<ITipoOperacionModelo>
                {
                    new TipoOperacionModelo("303", "DEV_01", "IVA Devengado - Primer IVA (Modelo 303/390)", "En este apartado se deben indicar el o los tipos de IVA que se utilizarán para aquellos movimientos de IVA corriente y nacional al tipo 4 %. Esta configuración sirve también en el caso de trabajar con recargo de equivalencia.", false, eConfiguracioInformacionModelo.SinInformacion),
                    new TipoOperacionModelo("303", "DEV_02", "IVA Devengado - Segundo IVA (Modelo 303/390)", "En este apartado se deben indicar el o los tipos de IVA que se utilizarán para aquellos movimientos de IVA corriente y nacional al tipo 10 %. Esta configuración sirve también en el caso de trabajar con recargo de equivalencia.", false, eConfiguracioInformacionModelo.SinInformacion),
                    new TipoOperacionModelo("303", "DEV_03", "IVA Devengado - Tercer IVA (Modelo 303/390)", "En este apartado se deben indicar el o los tipos de IVA que se utilizarán para aquellos movimientos de IVA corriente y nacional al tipo 21 %. Esta configuración sirve también en el caso de trabajar con recargo de equivalencia.", false, eConfiguracioInformacionModelo.SinInformacion),
                    new TipoOperacionModeloDev00("303", "IVA Devengado - Cuarto IVA (Modelo 303/390)", "En este apartado se deben indicar el o los tipos de IVA que se utilizarán para aquellos movimientos sujetos al 0 %.", false, eConfiguracioInformacionModelo.SinInformacion),
                    new TipoOperacionModelo("303", "DEV_04", "IVA Devengado - Adquisiciones intracomunitarias de bienes y servicios (Modelo 303/390)", "En este apartado se deben indicar el o los tipos de IVA utilizados para registrar los IVAS repercutidos ocasionados por adquisiciones intracomunitarias(es decir, IVA autorepercutido)." + Environment.NewLine +
                    "En configuraciones estándar, los tipos de IVA utilizados para registrar estos movimientos equivale a los Equivalentes Comunitarios / ISP o bien, a aquellos tipos que el usuario indique de forma manual al registrar adquisiciones comunitarias que generen autofactura.", false, eConfiguracioInformacionModelo.SinInformacion),
                    new TipoOperacionModelo("303", "SUJ_B1", "Otras operaciones con Inversión del Sujeto Pasivo para bienes de inversión (Modelo 303/390)", "En este apartado se deben indicar el o los tipos de IVA utilizados para registrar los IVAS repercutidos ocasionados por adquisiciones de bienes de inversión(es decir, IVA autorepercutido)." + Environment.NewLine +
                    " En configuraciones estándar, los tipos de IVA utilizados para registrar estos movimientos equivale a los Equivalentes comunitarios / ISP o bien, a aquellos tipos que el usuario indique de forma manual al registrar adquisiciones de bienes de inversión que generen autofactura.", true, eConfiguracioInformacionModelo.SinInformacion),
                    new TipoOperacionModelo("303", "SER_01", "Otras operaciones con Inversión del Sujeto Pasivo, excepto ADQ. Intracomunitarias (Modelo 303/390)", "En este apartado se deben indicar el o los tipos de IVA utilizados para registrar los IVAS repercutidos ocasionados por adquisiciones de inversión del sujeto pasivo(es decir, IVA autorepercutido)." + Environment.NewLine +
                    "En configuraciones estándar, los tipos de IVA utilizados para registrar estos movimientos equivale a los Equivalentes comunitarios / ISP o bien, a aquellos tipos que el usuario indique de forma manual al registrar adquisiciones de ISP que generen autofactura.", false, eConfiguracioInformacionModelo.SinInformacion),
                    new TipoOperacionModelo("303", "DEV_MO", "Modificaciones de bases y cuotas (Modelo 303/390)", "En este apartado se deben indicar el o los tipos de IVA utilizados para registrar una modificación de bases o cuotas." +
                    "Todos los movimientos registrados con los tipos aquí indicados acumularán en este bloque.", true, eConfiguracioInformacionModelo.SinInformacion),
                    new TipoOperacionModelo("303", "DED_01", "IVA Deducible por cuotas soportadas de las operaciones interiores corrientes (Modelo 303/390)", "En este apartado se deben indicar los tipos de IVA utilizados para registrar los IVAS soportados ocasionados por compras nacionales corrientes, cualquiera que sea el % de IVA utilizado.", false, eConfiguracioInformacionModelo.SinInformacion),
                    new TipoOperacionModelo("303", "DED_B1", "IVA Deducible por cuotas soportadas de las operaciones interiores con bienes de inversión (Modelo 303/390)", "En este apartado se deben indicar los tipos de IVA utilizados para registrar los IVAS soportados ocasionados por compras nacionales de bienes de inversión, cualquiera que sea el % de IVA utilizado.", false, eConfiguracioInformacionModelo.SinInformacion),
                    new TipoOperacionModelo("303", "DED_02", "IVA Deducible por cuotas satisfechas en las importaciones de bienes corrientes (Modelo 303/390)", "En este apartado se deben indicar los tipos de IVA utilizados para registrar las importaciones, es decir, compras extracomunitarias de bienes corrientes.", false, eConfiguracioInformacionModelo.SinInformacion),
                    new TipoOperacionModelo("303", "DED_B2", "IVA Deducible por cuotas satisfechas en las importaciones de bienes de inversión (Modelo 303/390)", "En este apartado se deben indicar los tipos de IVA utilizados para registrar las importaciones, es decir, compras extracomunitarias de bienes de inversión.", false, eConfiguracioInformacionModelo.SinInformacion),
                    new TipoOperacionModelo("303", "DED_03", "IVA Deducible en adquisiciones intracomunitarias de bienes corrientes (Modelo 303/390 y SII)", "En este apartado se deben indicar los tipos de IVA utilizados para registrar los IVAS soportados ocasionados por adquisiciones intracomunitarias."  + Environment.NewLine +
                    "En configuraciones estándar, los tipos de IVA utilizados para registrar estos movimientos equivale a los Equivalentes Comunitarios / ISP o bien, a aquellos tipos que el usuario indique de forma manual al registrar adquisiciones intracomunitarias de bienes que generen autofactura.", false, eConfiguracioInformacionModelo.SinInformacion),
                    new TipoOperacionModelo("303", "DED_S3", "IVA Deducible en adquisiciones intracomunitarias de servicios (Modelo 303/390 y SII)", "En este apartado se deben indicar los tipos de IVA utilizados para registrar los IVAS soportados ocasionados por adquisiciones intracomunitarias de servicios." + Environment.NewLine +
                    "En configuraciones estándar, los tipos de IVA utilizados para registrar estos movimientos equivale a los Equivalentes Comunitarios / ISP o bien, a aquellos tipos que el usuario indique de forma manual al registrar adquisiciones intracomunitarias de servicios que generen autofactura.", false, eConfiguracioInformacionModelo.SinInformacion),
                    new TipoOperacionModelo("303", "DED_B3", "IVA Deducible en adquisiciones intracomunitarias de bienes de inversión (Modelo 303/390 y SII)", "En este apartado se deben indicar los tipos de IVA utilizados para registrar los IVAS soportados ocasionados por adquisiciones intracomunitarias de bienes de inversión."  + Environment.NewLine +
                    "En configuraciones estándar, los tipos de IVA utilizados para registrar estos movimientos equivale a los Equivalentes Comunitarios / ISP o bien, a aquellos tipos que el usuario indique de forma manual al registrar adquisiciones intracomunitarias de bienes de inversión que generen autofactura.", false, eConfiguracioInformacionModelo.SinInformacion),
                    new TipoOperacionModelo("303", "DED_AD", "IVA Deducible por cuotas satisfechas en las importaciones liquidado por la aduana pdte de ingreso (Modelo 303/390)", "En este apartado se deben indicar los tipos de IVA utilizados para registrar las cuotas de IVA a la importación liquidado por la Aduana pendiente de ingreso." + Environment.NewLine +
                    "Todos los movimientos con este tipo de IVA se mostrarán en este bloque y también en el IVA deducible en las importaciones de bienes corrientes.", true, eConfiguracioInformacionModelo.SinInformacion),
                    new TipoOperacionModelo("303", "DED_AI", "IVA Deducible cuotas satisfechas en las import. de bienes de inv. liquidado por aduana pdte. Ingreso (Modelo 303/390)", "En este apartado se deben indicar los tipos de IVA utilizados para registrar las cuotas de IVA a la importación liquidado por la Aduana pendiente de ingreso." + Environment.NewLine +
                    "Todos los movimientos con este tipo de IVA se mostrarán en este bloque y también en el IVA deducible en las importaciones de bienes de inversión.", true, eConfiguracioInformacionModelo.SinInformacion),
                    new TipoOperacionModelo("303", "DED_RE", "Rectificación de deducciones (Modelo 303/390)", "En este apartado se deben indicar el o los tipos de IVA utilizados para registrar una rectificación de deducción." +
                    "Todos los movimientos registrados con los tipos aquí indicados acumularán en este bloque.", true, eConfiguracioInformacionModelo.SinInformacion),
                    new TipoOperacionModelo("303", "DEV_ON", "Operaciones no sujetas (Modelo 303/390)", "En este apartado se deben indicar el o los tipos de IVA utilizados para registrar operaciones no sujetas. (marca activa en el mantenimiento de tipos de IVA como “No generar registro de IVA”)." + Environment.NewLine +
                    "Todos los movimientos registrados con los tipos aquí indicados acumularán en este bloque.", true, eConfiguracioInformacionModelo.SinInformacion),
                    new TipoOperacionModelo("303", "EXCLUI", "Tipos de IVA excluidos (Modelo 303/390)", "En este apartado se deben indicar el o los tipos de IVA que no deben acumular en el modelo 303 y 390", true, eConfiguracioInformacionModelo.SinInformacion),
                    new TipoOperacionModelo("303", "DEV_IS", "Operaciones con Inversión del Sujeto Pasivo en ventas (Modelo 303/390 y SII)", "En este apartado se deben indicar el o los tipos de IVA utilizados para registrar las ventas con inversión del sujeto pasivo."  + Environment.NewLine +
                    "Todos los movimientos registrados con los tipos aquí indicados acumularán en este bloque.", true, eConfiguracioInformacionModelo.SinInformacion),
                    new TipoOperacionModelo("303", "DEV_EI", "Entregas intracomunitarias de bienes y servicios (Modelo 303/390 y SII)", "En este apartado se deben indicar el o los tipos de IVA utilizados para registrar las ventas intracomunitarias.", true, eConfiguracioInformacionModelo.SinInformacion),
                    new TipoOperacionModelo("303", "DEV_OP", "Operaciones asimiladas (Modelo 303/390 y SII)", "En este apartado se deben indicar el o los tipos de IVA utilizados para registrar las operaciones asimiladas." + Environment.NewLine +
                    "Son movimientos de entregas intracomunitarias que se declaran como exportaciones y operaciones asimiladas.", true, eConfiguracioInformacionModelo.SinInformacion),
                    new TipoOperacionModelo("340", "EXCLUI", "Tipos de IVA excluidos (SII)", "En este apartado se deben indicar el o los tipos de IVA que no deben acumular para el envío al SII." + Environment.NewLine +
                    "Esta configuración únicamente aplica para la gestión del SII.", true, eConfiguracioInformacionModelo.SinInformacion),
                    new TipoOperacionModelo("303", "ODD390", "Operaciones exentas sin derecho a deducción (Modelo 390 y SII)", "En este apartado se debe indicar el tipo de IVA(0 %) que se utiliza para registrar las operaciones sujetas exentas con un motivo de exención." + Environment.NewLine +
                    "Esta configuración aplica para el modelo 390 y para el envío al SII.", true, eConfiguracioInformacionModelo.SinInformacion),
                    new TipoOperacionModelo("303", "ENT390", "Entregas de bienes de inversión (Modelo 390)", "En este apartado se deben indicar el o los tipos de IVA que se utilizan para registrar las ventas de bienes de inversión."  + Environment.NewLine +
                    "Esta configuración únicamente aplica para el modelo 390.", true, eConfiguracioInformacionModelo.SinInformacion),
                    new TipoOperacionModelo("303", "AIE390", "Adquisiciones interiores exentas (Modelo 390)", "En este apartado se deben indicar el o los tipos de IVA que se utilizan para registrar las adquisiciones interiores exentas." + Environment.NewLine +
                    "Esta configuración únicamente aplica para el modelo 390.", true, eConfiguracioInformacionModelo.SinInformacion),
                    new TipoOperacionModelo("303", "DCA390", "IVA devengado - Modif. Bases y cuotas por auto de declaración de concurso de acreedores (Modelo 390)", "En este apartado se deben indicar el o los tipos de IVA que se utilizan para registrar las modificaciones de bases y cuotas por auto de declaración de concurso de acreedores." + Environment.NewLine +
                    "Esta configuración únicamente aplica para el modelo 390.", true, eConfiguracioInformacionModelo.SinInformacion)
                };

            // Cutoff after which the DEV_IN option is disabled; it has no time part, so it stands
            // for midnight at the start of that day.
            var ldFechaAutorepercutidoOSS = new DateTime(2021, 07, 01);
            // Rebuilds today's local date from DateTime.Now with the time of day dropped, so the
            // comparison below works on whole calendar days. Any moment during the cutoff day then
            // compares as equal to the cutoff rather than later than it.
            var ldFechaHoy = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
            // DEV_IN is held in a variable instead of sitting in the initializer, so the date
            // check can change it before it is added. It is created with the boolean false and its
            // original SII help text, which stay untouched whenever the check does not fire.
            var liTipoOperacionModelo = new TipoOperacionModelo("303", "DEV_IN", "Operaciones por internet desde España a CEE (SII)", "En este apartado se deben indicar el o los tipos de IVA(% de IVA no nacionales) que se utilizan para registrar ventas por internet desde España a otros estados miembros de la UE." + Environment.NewLine +
                                                                "En el envío al SII son tratadas como operaciones no sujetas." + Environment.NewLine +
                                                                "Esta configuración únicamente aplica para la gestión del SII.", false, eConfiguracioInformacionModelo.SinInformacion);

            // Esta opción de configuración deja de ser válida con la aplicación a partir del 01/07/2021 del Real Decreto Ley 7/2021, de 27 de abril (ventas por internet). Quitamos la opción que estaba por defecto
            if (ldFechaAutorepercutidoOSS < ldFechaHoy)
            {
                // This block runs only when the cutoff is strictly earlier than today. On the
                // cutoff day itself the two dates are equal, the comparison is false and the entry
                // keeps what its constructor gave it. On any later day the block runs and replaces
                // _Observaciones with a notice pointing to the OSS operation type in the
                // accounting entry. The help text passed to the constructor is overwritten, not
                // extended, so after the cutoff only the notice remains.
                liTipoOperacionModelo._Observaciones = "Con la entrada en vigor del Real Decreto Ley 7/2021, de 27 de abril (Transposición de Directivas de IVA en el Comercio Electrónico), esta opción de configuración deja de estar operativa." + Environment.NewLine +
                                                       " Para la correcta acumulación en modelos y envío al SII, debe relacionarse con el tipo de operación \"Operaciones en el Régimen de la Unión - OSS\" en el asiento contable.";
                // Set after the text is replaced, so the option is still listed together with its
                // explanation but carries _Activo false. Nothing in this method sets it back to
                // true, and before the cutoff the flag is left as the constructor set it.
                liTipoOperacionModelo._Activo = false;
            }
            // Added whether or not the check fired, so DEV_IN is always present in the returned
            // list and sits directly after the last initializer entry. Only its observations and
            // active flag depend on the date.
            liLista.Add(liTipoOperacionModelo);
            // Appended after DEV_IN, so it follows the date-dependent entry in list order. It is
            // tagged 303 although its help text limits it to SII handling.
            liLista.Add(new TipoOperacionModelo("303", "NSECDD", "Operaciones nacionales sujetas exentas con derecho a deducción (SII)", "En este apartado se debe indicar el tipo de IVA(0 %) que se utiliza para registrar las prestaciones de servicios relacionadas con importaciones." + Environment.NewLine +
                                                                                                 "Esta configuración únicamente aplica para la gestión del SII.", true, eConfiguracioInformacionModelo.SinInformacion));

            // Tagged 303 although its title covers both the models and SII. Its help text says
            // these VAT types do not accumulate in models, which sets this entry apart from the
            // other 303 entries that feed the model blocks.
            liLista.Add(new TipoOperacionModelo("303", "NODEDU", "Operaciones no deducibles (Modelo 303/390 y SII) ", "En este apartado se deben indicar el o los tipos de IVA configurados como no deducibles (marca no activada de IVA deducible en el mantenimiento de tipos de IVA) para el envío correcto al SII." + Environment.NewLine +
                                                                                          " Estos tipos de IVA no acumulan en modelos.", true, eConfiguracioInformacionModelo.SinInformacion));
            // Second entry tagged 340 and the last element of the returned list. Any code that
            // reads the list by position sees it after NODEDU.
            liLista.Add(new TipoOperacionModelo("340", "DOI", "Libro registro de determinadas operaciones intracomunitarias (SII)", "En este apartado se debe indicar el o los tipos de IVA que deben presentarse en el libro de determinadas operaciones intracomunitarias para el envío al SII." + Environment.NewLine +
                                                                                               "Esta configuración únicamente aplica para la gestión del SII.", true, eConfiguracioInformacionModelo.SinInformacion));

            // A new list is built on every call. Changes a caller makes to the returned list do
            // not carry over to the next call, and the DEV_IN date check is evaluated again each
            // time. For example, a call on the cutoff day and a call on the following day return
            // DEV_IN with different observations and active flag.
            return liLista;
        }
    }
}
