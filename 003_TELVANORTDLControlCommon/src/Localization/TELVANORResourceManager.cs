using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace TELVANOR.Localization.WPF
{
    /// <summary>
    /// Loads the culture resource files of one folder. A file is named from the base name and the
    /// culture, for example Resources.en.xml, and holds one Resource element per text:
    /// &lt;Resource Id="Key" Identifier="..." Comment="..."&gt;Value&lt;/Resource&gt;.
    /// </summary>
    public class TELVANORResourceManager
    {
        private readonly Dictionary<CultureInfo, LocalizationResourceSet> resourceSets = new Dictionary<CultureInfo, LocalizationResourceSet>();

        public CultureInfo CurrentCulture { get; set; } = CultureInfo.InvariantCulture;

        /// <summary>
        /// Gets the resources of a culture, or null when no file was loaded for it.
        /// </summary>
        public LocalizationResourceSet this[CultureInfo culture] =>
            culture != null && resourceSets.TryGetValue(culture, out var resourceSet) ? resourceSet : null;

        /// <summary>
        /// Reads every "baseFileName.culture.xml" file of the folder. A missing folder loads nothing.
        /// </summary>
        public void LoadResources(string folderPath, string baseFileName)
        {
            folderPath = folderPath?.Replace('\\', Path.DirectorySeparatorChar);
            if (string.IsNullOrEmpty(folderPath) || !Directory.Exists(folderPath))
            {
                return;
            }

            foreach (string filePath in Directory.GetFiles(folderPath, baseFileName + ".*.xml"))
            {
                string cultureName = Path.GetFileNameWithoutExtension(filePath).Substring(baseFileName.Length + 1);
                var entries = XDocument.Load(filePath).Root.Elements("Resource").Select(x => new LocalizationResourceEntry(
                    (string)x.Attribute("Id"), (string)x.Attribute("Identifier") ?? string.Empty, (string)x.Attribute("Comment") ?? string.Empty, x.Value));
                resourceSets[new CultureInfo(cultureName)] = new LocalizationResourceSet(entries);
            }
        }

        public IEnumerable<CultureInfo> GetAvailableCultures() => resourceSets.Keys.ToList();
    }

    /// <summary>
    /// The texts of one culture, looked up by Id.
    /// </summary>
    public class LocalizationResourceSet
    {
        private readonly Dictionary<string, LocalizationResourceEntry> entries = new Dictionary<string, LocalizationResourceEntry>();

        public LocalizationResourceSet(IEnumerable<LocalizationResourceEntry> resourceEntries)
        {
            foreach (var entry in resourceEntries)
            {
                entries[entry.Id] = entry;
            }
        }

        public IEnumerable<LocalizationResourceEntry> ResourceEntries => entries.Values;

        public LocalizationResourceEntry this[string key] => key != null && entries.TryGetValue(key, out var entry) ? entry : null;

        public bool Contains(string key) => key != null && entries.ContainsKey(key);
    }

    public class LocalizationResourceEntry
    {
        public LocalizationResourceEntry(string id, string identifier, string comment, object value)
        {
            Id = id;
            Identifier = identifier;
            Comment = comment;
            Value = value;
        }

        public string Id { get; }

        public string Identifier { get; }

        public string Comment { get; }

        public object Value { get; }
    }
}
