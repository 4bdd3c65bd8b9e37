using System;
using System.IO;
using System.Windows;

namespace TELVANOR.TDLControl.Common.Utilities
{
    public static class FileUtility
    {
        /// <summary>
        /// Reads a font that the program carries as a WPF resource (a pack URI).
        /// </summary>
        public static byte[] GetFontResourceFileData(string packUri)
        {
            using (Stream stream = Application.GetResourceStream(new Uri(packUri)).Stream)
            using (MemoryStream memoryStream = new MemoryStream())
            {
                stream.CopyTo(memoryStream);
                return memoryStream.ToArray();
            }
        }
    }
}
