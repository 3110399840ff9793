/*
 * Holds an event source name and an EventLogEntryType behind get and set methods, and hides both
 * fields from the debugger's variable view.
 */
using System.Diagnostics;

internal sealed class LogEntryInfo
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string source;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private EventLogEntryType entryType;

    public string GetSource() { return source; }
    public void SetSource(string value) { source = value; }
    public EventLogEntryType GetEntryType() { return entryType; }
    public void SetEntryType(EventLogEntryType value) { entryType = value; }
}
