using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace Sage.Data.Exchange.Model
{
	/// <summary>A kind of verb (a write-back request) with the schema of its payload.</summary>
	public interface IVerbType
	{
		string Name { get; }
		ObjectSchema GetSchema();
	}

	/// <summary>What a verb is applied in: the engine's services, the dataset, the verb and its user.</summary>
	public class VerbDataContext
	{
		public VerbDataContext(IServiceProvider serviceProvider, IDataset dataset, IVerbType verbType, string verbId, string userId)
		{
			ServiceProvider = serviceProvider;
			Dataset = dataset;
			VerbType = verbType;
			VerbId = verbId;
			UserId = userId;
		}

		public IServiceProvider ServiceProvider { get; private set; }
		public IDataset Dataset { get; private set; }
		public IVerbType VerbType { get; private set; }
		public string VerbId { get; private set; }
		public string UserId { get; private set; }

		/// <summary>Id of the last record the verb created, handed back to the engine.</summary>
		public string LastCreatedId { get; set; }
	}

	/// <summary>
	/// Names one artefact (an image of a captured document) kept by the connectivity adapter.
	/// </summary>
	public class ArtefactResourceSpecification
	{
		public ArtefactResourceSpecification(string linkType, string linkId, string type, DateTime created, string reference, string format)
		{
			LinkType = linkType;
			LinkId = linkId;
			Type = type;
			Created = created;
			Reference = reference;
			Format = format;
		}

		public string LinkType { get; private set; }
		public string LinkId { get; private set; }
		public string Type { get; private set; }
		public DateTime Created { get; private set; }
		public string Reference { get; private set; }
		public string Format { get; private set; }

		/// <summary>A file name unique for the artefact, with no character a path forbids.</summary>
		public string GenerateFileName()
		{
			string name = string.Join("_", LinkType, LinkId, Type, Created.ToString("yyyyMMddHHmmss"), Reference) + "." + Format;
			return new string(name.Select(c => Path.GetInvalidFileNameChars().Contains(c) ? '_' : c).ToArray());
		}
	}

	/// <summary>File resources of the connectivity adapter.</summary>
	public interface IFileResourceService
	{
		Task<string> BuildArtefactUrlAsync(IDataset dataset, ArtefactResourceSpecification specification);
	}

	public interface IFileResourceServiceWithDownload : IFileResourceService
	{
		Task DownloadArtefactAsync(IDataset dataset, ArtefactResourceSpecification specification, string filePath);
	}
}
