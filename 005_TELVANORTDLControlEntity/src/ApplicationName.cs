/*
 * Holds a single application name string, empty until set, with public get and set.
 */
namespace TELVANOR.TDLControl.Entity
{
    public class ApplicationName
    {
        private string applicationNameWithVersion = string.Empty;
        public string ApplicationNameWithVersion { get => applicationNameWithVersion; set => applicationNameWithVersion = value; }
    }
}
