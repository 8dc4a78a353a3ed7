/*
 * Holds one process-wide string-to-string map: Register adds pairs, and GetEntries returns the
 * live dictionary itself rather than a copy.
 */
using System;
using System.Collections.Generic;

namespace QuataRen.Registry
{
    internal static class NameRegistry
    {
        private static Dictionary<string, string> _entries = new Dictionary<string, string>();

        internal static Dictionary<string, string> GetEntries()
        {
            return _entries;
        }

        internal static void Register(string key, string value)
        {
            try
            {
                _entries.Add(key, value);
            }
            catch (Exception exception)
            {
                // Add fails on a duplicate or null key. The message of the new exception is the
                // original message plus "-" and the key, and the original exception type is not
                // kept.
                throw new Exception(exception.Message + "-" + key);
            }
        }
    }
}
