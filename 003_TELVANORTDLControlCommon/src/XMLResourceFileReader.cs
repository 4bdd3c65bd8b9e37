using System;

namespace TELVANOR.TDLControl.Common
{
    /// <summary>
    /// Would read a value of the program's XML resource (the device password). That resource is
    /// not part of this build, so every read fails.
    /// </summary>
    public static class XMLResourceFileReader
    {
        public static string GetXMLData(string elementName) =>
            throw new NotSupportedException($"The XML resource holding '{elementName}' is not part of this build.");
    }
}
