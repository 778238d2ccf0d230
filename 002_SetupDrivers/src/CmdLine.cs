using System.Collections.Generic;

namespace SetupDrivers
{
    /// <summary>
    /// Command-line flags of the form /name, -name or --name, optionally with a value after '=' or
    /// ':'. The indexer gives the value of a flag that was given ("true" for a bare flag), and null
    /// for one that was not.
    /// </summary>
    public class CmdLine
    {
        private Dictionary<string, string> m_Flags = new Dictionary<string, string>();

        public CmdLine(string[] args)
        {
            foreach (string arg in args)
            {
                string flag = arg.TrimStart('/', '-');
                if (flag.Length == arg.Length || flag.Length == 0)
                    continue;
                int sep = flag.IndexOfAny(new char[] { '=', ':' });
                if (sep < 0)
                    m_Flags[flag.ToLowerInvariant()] = "true";
                else
                    m_Flags[flag.Substring(0, sep).ToLowerInvariant()] = flag.Substring(sep + 1);
            }
        }

        public string this[string name]
        {
            get
            {
                string value;
                return m_Flags.TryGetValue(name.ToLowerInvariant(), out value) ? value : null;
            }
        }
    }
}
