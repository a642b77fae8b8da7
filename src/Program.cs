using System.Collections;

/// <summary>
/// Shared static tables; they stay null until assigned elsewhere.
/// </summary>
internal class IrcLookups
{
    internal static Hashtable PrimaryTable;
    internal static Hashtable SecondaryTable;
    internal static Hashtable TertiaryTable;
}
