using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace Sage.Central.AutoUpdateManager
{
    public enum SoftwareUpdateTicketState
    {
        Created,
        DownloadInProgress,
        DownloadSuspended,
        DownloadCompleted,
        Ready,
        InstallInProgress,
        InstallFinishing,
        ProcessingInterupted,
        Installed,
    }

    /// <summary>
    /// One update found for an entity, followed from its finding to its installation.
    /// </summary>
    public interface ISoftwareUpdateTicket
    {
        Guid UpdateID { get; }
        string VersionNumber { get; }
        SoftwareUpdateTicketState State { get; }
    }

    internal class SoftwareUpdateTicket : ISoftwareUpdateTicket
    {
        public Guid UpdateID { get; set; }
        public string VersionNumber { get; set; }
        public SoftwareUpdateTicketState State { get; set; }
        public string UpdateType { get; set; }
        public string FriendlyName { get; set; }
        public string Description { get; set; }
        public long Size { get; set; }
        public string Url { get; set; }
        public string File { get; set; }
    }

    public static class AutoUpdateClientSettings
    {
        /// <summary>
        /// The file where the last check of the entity left its tickets
        /// (...\Sage\Central\AutoUpdates\&lt;entity id&gt;\ApplicationData.dat); its write time is the
        /// last check.
        /// </summary>
        public static string GetStoredDataPath(IEntity entity)
        {
            return Path.Combine(GetDataFolder(entity), "ApplicationData.dat");
        }

        internal static string GetDataFolder(IEntity entity)
        {
            return Path.Combine(Path.Combine(AutoUpdateManagerUtils.CommonDataFolder, @"Sage\Central\AutoUpdates"), entity.ToString());
        }
    }

    public static class TicketManager
    {
        /// <summary>
        /// The tickets saved for the entity, by update id; empty when it was never checked.
        /// </summary>
        public static IDictionary<Guid, ISoftwareUpdateTicket> LoadSavedTickets(IEntity entity)
        {
            Dictionary<Guid, ISoftwareUpdateTicket> tickets = new Dictionary<Guid, ISoftwareUpdateTicket>();
            string file = AutoUpdateClientSettings.GetStoredDataPath(entity);
            if (!System.IO.File.Exists(file))
                return tickets;

            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(file);
            foreach (XmlElement x in doc.GetElementsByTagName("Ticket"))
            {
                SoftwareUpdateTicket t = new SoftwareUpdateTicket();
                t.UpdateID = new Guid(x.GetAttribute("UpdateID"));
                t.VersionNumber = x.GetAttribute("VersionNumber");
                t.State = (SoftwareUpdateTicketState)Enum.Parse(typeof(SoftwareUpdateTicketState), x.GetAttribute("State"));
                t.UpdateType = x.GetAttribute("UpdateType");
                t.FriendlyName = x.GetAttribute("FriendlyName");
                t.Description = x.GetAttribute("Description");
                t.Size = XmlConvert.ToInt64(x.GetAttribute("Size"));
                t.Url = x.GetAttribute("Url");
                t.File = x.GetAttribute("File");
                tickets[t.UpdateID] = t;
            }
            return tickets;
        }

        internal static void SaveTickets(IEntity entity, IDictionary<Guid, ISoftwareUpdateTicket> tickets)
        {
            string file = AutoUpdateClientSettings.GetStoredDataPath(entity);
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            XmlDocument doc = new XmlDocument();
            XmlElement root = doc.CreateElement("Tickets");
            doc.AppendChild(root);
            foreach (SoftwareUpdateTicket t in tickets.Values)
            {
                XmlElement x = doc.CreateElement("Ticket");
                x.SetAttribute("UpdateID", t.UpdateID.ToString());
                x.SetAttribute("VersionNumber", t.VersionNumber);
                x.SetAttribute("State", t.State.ToString());
                x.SetAttribute("UpdateType", t.UpdateType);
                x.SetAttribute("FriendlyName", t.FriendlyName);
                x.SetAttribute("Description", t.Description);
                x.SetAttribute("Size", XmlConvert.ToString(t.Size));
                x.SetAttribute("Url", t.Url);
                x.SetAttribute("File", t.File);
                root.AppendChild(x);
            }
            doc.Save(file);
        }
    }
}
