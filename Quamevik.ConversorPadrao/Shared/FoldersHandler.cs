/*
 * Reads the per-user folder path stored under the downloadsKey value name in Explorer's Shell
 * Folders registry key. If that value is absent, the empty-string default is returned.
 */
using Microsoft.Win32;

namespace Quamevik.ConversorPadrao.Shared
{
    public static class FoldersHandler
    {
        private const string downloadsKey = "{374DE290-123F-4565-9164-39C4925E467B}";

        public static string ObterDownloadsFolder()
        {
            return Registry.GetValue(@"HKEY_CURRENT_USER\Software\Microsoft\Windows\CurrentVersion\Explorer\Shell Folders"
                                     , downloadsKey, string.Empty).ToString();
        }
    }
}
