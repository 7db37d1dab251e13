// Stand-in for EViews as host: EViews creates the browser through COM, shows the panel in its
// window, listens to BrowserEvent and sends its own messages through IDatabaseBrowser.EViewsEvent.
// EViews can't run here, so this program does that part, and no more.
using System;
using System.Windows.Forms;
using DbExt;
using EViewsEdx;

namespace HostExample
{
    internal static class Program
    {
        [STAThread]
        private static void Main(string[] args)
        {
            var control = new DbBrowserControl();
            var browser = new DbBrowser();
            control.UpdateFromModel(new DbBrowserModel { status = args[0], login = args[1] });
            control.BrowserEvent += OnBrowserEvent;
            browser.BrowserEvent += OnBrowserEvent;
            browser.Callback = (commandId, commandArgs) =>
            {
                Console.WriteLine("DbBrowser got " + commandId + " (" + (commandArgs ?? "null") + ")");
                return "DbBrowser handled " + commandId;
            };

            var form = new Form { Text = "EViews", ClientSize = control.Size };
            form.Controls.Add(control);
            form.Shown += (sender, e) =>
            {
                Console.WriteLine("DbBrowserControl answers: " + ((IDatabaseBrowser)control).EViewsEvent(MessageId.Activate, null));
                Console.WriteLine("DbBrowser answers: " + ((IDatabaseBrowser)browser).EViewsEvent(MessageId.Activate, null));
                control.SendActivateMessage();
                control.SendAddSelectedMessage();
            };
            form.FormClosed += (sender, e) => control.SendExitMessage();
            Application.Run(form);
        }

        // EViews' side of BrowserEvent: prints the message and answers it through Result
        private static void OnBrowserEvent(MessageId commandId, object commandArgs, ref object Result)
        {
            Console.WriteLine("EViews got " + commandId + " (" + (commandArgs ?? "null") + ")");
            Result = "EViews received " + commandId;
        }
    }
}
