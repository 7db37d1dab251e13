// Stand-in for EViews' EViewsEdx interop assembly, which ships with EViews and can't be had here.
// It holds only the types and members that DbExt uses.

namespace EViewsEdx
{
    // The kinds of message that a browser and EViews exchange
    public enum MessageId
    {
        Activate,
        Exit,
        AddSelected
    }

    // What EViews calls on a browser to send it a message
    public interface IDatabaseBrowser
    {
        object EViewsEvent(MessageId commandId, object commandArgs);
    }

    // The events interface through which a browser sends its messages to EViews
    public interface IDatabaseBrowserEvents
    {
        void BrowserEvent(MessageId commandId, object commandArgs, ref object Result);
    }
}
