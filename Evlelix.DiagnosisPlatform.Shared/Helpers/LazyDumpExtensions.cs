using System;
using Newtonsoft.Json;

namespace Evlelix.DiagnosisPlatform.Shared.Helpers
{
    /// <summary>
    /// Dumps an object for tracing only when the log entry is written.
    /// </summary>
    public static class LazyDumpExtensions
    {
        /// <summary>
        /// Returns an object whose <see cref="object.ToString"/> gives a JSON dump of <paramref name="source"/>.
        /// </summary>
        public static object LazyDump(this object source)
        {
            return new LazyDumpObject(source);
        }

        private sealed class LazyDumpObject
        {
            private static readonly JsonSerializerSettings Settings = new JsonSerializerSettings
            {
                ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
                Error = (sender, args) => args.ErrorContext.Handled = true
            };

            private readonly object source;

            public LazyDumpObject(object source)
            {
                this.source = source;
            }

            public override string ToString()
            {
                try
                {
                    return JsonConvert.SerializeObject(source, Settings);
                }
                catch (Exception)
                {
                    // not serializable: its own text is the dump
                    return source?.ToString() ?? "null";
                }
            }
        }
    }
}
