/*
 * Carries a SEPA communication request: alongside the base request's customer list, it holds the
 * mandate codes, the optional emails and the optional quota names, each matched to the customers
 * by position. The lists start empty rather than null, and their setters replace them outright.
 */
namespace brinoria.cliente
{
    using System.Collections.Generic;

    using brinoria.ewbase;
    using brinoria.ewbase.Clases;
    using brinoria.interficies;

    public class SepaSolicitudComunicado : SolicitudComunicado
    {

        private List<string> _lstMandatos = new List<string>();
        private List<string> _lstEmails = new List<string>();
        private List<string> _lstNombresCuotas = new List<string>();
        public List<string> _Mandatos
        {
            get { return this._lstMandatos; }
            set { this._lstMandatos = value; }
        }

        public List<string> _Emails
        {
            get { return this._lstEmails; }
            set { this._lstEmails = value; }
        }

        public List<string> _NombresCuotas
        {
            get { return this._lstNombresCuotas; }
            set { this._lstNombresCuotas = value; }
        }

        public SepaSolicitudComunicado()
        {
        }

    }

    //SepaSolicitudComunicado
}
