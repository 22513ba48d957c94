/*
 * Carries the Version and VersionPublishDate values that the date lookups deserialize from the
 * .inf JSON file.
 */
using System;

namespace sage._50
{
    public class VersionJSON
    {
        string _cVersion;
        string _cVersionPublishDate;

        public string Version { get => _cVersion; set => _cVersion = value; }
        public string VersionPublishDate { get => _cVersionPublishDate; set => _cVersionPublishDate = value; }

    }
}
