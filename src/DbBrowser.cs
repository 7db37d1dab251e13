using System.Runtime.InteropServices;

namespace DbExt
{
    /// <summary>
    /// Unlike DbBrowserControl, this browser has no panel and leaves the handling of EViews
    /// messages to the Callback field.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), ComSourceInterfaces(typeof(EViewsEdx.IDatabaseBrowserEvents)), Guid("f4eeda69-3457-4785-ac2d-36a81aee88f0"), ComVisible(true)]
    public class DbBrowser : EViewsEdx.IDatabaseBrowser
    {
        public event BrowserEventEventHandler BrowserEvent;

        // Optional callback that handles the messages received from EViews
        public EViewsEventCallback Callback;

        public DbBrowser()
        {
        }

        // Method for sending messages from a browser component to EViews
        // commandId is the type of message sent, while commandArgs is an object
        // that can contain any information pertinent to message. Result
        // is an object containing any value EViews returns to the browser
        public object SendMessage(EViewsEdx.MessageId commandId, object commandArgs = null)
        {
            object Result = null;
            // Copying the event to a local first means a handler removed between the check and the
            // call cannot cause a null reference.
            var browserEventEventHandler = BrowserEvent;
            if (browserEventEventHandler != null)
            {
                // Result is passed by reference so a subscriber can return a value to the browser;
                // without one null is returned.
                browserEventEventHandler(commandId, commandArgs, ref Result);
            }

            return Result;
        }

        // Send the activate message
        public void SendActivateMessage()
        {
            SendMessage(EViewsEdx.MessageId.Activate);
        }

        // Send the exit message to close the browser control
        public void SendExitMessage()
        {
            SendMessage(EViewsEdx.MessageId.Exit);
        }

        // Send the message to add the selected items from the browser
        public void SendAddSelectedMessage()
        {
            // AddSelected carries the argument "OK"; activate and exit send null.
            SendMessage(EViewsEdx.MessageId.AddSelected, "OK");
        }

        // Method for receiving any messages from EViews and act on them if needed
        public object EViewsEvent(EViewsEdx.MessageId commandId, object commandArgs)
        {
            // Without a callback every message from EViews is acknowledged with "OK" and otherwise
            // ignored.
            if (Callback != null)
            {
                return Callback(commandId, commandArgs);
            }

            return "OK";
        }

        public delegate object EViewsEventCallback(EViewsEdx.MessageId commandId, object commandArgs);

        public delegate void BrowserEventEventHandler(EViewsEdx.MessageId commandId, object commandArgs, ref object Result);
    }
}
