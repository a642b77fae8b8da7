/*
 * Shared static hashtables; the shown code never sets them, so they start null.
 */
using System.Collections;

internal class IrcLookups
{
    internal static Hashtable CommandTable;
    internal static Hashtable DisplayModeTable;
    internal static Hashtable ServerInfoTable;
}
