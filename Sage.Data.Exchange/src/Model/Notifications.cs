using System;
using System.Collections.Generic;

namespace Sage.Data.Exchange.Model
{
	/// <summary>
	/// A message handed back to the engine about a verb or a job.
	/// </summary>
	public class NotificationMessage
	{
		public NotificationMessage(string message, string code = "")
		{
			Message = message;
			Code = code;
		}

		public string Message { get; set; }

		public string Code { get; set; }
	}

	/// <summary>
	/// Raised by a verb that cannot be applied; carries the messages the engine reports.
	/// </summary>
	public class VerbExecutionException : Exception
	{
		public VerbExecutionException(NotificationMessage message, bool canRetry = false, Exception innerException = null)
			: this(new List<NotificationMessage> { message }, canRetry, innerException)
		{
		}

		public VerbExecutionException(IEnumerable<NotificationMessage> messages, bool canRetry = false, Exception innerException = null)
			: base(string.Join(", ", new List<NotificationMessage>(messages).ConvertAll(m => m.Message)), innerException)
		{
			NotificationMessages = new List<NotificationMessage>(messages);
			CanRetry = canRetry;
		}

		public List<NotificationMessage> NotificationMessages { get; private set; }

		public bool CanRetry { get; private set; }
	}

	/// <summary>
	/// State of a verb as the verb writer reports it.
	/// </summary>
	public enum VerbState
	{
		Unknown,
		Pending,
		SuccessNoWriteBack,
		Failed
	}
}
