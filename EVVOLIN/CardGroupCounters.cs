/*
 * Declares four static dictionaries mapping string keys to integers, shared across the assembly;
 * each starts null.
 */
using System.Collections.Generic;

internal class CardGroupCounters
{
    internal static Dictionary<string, int> CardGroupIds;
    internal static Dictionary<string, int> TerminalIds;

    internal static Dictionary<string, int> DeviceIds;

    internal static Dictionary<string, int> ProductIds;
}
