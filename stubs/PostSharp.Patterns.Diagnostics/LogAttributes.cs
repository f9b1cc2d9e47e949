// Stand-in for PostSharp's diagnostics pattern library (not served here): the [Log] and [DoNotLog]
// attributes that mark what the logging aspect traces. Without the PostSharp post-compiler nothing
// is woven, so they only mark the code.
using System;

namespace PostSharp.Patterns.Diagnostics
{
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public sealed class LogAttribute : Attribute
    {
        public bool AttributeExclude { get; set; }
    }

    [AttributeUsage(AttributeTargets.All)]
    public sealed class DoNotLogAttribute : Attribute
    {
    }
}
