using System.Collections.Generic;
using System.Resources;

namespace Fenvitra.Tests.Library
{
    /// <summary>The language strings (s_...) a program hands to the library's classes.</summary>
    class Strings : ResourceManager
    {
        readonly Dictionary<string, string> strings;
        public Strings(Dictionary<string, string> strings = null) { this.strings = strings ?? new Dictionary<string, string>(); }
        public override string GetString(string name) => strings.TryGetValue(name, out string s) ? s : name;
    }
}
