/*
 * Holds a branch's code, name, active and configured flags, and nullable dates for initial load,
 * last send and last receive.
 */
using System;
using System.ComponentModel;

namespace gardenix.offline.DataAccess.Dto
{
    public class SucursalesDto
    {
        public string CODIGO { get; set; }
        public string NOMBRE { get; set; }
        public bool ACTIVA { get; set; }
        public bool CONFIGURADA { get; set; }
        public DateTime? CARGAINICIAL { get; set; }
        public DateTime? ULTENV { get; set; }
        public DateTime? ULTREC { get; set; }
        /// <summary>
        /// Every instance creates its own empty BindingList of this same type, and nothing in this
        /// class fills it.
        /// </summary>
        public BindingList<SucursalesDto> _source = new BindingList<SucursalesDto>();

    }




}
