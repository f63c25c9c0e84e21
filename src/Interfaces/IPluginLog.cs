/*
 * Declares error logging in which the compiler fills in the calling member, line and file.
 */
using System.Runtime.CompilerServices;

namespace Resto.Front.Api.RoundingUAPlugin.Interfaces
{
    internal interface IPluginLog
    {
        void Error(string message, object data = null, [CallerMemberName] string functionName = "",
            [CallerLineNumber] long lineNumber = 0, [CallerFilePath] string filename = "");
    }
}
