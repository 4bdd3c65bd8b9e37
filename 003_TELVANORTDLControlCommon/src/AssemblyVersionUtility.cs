using System.Reflection;

namespace TELVANOR.TDLControl.Common
{
    public static class AssemblyVersionUtility
    {
        /// <summary>
        /// Major.minor.build of the program (the entry assembly, else this one).
        /// </summary>
        public static string GetAssemblyVersion()
        {
            var version = (Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly()).GetName().Version;
            return $"{version.Major}.{version.Minor}.{version.Build}";
        }
    }
}
