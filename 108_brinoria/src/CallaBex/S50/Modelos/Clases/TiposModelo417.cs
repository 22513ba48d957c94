using brinoria.contabilidad;
using brinoria.enumerations;
using brinoria.interficies;
using System;
using System.Collections.Generic;

namespace CallaBex.S50.Modelos.Clases
{
    /// <summary>
    /// TiposModelo420 derives from this class without overriding anything, so the list built here
    /// is also the list model 420 returns; a change to it affects both.
    /// </summary>
    public class TiposModelo417 : TiposModelo
    {
        /// <summary>
        /// Uses the base constructor overload that takes one model code string rather than a list;
        /// 417 is the only code given, matching the first argument of every entry below.
        /// </summary>
        public TiposModelo417(string tcCodigo) : base(tcCodigo, TipoImpuestoModelos.IGIC, "417") { }

        /// <summary>
        ///Devuelve todos los tipos de operación para el tipo de modelo 417/420/425
        /// </summary>
        /// <returns></returns>
        protected override List<ITipoOperacionModelo> _GetTiposOperacionModelos()
        {
            return new List<ITipoOperacionModelo>
            {
                new TipoOperacionModelo("417", "DEV_01", "IGIC Devengado (Modelo 417/420/425)", "En este apartado se deben indicar el o los tipos de IVA que se utilizarán para las ventas de bienes y servicios de IGIC corriente y nacional, cualquiera que sea el % de IGIC utilizado.", false, eConfiguracioInformacionModelo.SinInformacion),
                new TipoOperacionModelo("417", "DEV_MO", "IGIC Devengado - Modificación de bases y cuotas (Modelo 417/420/425)", "En este apartado se deben indicar el o los tipos de IGIC utilizados para registrar una modificación de bases o cuotas." + Environment.NewLine +
                "Todos los movimientos registrados con los tipos aquí indicados acumularán en este bloque.", true, eConfiguracioInformacionModelo.TodoIGIC),
                new TipoOperacionModelo("417", "DED_01", "IGIC Deducible en operaciones interiores de bienes y servicios corrientes  (Modelo417/420/425)", "En este apartado se deben indicar el o los tipos de IGIC que se utilizarán para las compras de bienes y servicios de IGIC corriente y nacional, cualquiera que sea el % de IGIC utilizado.", false, eConfiguracioInformacionModelo.SinInformacion),
                new TipoOperacionModelo("417", "DED_B1", "IGIC Deducible en operaciones interiores de bienes de inversión (Modelo417/420/425)", "En este apartado se deben indicar el o los tipos de IGIC que se utilizarán para las compras de bienes de inversión de IGIC corriente y nacional, cualquiera que sea el % de IGIC utilizado.", false, eConfiguracioInformacionModelo.SinInformacion),
                new TipoOperacionModelo("417", "DED_02", "IGIC Deducible por importaciones de bienes corrientes (Modelo 417/420/425)", "En este apartado se deben indicar los tipos de IGIC utilizados para registrar las importaciones, es decir, compras extracomunitarias de bienes corrientes.", false, eConfiguracioInformacionModelo.SinInformacion),
                new TipoOperacionModelo("417", "DED_B2", "IGIC Deducible por las importaciones de bienes de inversión (Modelo 417/420/425)", "En este apartado se deben indicar los tipos de IGIC utilizados para registrar las importaciones, es decir, compras extracomunitarias de bienes de inversión.", false, eConfiguracioInformacionModelo.SinInformacion),
                new TipoOperacionModelo("417", "DED_RE", "Rectificación de deducciones (Modelo 417/420/425)", "En este apartado se deben indicar el o los tipos de IGIC utilizados para registrar una rectificación de deducción." + Environment.NewLine +
                "Todos los movimientos registrados con los tipos aquí indicados acumularán en este bloque.", false, eConfiguracioInformacionModelo.SinInformacion),
                new TipoOperacionModeloDevOn("417", "Operaciones no sujetas o con inversión del sujeto pasivo que originan el derecho a deducción (Modelo 417/420/425)", "En este apartado se deben indicar el o lo tipos de IGIC utilizados para registrar operaciones no sujetas o de ISP con derecho a deducción.", true, eConfiguracioInformacionModelo.TodoIGIC),
                new TipoOperacionModelo("417", "MOBCCI", "Modificación de bases y cuotas por concurso o créditos incobrables (Modelo 417/420/425)", "En este apartado se deben indicar el o los tipos de IGIC utilizados para registrar una modificación de bases o cuotas por concurso o créditos incobrables." + Environment.NewLine +
                "Todos los movimientos registrados con los tipos aquí indicados acumularán en este bloque.", true, eConfiguracioInformacionModelo.TodoIGIC),
                new TipoOperacionModelo("417", "EXCLUI", "Tipos de IGIC excluidos (Modelo 417/420/425 y SII)", "En este apartado se deben indicar el o los tipos de IGIC que no deben acumular para la generación de los modelos 417, 420, 425 y SII.", false, eConfiguracioInformacionModelo.SinInformacion),
                new TipoOperacionModelo("417", "BIINTR", "Entregas de bienes de inversión para el transmitente (Modelo 417)", "En este apartado se debe indicar el tipo de IGIC que se utiliza para registrar las entregas que para el adquiriente tienen condición de bien de inversión."  + Environment.NewLine +
                "Esta configuración únicamente aplica para el modelo 417.", true, eConfiguracioInformacionModelo.TodoIGIC),
                new TipoOperacionModelo("417", "ODD390", "Operaciones exentas sin derecho a deducción (Modelo 417 y SII)", "En este apartado se debe indicar el tipo de IGIC que se utiliza para registrar las operaciones sujetas exentas con un motivo de exención." + Environment.NewLine +
                "Esta configuración únicamente aplica para el modelo 417.", true, eConfiguracioInformacionModelo.TodoIGIC),
                new TipoOperacionModelo("417", "NSECDD", "Otras operaciones exentas con derecho a deducción (Modelo 417 y SII)", "En este apartado se debe indicar el tipo de IGIC que se utiliza para registrar las operaciones exentas con derecho a deducción."  + Environment.NewLine +
                "Esta configuración únicamente aplica para el modelo 417.", true, eConfiguracioInformacionModelo.TodoIGIC),
                new TipoOperacionModelo("417", "DEV_IS", "IGIC Devengado - Operaciones con inversión del sujeto pasivo (Modelo 417/420/425 y SII)", "En este apartado se deben indicar el o los tipos de IGIC utilizados para registrar los IGICs repercutidos ocasionados por operaciones con inversión del sujeto pasivo (es decir, IGIC autorepercutido)."+ Environment.NewLine +
                "En configuraciones estándar, los tipos de IGIC utilizados para registrar estos movimientos equivale a los Equivalentes Comunitarios / ISP o bien, a aquellos tipos que el usuario indique de forma manual al registrar operaciones con inversión del sujeto pasivo."  + Environment.NewLine +
                "Todos los movimientos registrados con los tipos aquí indicados acumularán en este bloque.", false, eConfiguracioInformacionModelo.SinInformacion),
                new TipoOperacionModeloDevOp("417", "Operaciones asimiladas (Modelo 417/420/425 y SII)", "En este apartado se deben indicar el o los tipos de IGIC utilizados para registrar las operaciones asimiladas.", true, eConfiguracioInformacionModelo.TodoIGIC),
                new TipoOperacionModelo("417", "DOI", "Libro registro de determinadas operaciones intracomunitarias (SII)", "En este apartado se debe indicar el o los tipos de IGIC que deben presentarse en el libro de determinadas operaciones intracomunitarias para el envío al SII." + Environment.NewLine +
                "Esta configuración únicamente aplica para la gestión del SII.", true, eConfiguracioInformacionModelo.TodoIGIC)
            };
        }
    }
}
