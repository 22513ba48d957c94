/*
 * Builds and stores communication log entries. GetDto copies the identifying fields of an
 * OfflineDatosComunicaciones into a Log_comoffDto, and Insert turns a filled DTO into a log_comoff
 * row.
 */
using System;
using System.Data.Entity;
using gardenix.offline.DataAccess.Dto;
using gardenix.offline.DataAccess.Model;
using gardenix.offline.Negocio.Clases;
using CallaBex.S50.DataAccess.Repository;

namespace gardenix.offline.DataAccess.Repository
{
	public class Log_comoffRepository : Repository<log_comoff>, ILog_comoffRepository
	{
		public Log_comoffRepository(DbContext context)
			: base(context)
		{
		}
		public Log_comoffDto GetDto(OfflineDatosComunicaciones datos)
		{
			// Sucursal is filled only when _IsCentral is set and is an empty string otherwise.
			// Detalle, Resultado and TipoDato are left for the caller to set before Insert.
			return new Log_comoffDto()
			{
				IdLog = datos._Log_ComoffID,
				MultConf = datos._MultConf,
				TipoCom = datos._TipoCom,
				Usuario = datos._Usuario,
				Sucursal = datos._IsCentral ? datos._Sucursal : "",
			};
		}
		public void Insert(Log_comoffDto logDto)
		{
			// FECHA takes the local time of the insert and GUID_ID gets a fresh value, so two
			// inserts of the same DTO give distinct rows.
			var log = new log_comoff()
			{
				DETALLE = logDto.Detalle,
				IDLOG = logDto.IdLog,
				MULTCONF = logDto.MultConf,
				RESULTADO = logDto.Resultado,
				SUCURSAL = logDto.Sucursal,
				TIPOCOM = logDto.TipoCom,
				TIPODATO = logDto.TipoDato,
				USUARIO = logDto.Usuario,
				FECHA = DateTime.Now,
				GUID_ID = Guid.NewGuid().ToString()
			};
			Insert(log);
		}
	}
}
