/*
 * A Windows Forms user control that EViews hosts as a database browser, exposed to COM with an
 * event source interface. Outgoing messages go through SendMessage, which raises BrowserEvent and
 * returns whatever a handler writes into the ref Result; the Send helpers wrap fixed message IDs.
 * Incoming EViews messages arrive through EViewsEvent. UpdateFromModel copies a DbBrowserModel
 * into the two labels, so InitializeComponent must have run first.
 */
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.VisualBasic.CompilerServices;

namespace DbExt
{
    [ClassInterface(ClassInterfaceType.None), ComSourceInterfaces(typeof(EViewsEdx.IDatabaseBrowserEvents)), ComVisible(true), DesignerGenerated]
    [Guid("4744F789-81F9-4FDE-A7C5-B0D9B370AF27")]
    public class DbBrowserControl : UserControl, EViewsEdx.IDatabaseBrowser
    {
        private IContainer components;
        [AccessedThroughProperty("lblConnect")]
        private Label _lblConnect;
        [AccessedThroughProperty("lblUser")]
        private Label _lblUser;
        [AccessedThroughProperty("TextBox1")]
        private TextBox _TextBox1;
        /// <summary>
        /// Backing delegate for BrowserEvent; stays null until a handler subscribes, which
        /// SendMessage checks for.
        /// </summary>
        private BrowserEventEventHandler BrowserEventEvent;

        [DebuggerNonUserCode]
        protected override void Dispose(bool disposing)
        {
            // The finally block makes base.Dispose run even if disposing the container throws.
            try
            {
                if (disposing && components != null)
                {
                    components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// Layout is suspended while the controls are created and placed, then computed once by
        /// ResumeLayout and PerformLayout.
        /// </summary>
        [DebuggerStepThrough]
        private void InitializeComponent()
        {
            lblConnect = new Label();
            lblUser = new Label();
            TextBox1 = new TextBox();
            SuspendLayout();
            lblConnect.AutoSize = true;
            lblConnect.Location = new Point(19, 19);
            lblConnect.Name = "lblConnect";
            lblConnect.Size = new Size(217, 13);
            lblConnect.TabIndex = 0;
            lblConnect.Text = "Connecting to GARRALIN Global Insight Database as:";
            lblUser.AutoSize = true;
            lblUser.Location = new Point(242, 19);
            lblUser.Name = "lblUser";
            lblUser.Size = new Size(27, 13);
            lblUser.TabIndex = 2;
            lblUser.Text = "user";
            TextBox1.BackColor = SystemColors.GradientInactiveCaption;
            TextBox1.BorderStyle = BorderStyle.None;
            TextBox1.Location = new Point(22, 51);
            TextBox1.Multiline = true;
            TextBox1.Name = "TextBox1";
            TextBox1.Size = new Size(295, 78);
            TextBox1.TabIndex = 6;
            TextBox1.Text = "Information: Please keep this window open during the whole session with Data Insight Browser.  It is required for the proper communication with EViews.";
            AutoScaleDimensions = new SizeF(6.0f, 13.0f);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = SystemColors.GradientInactiveCaption;
            Controls.Add(TextBox1);
            Controls.Add(lblUser);
            Controls.Add(lblConnect);
            MinimumSize = new Size(100, 100);
            Name = "DbBrowser";
            Size = new Size(365, 128);
            ResumeLayout(false);
            PerformLayout();
        }

        internal virtual Label lblConnect
        {
            get
            {
                return _lblConnect;
            }
            // Synchronized setters lock on the control instance, so concurrent assignments are
            // serialized.
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lblConnect = value;
            }
        }

        internal virtual Label lblUser
        {
            get
            {
                return _lblUser;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lblUser = value;
            }
        }

        internal virtual TextBox TextBox1
        {
            get
            {
                return _TextBox1;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _TextBox1 = value;
            }
        }

        public event BrowserEventEventHandler BrowserEvent
        {
            // Locking the add and remove accessors keeps two threads from losing a handler while
            // combining delegates.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                BrowserEventEvent += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                BrowserEventEvent -= value;
            }
        }

        public DbBrowserControl()
        {
            // Must run before UpdateFromModel, which dereferences lblConnect and lblUser; they are
            // null until this creates them.
            InitializeComponent();
        }

        // Method for sending messages from a browser component to EViews
        // commandId is the type of message sent, while commandArgs is an object
        // that can contain any information pertinent to message. Result
        // is an object containing any value EViews returns to the browser
        public object SendMessage(EViewsEdx.MessageId commandId, object commandArgs = null)
        {
            object Result = null;
            // Copying to a local keeps an unsubscribe between the null check and the call from
            // causing a null dereference.
            var browserEventEventHandler = BrowserEventEvent;
            if (browserEventEventHandler != null)
            {
                // With several handlers, each gets the same Result by ref, so the last handler
                // that assigns it wins; with none, null is returned.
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
            SendMessage(EViewsEdx.MessageId.AddSelected, "OK");
        }

        // Method for receiving any messages from EViews and act on them if needed
        public object EViewsEvent(EViewsEdx.MessageId commandId, object commandArgs)
        {
            // commandId and commandArgs are ignored: every incoming message turns the background
            // AliceBlue and returns the same string.
            BackColor = Color.AliceBlue;
            return "ok!";
        }

        public delegate void BrowserEventEventHandler(EViewsEdx.MessageId commandId, object commandArgs, ref object Result);

        // Get values from the model and display them
        public void UpdateFromModel(DbBrowserModel model)
        {
            // A null model throws NullReferenceException here.
            lblConnect.Text = model.status;
            lblUser.Text = model.login;
        }
    }
}
