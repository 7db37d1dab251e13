/*
 * Checks with xUnit how DbBrowserControl and DbBrowser pass messages both ways. Outgoing Send
 * calls raise BrowserEvent and return the Result that a handler sets. Incoming
 * IDatabaseBrowser.EViewsEvent calls are answered by the browser itself. Each test builds its own
 * instance, so the tests share no state.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using EViewsEdx;
using Xunit;

namespace DbExt.Tests
{
    public class DbBrowserControlTests
    {
        [Fact]
        public void UpdateFromModelShowsStatusAndLogin()
        {
            using (var control = new DbBrowserControl())
            {
                control.UpdateFromModel(new DbBrowserModel { status = "Connected as:", login = "jdoe" });

                // The labels are looked up by control name, so renaming lblConnect or lblUser in
                // the control breaks these lookups.
                Assert.Equal("Connected as:", control.Controls["lblConnect"].Text);
                Assert.Equal("jdoe", control.Controls["lblUser"].Text);
            }
        }

        [Fact]
        public void SendMessagesRaiseBrowserEventAndReturnTheResult()
        {
            using (var control = new DbBrowserControl())
            {
                // With no handler attached, SendMessage returns null rather than failing.
                Assert.Null(control.SendMessage(MessageId.Activate));

                var seen = new List<Tuple<MessageId, object>>();
                control.BrowserEvent += (MessageId commandId, object commandArgs, ref object Result) =>
                {
                    seen.Add(Tuple.Create(commandId, commandArgs));
                    Result = "answer";
                };
                control.SendActivateMessage();
                control.SendExitMessage();
                control.SendAddSelectedMessage();

                // The list must match the call order, and only AddSelected carries an argument,
                // the string "OK"; Activate and Exit send null.
                Assert.Equal(new[]
                {
                    Tuple.Create(MessageId.Activate, (object)null),
                    Tuple.Create(MessageId.Exit, (object)null),
                    Tuple.Create(MessageId.AddSelected, (object)"OK")
                }, seen);
                // SendMessage hands back whatever the handler wrote into Result, here "answer".
                Assert.Equal("answer", control.SendMessage(MessageId.Activate));
            }
        }

        [Fact]
        public void EViewsEventTurnsThePanelAliceBlueAndAnswersOk()
        {
            using (var control = new DbBrowserControl())
            {
                // The call goes through IDatabaseBrowser, as the host makes it; the control
                // answers lowercase "ok!", unlike DbBrowser's "OK".
                Assert.Equal("ok!", ((IDatabaseBrowser)control).EViewsEvent(MessageId.Activate, null));
                Assert.Equal(Color.AliceBlue, control.BackColor);
            }
        }
    }

    public class DbBrowserTests
    {
        [Fact]
        public void SendMessagesRaiseBrowserEventAndReturnTheResult()
        {
            var browser = new DbBrowser();
            Assert.Null(browser.SendMessage(MessageId.Activate));

            var seen = new List<Tuple<MessageId, object>>();
            browser.BrowserEvent += (MessageId commandId, object commandArgs, ref object Result) =>
            {
                seen.Add(Tuple.Create(commandId, commandArgs));
                Result = "answer";
            };
            browser.SendActivateMessage();
            browser.SendExitMessage();
            browser.SendAddSelectedMessage();

            Assert.Equal(new[]
            {
                Tuple.Create(MessageId.Activate, (object)null),
                Tuple.Create(MessageId.Exit, (object)null),
                Tuple.Create(MessageId.AddSelected, (object)"OK")
            }, seen);
            Assert.Equal("answer", browser.SendMessage(MessageId.Activate));
        }

        [Fact]
        public void EViewsEventGoesToTheCallbackOrIsAnsweredOk()
        {
            var browser = new DbBrowser();
            // Without a Callback, DbBrowser answers "OK" itself.
            Assert.Equal("OK", ((IDatabaseBrowser)browser).EViewsEvent(MessageId.Exit, null));

            browser.Callback = (commandId, commandArgs) => commandId + " " + commandArgs;
            // Once Callback is set, its return value becomes the answer: Exit and "args" are
            // joined into "Exit args".
            Assert.Equal("Exit args", ((IDatabaseBrowser)browser).EViewsEvent(MessageId.Exit, "args"));
        }
    }
}
