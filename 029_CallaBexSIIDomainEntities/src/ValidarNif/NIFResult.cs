/*
 * Holds one result entry and implements both INIFResult and INIFMasivoResult, so NIFResultList can
 * hold it as an INIFMasivoResult. It carries a Result bool, a Resultado string, the NIF concerned
 * and an Error, the last two held in ObjectContainers.
 */
using System.Xml.Serialization;
using CallaBex.SII.Interfaces.Entities.ValidarNif;
using CallaBex.SII.Domain.Entities.COM;
using CallaBex.SII.Interfaces.Entities;

namespace CallaBex.SII.Domain.Entities.ValidarNif
{
    public class NIFResult : INIFResult ,INIFMasivoResult
    {
        private ObjectContainer<Interfaces.Entities.ValidarNif.INIF, NIF> _nif = new ObjectContainer<Interfaces.Entities.ValidarNif.INIF, NIF>();
        private ObjectContainer<IError, Error> _error = new ObjectContainer<IError, Error>();

        private bool _result;

        /// <summary>
        /// Kept apart from Result; the class never derives one from the other, so a caller can set
        /// them to disagree.
        /// </summary>
        private string _resultado;

        public bool Result
        {
            get
            {
                return this._result;
            }
            set
            {
                this._result = value;
            }
        }
        /// <summary>
        /// Unlike most container-backed properties in these entities, NIF and Error have no
        /// Instantiated flag; get and set go straight to the container.
        /// </summary>
        public Interfaces.Entities.ValidarNif.INIF NIF
        {
            get
            {
                return _nif.Instance;
            }
            set
            {
                _nif.Instance = value;
            }
        }

        public IError Error
        {
            get
            {
                return _error.Instance;
            }
            set
            {
                _error.Instance = value;
            }
        }

        public string Resultado
        {
            get
            {
                return this._resultado;
            }
            set
            {
                this._resultado = value;
            }
        }
    }
}
