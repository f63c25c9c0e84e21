/*
 * Wraps the host log's Error method. Each message gets a prefix with the caller's file name, line
 * number and member name, which the compiler supplies through the caller-info attributes. Optional
 * data is appended as indented JSON.
 */
using System;
using Newtonsoft.Json;
using System.IO;
using System.Runtime.CompilerServices;
using Newtonsoft.Json.Converters;
using Resto.Front.Api.RoundingUAPlugin.Interfaces;

namespace Resto.Front.Api.RoundingUAPlugin.Helper
{
    internal class PluginLog : IPluginLog
    {
        /// <summary>
        /// These serializer settings are shared by all calls: reference loops are skipped instead
        /// of throwing, and enums are written by name.
        /// </summary>
        private static readonly JsonSerializerSettings _jsonSerializerSettings = new JsonSerializerSettings
        {
            ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
            Formatting = Formatting.Indented,
            Converters = new System.Collections.Generic.List<JsonConverter>
            {
                new StringEnumConverter(),
            },
        };

        public void Error(string message, object data = null, [CallerMemberName] string functionName = "",
            [CallerLineNumber] long lineNumber = 0, [CallerFilePath] string filename = "")
        {
            LogMessage(BaseMessage(functionName, lineNumber, filename), message + Serialize(data), PluginContext.Log.Error);
        }

        private static string Serialize(object data)
        {
            // Without data nothing is appended, so the logged text ends right after the message.
            if (data == null)
                return string.Empty;

            return "\n" + JsonConvert.SerializeObject(data, _jsonSerializerSettings);
        }

        private static void LogMessage(string baseMessage, string content, Action<string> logMethod)
        {
            logMethod?.Invoke(baseMessage + " :: " + content);
        }

        private static string BaseMessage(string functionName, long lineNumber, string filename)
        {
            return $"(File:{Path.GetFileName(filename)} , line {lineNumber}),Function:: {functionName}";
        }
    }
}
