/*
 * Collects the target computer, credentials and share for a deployment in a modal tabbed dialog,
 * with most public properties reading and writing the underlying controls directly. Host lookups
 * start from the Computer tab's events and run on a new thread in ResolveHost, which writes the
 * resolved name, first address and any error back into the tab and turns the OK button on or off.
 * The "use default" check boxes swap the credential and share controls between the stored defaults
 * and empty values. Callers should set DefaultCredentials and DefaultShare before the matching
 * UseDefault flag, and set IsDefaultOverrideVisible before the form is shown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using Priretia.Windows.Forms;

namespace NetDeploy.Forms
{
    /// <summary>
    /// This form serves as a tool to assign and access properties vital to NetDeploy.
    /// It takes into account Computers, Credentials, and Shares.
    /// </summary>
    public class Options : Form
    {
        #region Public Members

        /// <summary>
        /// Gets or sets whether this form (and entire NetDeploy) should use the specified default credentials (otherwise specify).
        /// </summary>
        public bool UseDefaultCredentials
        {
            // Setting this raises the check box's CheckedChanged handler only when the value
            // changes, and that handler copies whatever _defaultCredentials holds at that moment
            // into credentialsControl.
            get { return useDefaultCredentialsCheckBox.Checked; }
            set { useDefaultCredentialsCheckBox.Checked = value; }
        }

        /// <summary>
        /// Gets or sets whether this form (and entire NetDeploy) should use the specified default share (otherwise specify).
        /// </summary>
        public bool UseDefaultShare
        {
            // As with UseDefaultCredentials, a change here copies the current _defaultShare into
            // the share box or clears it.
            get { return useDefaultShareCheckBox.Checked; }
            set { useDefaultShareCheckBox.Checked = value; }
        }

        /// <summary>
        /// Read only in Options_Shown, so changing it after the form is shown has no effect on the
        /// layout.
        /// </summary>
        private bool _isDefaultOverrideVisible = true;
        /// <summary>
        /// Gets or sets whether the "use defaults" check box options will be visible.
        /// </summary>
        public bool IsDefaultOverrideVisible
        {
            get { return _isDefaultOverrideVisible; }
            set { _isDefaultOverrideVisible = value; }
        }

        /// <summary>
        /// Handed to credentialsControl only when the default-credentials box becomes checked;
        /// replacing this afterwards does not update the control.
        /// </summary>
        private ServerCredentials _defaultCredentials = new ServerCredentials();
        /// <summary>
        /// Gets or sets the default credentials specified by Options.
        /// </summary>
        internal ServerCredentials DefaultCredentials
        {
            get { return _defaultCredentials; }
            set { _defaultCredentials = value; }
        }

        /// <summary>
        /// Copied into shareTextBox only when the default-share box becomes checked.
        /// </summary>
        private string _defaultShare = String.Empty;
        /// <summary>
        /// Gets or sets the default share specified by Options.
        /// </summary>
        public string DefaultShare
        {
            get { return _defaultShare; }
            set { _defaultShare = value; }
        }

        /// <summary>
        /// Gets or sets the selected credentials.
        /// </summary>
        internal ServerCredentials SelectedCredentials
        {
            get { return credentialsControl.SelectedCredentials; }
            set { credentialsControl.SelectedCredentials = value; }
        }

        /// <summary>
        /// Gets or sets the browsable share on the remote computer.
        /// </summary>
        public string Share
        {
            // Assigning the text raises shareTextBox_TextChanged, which refreshes the effective
            // UNC path label.
            get { return shareTextBox.Text; }
            set { shareTextBox.Text = value; }
        }

        private bool _isComputerTabWritable;
        /// <summary>
        /// Determines whether the computer fields on the "Computer" tab will be editable or not.
        /// </summary>
        public bool IsComputerTabWritable
        {
            // Defaults to false, so the constructor leaves every field on the Computer tab
            // disabled until a caller sets this.
            get { return _isComputerTabWritable; }
            set 
            { 
                _isComputerTabWritable = value;
                // Applied at once, so the property can be changed before or after the form is
                // shown.
                ApplyIsComputerTabWritable();
            }
        }


        /// <summary>
        /// Defaults to false, so the constructor removes the Computer tab that InitializeComponent
        /// added; callers must set this to true to show it.
        /// </summary>
        private bool _isComputerTabVisible;
        /// <summary>
        /// Gets or sets the visibility of the "Computer" tab
        /// </summary>
        public bool IsComputerTabVisible
        {
            get { return _isComputerTabVisible; }
            set 
            {
                _isComputerTabVisible = value;
                ApplyIsComputerTabVisible();
            }
        }

        /// <summary>
        /// Sets/Gets a description of the use of this form (i.e. the reason for opening it).
        /// </summary>
        public string Description
        {
            get { return descriptionLabel.Text; }
            set { descriptionLabel.Text = value; }
        }

        /// <summary>
        /// Gets or sets the host name (ex. "my.webserver.example")
        /// </summary>
        public string HostName
        {
            get { return hostNameTextBox.Text; }
            set { hostNameTextBox.Text = value; }
        }

        /// <summary>
        /// Gets or sets the IP address (ex. "203.0.113.17")
        /// </summary>
        public string IpAddress
        {
            get { return ipAddressTextBox.Text; }
            set { ipAddressTextBox.Text = value; }
        }

        /// <summary>
        /// Written from the worker thread in ResolveHost; it keeps its previous value when
        /// Dns.GetHostEntry throws.
        /// </summary>
        private IPHostEntry _ipHostEntry;
        /// <summary>
        /// Gets or sets the IP Host Entry.
        /// </summary>
        public IPHostEntry IpHostEntry
        {
            get { return _ipHostEntry; }
            set { _ipHostEntry = value; }
        }

        #endregion // Public Members

        #region Internal Members

        /// <summary>
        /// Variable used rationalize validation.
        /// </summary>
        private long _activeNameResolutions = 0;

        #endregion // Internal Members

        #region Constructors

        /// <summary>
        /// Creates an instance of the Options form.
        /// </summary>
        public Options()
        {
            InitializeComponent();

            // Both flags are still false here, which removes the Computer tab and disables its
            // fields.
            ApplyIsComputerTabVisible();
            ApplyIsComputerTabWritable();
        }

        #endregion // Constructors

        #region Private Functions

        private void ApplyIsComputerTabWritable()
        {
            // Turning a field on here ignores which radio button is checked; the radio handlers
            // set the text boxes again only when their button's checked state changes.
            hostNameRadioButton.Enabled = _isComputerTabWritable;
            hostNameTextBox.Enabled = _isComputerTabWritable;
            ipAddressRadioButton.Enabled = _isComputerTabWritable;
            ipAddressTextBox.Enabled = _isComputerTabWritable;
            resolveHostButton.Enabled = _isComputerTabWritable;

            // it doesn't make sense to type in the ip address text box
            if (_isComputerTabWritable)
            {
                // After this, only hostNameTextBox is enabled, so ResolveHost takes the host-name
                // path until the IP radio button is chosen.
                ipAddressTextBox.Enabled = false;
            }
        }

        private void ApplyIsComputerTabVisible()
        {
            // The Contains check makes repeated true assignments a no-op instead of inserting the
            // page twice.
            if (_isComputerTabVisible && !this.tabControl1.TabPages.Contains(this.computerTabPage))
            {
                // Reading Handle forces creation of the native tab control before the page is
                // inserted at the front.
                IntPtr h = this.tabControl1.Handle;
                this.tabControl1.TabPages.Insert(0, this.computerTabPage);
                // Mono keeps the selected index at 0 across the insert, so selecting index 0 alone
                // changes nothing and leaves the previous page shown; stepping off it first does.
                this.tabControl1.SelectedIndex = 1;
                this.tabControl1.SelectedTab = this.computerTabPage;
            }
            else if(!_isComputerTabVisible)
            {
                // Removal leaves the page object alive, so it can be inserted again later.
                this.tabControl1.TabPages.Remove(this.computerTabPage);
            }
        }

        /// <summary>
        /// Resolves the entered host name or IP address. Runs on a worker thread.
        /// </summary>
        private void ResolveHost()
        {
            // A lookup started while another is in progress returns here without work, for example
            // when leaving the host box and then clicking Resolve Host before the first lookup
            // ends.
            if (Interlocked.Read(ref _activeNameResolutions) != 0)
            {
                return;
            }

            Interlocked.Increment(ref _activeNameResolutions);
            try
            {
                // Every control access in this method goes through CrossThreadOperation because it
                // runs on a thread other than the one that created the controls.
                CrossThreadOperation.SetProperty(resolveHostButton, "Enabled", null, false);
                CrossThreadOperation.SetProperty(resolveHostButton, "Text", null, "Resolving...");

                // Whether the host box is enabled, not which radio button is checked, picks the
                // lookup type; with the Computer tab read-only both boxes are disabled and the IP
                // text is parsed.
                bool useHostName = (bool)CrossThreadOperation.GetProperty(hostNameTextBox, "Enabled", null);
                string hostName = (string)CrossThreadOperation.GetProperty(hostNameTextBox, "Text", null);
                string ipAddress = (string)CrossThreadOperation.GetProperty(ipAddressTextBox, "Text", null);

                try
                {
                    if (useHostName)
                    {
                        _ipHostEntry = Dns.GetHostEntry(hostName);
                    }
                    else
                    {
                        // An unparsable IP such as "10.0.0" throws FormatException here and lands
                        // in the catch below.
                        _ipHostEntry = Dns.GetHostEntry(IPAddress.Parse(ipAddress));
                    }

                    // Replaces the typed values with the resolved ones, e.g. typing an IP fills in
                    // the host's name and the first address in AddressList.
                    CrossThreadOperation.SetProperty(hostNameTextBox, "Text", null, _ipHostEntry.HostName);
                    CrossThreadOperation.SetProperty(ipAddressTextBox, "Text", null, _ipHostEntry.AddressList[0].ToString());
                    CrossThreadOperation.SetProperty(nameResolutionExceptionLabel, "Text", null, String.Empty);
                    CrossThreadOperation.SetProperty(okButton, "Enabled", null, true);
                }
                catch (Exception ex)
                {
                    // Any failure, including an empty AddressList, shows the exception message and
                    // keeps OK disabled until a later lookup succeeds.
                    CrossThreadOperation.SetProperty(nameResolutionExceptionLabel, "Text", null, ex.Message);
                    CrossThreadOperation.SetProperty(okButton, "Enabled", null, false);
                }

                // Restores the button after both success and failure; an exception from these
                // calls would skip it, but the finally block still releases the counter.
                CrossThreadOperation.SetProperty(resolveHostButton, "Text", null, "Resolve Host");
                CrossThreadOperation.SetProperty(resolveHostButton, "Enabled", null, true);
            }
            finally
            {
                // Decrementing in finally keeps the counter from staying at one, which would block
                // all later lookups.
                Interlocked.Decrement(ref _activeNameResolutions);
            }
        }

        /// <summary>
        /// Shows the full UNC path of the share on the selected computer.
        /// </summary>
        private void SetEffectiveShareLabel()
        {
            // Used when the Computer tab is hidden or both boxes are empty, e.g. share "apps"
            // gives \\server\apps.
            string server = "server";
            if (IsComputerTabVisible)
            {
                if (!String.IsNullOrEmpty(hostNameTextBox.Text))
                {
                    server = hostNameTextBox.Text;
                }
                else if (!String.IsNullOrEmpty(ipAddressTextBox.Text))
                {
                    server = ipAddressTextBox.Text;
                }
            }
            // Host "build01" with share "deploy" gives \\build01\deploy; the label is refreshed
            // only on share text changes and on entering the Share tab, not when the host changes.
            effectiveShareLabel.Text = String.Format("\\\\{0}\\{1}", server, shareTextBox.Text);
        }

        #endregion // Private Functions

        #region Event Handlers

        private void hostNameRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            // Both radio buttons raise CheckedChanged on a switch, so each handler acts only for
            // the button that became checked.
            if (hostNameRadioButton.Checked)
            {
                hostNameTextBox.Enabled = true;
                ipAddressTextBox.Enabled = false;
                // Clearing the other box keeps a stale value from being shown next to the new
                // entry.
                ipAddressTextBox.Text = String.Empty;
            }
        }

        private void ipAddressRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (ipAddressRadioButton.Checked)
            {
                hostNameTextBox.Enabled = false;
                hostNameTextBox.Text = String.Empty;
                ipAddressTextBox.Enabled = true;
            }
        }

        private void resolveHostButton_Click(object sender, EventArgs e)
        {
            // Starts the same resolution as leaving the host name or IP address box.
            if (!String.IsNullOrEmpty(HostName) || !String.IsNullOrEmpty(IpAddress))
            {
                // Each click starts a new thread; ResolveHost's counter makes overlapping starts
                // return early.
                Thread resolveThread = new Thread(new ThreadStart(ResolveHost));
                resolveThread.Start();
            }
        }

        private void shareTextBox_TextChanged(object sender, EventArgs e)
        {
            SetEffectiveShareLabel();
        }

        private void shareTabPage_Enter(object sender, EventArgs e)
        {
            SetEffectiveShareLabel();
        }

        private void hostNameTextBox_Leave(object sender, EventArgs e)
        {
            // Leaving an empty box starts nothing, so clearing a field does not trigger a failing
            // lookup.
            if (!String.IsNullOrEmpty(HostName))
            {
                Thread resolveThread = new Thread(new ThreadStart(ResolveHost));
                resolveThread.Start();
            }
        }

        private void ipAddressTextBox_Leave(object sender, EventArgs e)
        {
            if (!String.IsNullOrEmpty(IpAddress))
            {
                Thread resolveThread = new Thread(new ThreadStart(ResolveHost));
                resolveThread.Start();
            }
        }

        private void Options_Shown(object sender, EventArgs e)
        {
            if (IsComputerTabVisible && IsComputerTabWritable)
            {
                // Both host and IP must be filled for OK to stay enabled, which normally happens
                // only after a successful resolution fills the IP box.
                if (String.IsNullOrEmpty(HostName) || String.IsNullOrEmpty(IpAddress))
                {
                    okButton.Enabled = false;
                }
            }

            if (!IsDefaultOverrideVisible)
            {
                // Removing the check box does not change its Checked state, so
                // UseDefaultCredentials still reports the last value.
                credentialsTabPage.Controls.Remove(useDefaultCredentialsCheckBox);
                // With the check box gone, filling the page stops a gap from being left where it
                // was.
                credentialsControl.Dock = DockStyle.Fill;

                // Shifts the share controls up by the removed check box's height, e.g. with the
                // designer height of 17 the label moves from 36 to 19 and the text box from 33 to
                // 16.
                shareLabel.Top -= useDefaultShareCheckBox.Height;
                shareTextBox.Top -= useDefaultShareCheckBox.Height;
                effectiveShareLabel.Top -= useDefaultShareCheckBox.Height;
                shareTabPage.Controls.Remove(useDefaultShareCheckBox);
            }
        }

        private void useDefaultCredentialsCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (useDefaultCredentialsCheckBox.Checked)
            {
                credentialsControl.Enabled = false;
                // Disabling the control keeps the user from editing the defaults it now shows.
                credentialsControl.SelectedCredentials = _defaultCredentials;
            }
            else
            {
                credentialsControl.Enabled = true;
                // Unchecking discards whatever the control held and starts from an empty
                // ServerCredentials.
                credentialsControl.SelectedCredentials = new ServerCredentials();
            }
        }

        private void useDefaultShareCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (useDefaultShareCheckBox.Checked)
            {
                shareLabel.Enabled = false;
                shareTextBox.Enabled = false;
                // Goes through the Share property, so the effective path label also updates.
                Share = _defaultShare;
            }
            else
            {
                shareLabel.Enabled = true;
                shareTextBox.Enabled = true;
                // Unchecking clears the box rather than keeping the default text for editing.
                Share = String.Empty;
            }
        }

        /// <summary>
        /// Called when the form is shutting down.
        /// Cleans up any components being used.
        /// </summary>
        /// <param name="disposing">If true, disposes resources; if false, just cleans up memory (dll).</param>
        protected override void Dispose(bool disposing)
        {
            // The components container holds the tab image list, which it disposes when the form
            // is disposed.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion // Event Handlers

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Options));
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.computerTabPage = new System.Windows.Forms.TabPage();
            this.nameResolutionExceptionLabel = new System.Windows.Forms.Label();
            this.resolveHostButton = new System.Windows.Forms.Button();
            this.ipAddressTextBox = new System.Windows.Forms.TextBox();
            this.hostNameTextBox = new System.Windows.Forms.TextBox();
            this.ipAddressRadioButton = new System.Windows.Forms.RadioButton();
            this.hostNameRadioButton = new System.Windows.Forms.RadioButton();
            this.credentialsTabPage = new System.Windows.Forms.TabPage();
            this.credentialsControl = new NetDeploy.UserControls.Credentials();
            this.shareTabPage = new System.Windows.Forms.TabPage();
            this.effectiveShareLabel = new System.Windows.Forms.Label();
            this.shareTextBox = new System.Windows.Forms.TextBox();
            this.shareLabel = new System.Windows.Forms.Label();
            this.tabControlImageList = new System.Windows.Forms.ImageList(this.components);
            this.exitButton = new System.Windows.Forms.Button();
            this.okButton = new System.Windows.Forms.Button();
            this.descriptionLabel = new System.Windows.Forms.Label();
            this.useDefaultCredentialsCheckBox = new System.Windows.Forms.CheckBox();
            this.useDefaultShareCheckBox = new System.Windows.Forms.CheckBox();
            this.tabControl1.SuspendLayout();
            this.computerTabPage.SuspendLayout();
            this.credentialsTabPage.SuspendLayout();
            this.shareTabPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.computerTabPage);
            this.tabControl1.Controls.Add(this.credentialsTabPage);
            this.tabControl1.Controls.Add(this.shareTabPage);
            this.tabControl1.ImageList = this.tabControlImageList;
            this.tabControl1.Location = new System.Drawing.Point(12, 62);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(331, 226);
            this.tabControl1.TabIndex = 0;
            // 
            // computerTabPage
            // 
            this.computerTabPage.Controls.Add(this.nameResolutionExceptionLabel);
            this.computerTabPage.Controls.Add(this.resolveHostButton);
            this.computerTabPage.Controls.Add(this.ipAddressTextBox);
            this.computerTabPage.Controls.Add(this.hostNameTextBox);
            this.computerTabPage.Controls.Add(this.ipAddressRadioButton);
            this.computerTabPage.Controls.Add(this.hostNameRadioButton);
            this.computerTabPage.ImageKey = "Computer.ico";
            this.computerTabPage.Location = new System.Drawing.Point(4, 23);
            this.computerTabPage.Name = "computerTabPage";
            this.computerTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.computerTabPage.Size = new System.Drawing.Size(323, 199);
            this.computerTabPage.TabIndex = 2;
            this.computerTabPage.Text = "Computer";
            this.computerTabPage.UseVisualStyleBackColor = true;
            // 
            // nameResolutionExceptionLabel
            // 
            this.nameResolutionExceptionLabel.Location = new System.Drawing.Point(96, 66);
            this.nameResolutionExceptionLabel.Name = "nameResolutionExceptionLabel";
            this.nameResolutionExceptionLabel.Size = new System.Drawing.Size(130, 30);
            this.nameResolutionExceptionLabel.TabIndex = 5;
            // 
            // resolveHostButton
            // 
            this.resolveHostButton.Location = new System.Drawing.Point(232, 61);
            this.resolveHostButton.Name = "resolveHostButton";
            this.resolveHostButton.Size = new System.Drawing.Size(85, 23);
            this.resolveHostButton.TabIndex = 4;
            this.resolveHostButton.Text = "Resolve Host";
            this.resolveHostButton.UseVisualStyleBackColor = true;
            this.resolveHostButton.Click += new System.EventHandler(this.resolveHostButton_Click);
            // 
            // ipAddressTextBox
            // 
            this.ipAddressTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ipAddressTextBox.Enabled = false;
            this.ipAddressTextBox.Location = new System.Drawing.Point(98, 34);
            this.ipAddressTextBox.Name = "ipAddressTextBox";
            this.ipAddressTextBox.Size = new System.Drawing.Size(219, 20);
            this.ipAddressTextBox.TabIndex = 3;
            this.ipAddressTextBox.Leave += new System.EventHandler(this.ipAddressTextBox_Leave);
            // 
            // hostNameTextBox
            // 
            this.hostNameTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.hostNameTextBox.Location = new System.Drawing.Point(99, 7);
            this.hostNameTextBox.Name = "hostNameTextBox";
            this.hostNameTextBox.Size = new System.Drawing.Size(218, 20);
            this.hostNameTextBox.TabIndex = 2;
            this.hostNameTextBox.Leave += new System.EventHandler(this.hostNameTextBox_Leave);
            // 
            // ipAddressRadioButton
            // 
            this.ipAddressRadioButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ipAddressRadioButton.AutoSize = true;
            this.ipAddressRadioButton.Location = new System.Drawing.Point(6, 35);
            this.ipAddressRadioButton.Name = "ipAddressRadioButton";
            this.ipAddressRadioButton.Size = new System.Drawing.Size(79, 17);
            this.ipAddressRadioButton.TabIndex = 1;
            this.ipAddressRadioButton.Text = "IP Address:";
            this.ipAddressRadioButton.UseVisualStyleBackColor = true;
            this.ipAddressRadioButton.CheckedChanged += new System.EventHandler(this.ipAddressRadioButton_CheckedChanged);
            // 
            // hostNameRadioButton
            // 
            this.hostNameRadioButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.hostNameRadioButton.AutoSize = true;
            this.hostNameRadioButton.Checked = true;
            this.hostNameRadioButton.Location = new System.Drawing.Point(6, 8);
            this.hostNameRadioButton.Name = "hostNameRadioButton";
            this.hostNameRadioButton.Size = new System.Drawing.Size(81, 17);
            this.hostNameRadioButton.TabIndex = 0;
            this.hostNameRadioButton.TabStop = true;
            this.hostNameRadioButton.Text = "Host Name:";
            this.hostNameRadioButton.UseVisualStyleBackColor = true;
            this.hostNameRadioButton.CheckedChanged += new System.EventHandler(this.hostNameRadioButton_CheckedChanged);
            // 
            // credentialsTabPage
            // 
            this.credentialsTabPage.Controls.Add(this.useDefaultCredentialsCheckBox);
            this.credentialsTabPage.Controls.Add(this.credentialsControl);
            this.credentialsTabPage.ImageKey = "keys.ico";
            this.credentialsTabPage.Location = new System.Drawing.Point(4, 23);
            this.credentialsTabPage.Name = "credentialsTabPage";
            this.credentialsTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.credentialsTabPage.Size = new System.Drawing.Size(323, 199);
            this.credentialsTabPage.TabIndex = 0;
            this.credentialsTabPage.Text = "Credentials";
            this.credentialsTabPage.UseVisualStyleBackColor = true;
            // 
            // credentialsControl
            // 
            this.credentialsControl.Location = new System.Drawing.Point(3, 29);
            this.credentialsControl.Name = "credentialsControl";
            this.credentialsControl.Size = new System.Drawing.Size(317, 107);
            this.credentialsControl.TabIndex = 0;
            // 
            // shareTabPage
            // 
            this.shareTabPage.Controls.Add(this.useDefaultShareCheckBox);
            this.shareTabPage.Controls.Add(this.effectiveShareLabel);
            this.shareTabPage.Controls.Add(this.shareTextBox);
            this.shareTabPage.Controls.Add(this.shareLabel);
            this.shareTabPage.ImageKey = "share.ico";
            this.shareTabPage.Location = new System.Drawing.Point(4, 23);
            this.shareTabPage.Name = "shareTabPage";
            this.shareTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.shareTabPage.Size = new System.Drawing.Size(323, 199);
            this.shareTabPage.TabIndex = 1;
            this.shareTabPage.Text = "Share";
            this.shareTabPage.UseVisualStyleBackColor = true;
            this.shareTabPage.Enter += new System.EventHandler(this.shareTabPage_Enter);
            // 
            // effectiveShareLabel
            // 
            this.effectiveShareLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.effectiveShareLabel.Location = new System.Drawing.Point(50, 56);
            this.effectiveShareLabel.Name = "effectiveShareLabel";
            this.effectiveShareLabel.Size = new System.Drawing.Size(266, 28);
            this.effectiveShareLabel.TabIndex = 2;
            // 
            // shareTextBox
            // 
            this.shareTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.shareTextBox.Location = new System.Drawing.Point(50, 33);
            this.shareTextBox.Name = "shareTextBox";
            this.shareTextBox.Size = new System.Drawing.Size(266, 20);
            this.shareTextBox.TabIndex = 1;
            this.shareTextBox.TextChanged += new System.EventHandler(this.shareTextBox_TextChanged);
            // 
            // shareLabel
            // 
            this.shareLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.shareLabel.AutoSize = true;
            this.shareLabel.Location = new System.Drawing.Point(6, 36);
            this.shareLabel.Name = "shareLabel";
            this.shareLabel.Size = new System.Drawing.Size(38, 13);
            this.shareLabel.TabIndex = 0;
            this.shareLabel.Text = "Share:";
            // 
            // tabControlImageList
            // 
            this.tabControlImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("tabControlImageList.ImageStream")));
            this.tabControlImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.tabControlImageList.Images.SetKeyName(0, "Computer.ico");
            this.tabControlImageList.Images.SetKeyName(1, "keys.ico");
            this.tabControlImageList.Images.SetKeyName(2, "share.ico");
            // 
            // exitButton
            // 
            this.exitButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.exitButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.exitButton.Location = new System.Drawing.Point(268, 295);
            this.exitButton.Name = "exitButton";
            this.exitButton.Size = new System.Drawing.Size(75, 23);
            this.exitButton.TabIndex = 1;
            this.exitButton.Text = "Cancel";
            this.exitButton.UseVisualStyleBackColor = true;
            // 
            // okButton
            // 
            this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(187, 295);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 2;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            // 
            // descriptionLabel
            // 
            this.descriptionLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.descriptionLabel.Location = new System.Drawing.Point(13, 13);
            this.descriptionLabel.Name = "descriptionLabel";
            this.descriptionLabel.Size = new System.Drawing.Size(326, 46);
            this.descriptionLabel.TabIndex = 3;
            this.descriptionLabel.Text = "Description";
            // 
            // useDefaultCredentialsCheckBox
            // 
            this.useDefaultCredentialsCheckBox.AutoSize = true;
            this.useDefaultCredentialsCheckBox.Location = new System.Drawing.Point(3, 6);
            this.useDefaultCredentialsCheckBox.Name = "useDefaultCredentialsCheckBox";
            this.useDefaultCredentialsCheckBox.Size = new System.Drawing.Size(137, 17);
            this.useDefaultCredentialsCheckBox.TabIndex = 1;
            this.useDefaultCredentialsCheckBox.Text = "Use Default Credentials";
            this.useDefaultCredentialsCheckBox.UseVisualStyleBackColor = true;
            this.useDefaultCredentialsCheckBox.CheckedChanged += new System.EventHandler(this.useDefaultCredentialsCheckBox_CheckedChanged);
            // 
            // useDefaultShareCheckBox
            // 
            this.useDefaultShareCheckBox.AutoSize = true;
            this.useDefaultShareCheckBox.Location = new System.Drawing.Point(10, 7);
            this.useDefaultShareCheckBox.Name = "useDefaultShareCheckBox";
            this.useDefaultShareCheckBox.Size = new System.Drawing.Size(113, 17);
            this.useDefaultShareCheckBox.TabIndex = 3;
            this.useDefaultShareCheckBox.Text = "Use Default Share";
            this.useDefaultShareCheckBox.UseVisualStyleBackColor = true;
            this.useDefaultShareCheckBox.CheckedChanged += new System.EventHandler(this.useDefaultShareCheckBox_CheckedChanged);
            // 
            // Options
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(355, 330);
            this.Controls.Add(this.descriptionLabel);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.exitButton);
            this.Controls.Add(this.tabControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Options";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Options";
            this.Shown += new System.EventHandler(this.Options_Shown);
            this.tabControl1.ResumeLayout(false);
            this.computerTabPage.ResumeLayout(false);
            this.computerTabPage.PerformLayout();
            this.credentialsTabPage.ResumeLayout(false);
            this.credentialsTabPage.PerformLayout();
            this.shareTabPage.ResumeLayout(false);
            this.shareTabPage.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private TabControl tabControl1;
        private TabPage credentialsTabPage;
        private TabPage shareTabPage;
        private IContainer components;
        private Button exitButton;
        private Button okButton;
        private Label descriptionLabel;
        private NetDeploy.UserControls.Credentials credentialsControl;
        private TextBox shareTextBox;
        private Label shareLabel;
        private ImageList tabControlImageList;
        /// <summary>
        /// ApplyIsComputerTabVisible removes and reinserts this page, so it is not always in
        /// tabControl1.TabPages.
        /// </summary>
        private TabPage computerTabPage;
        private TextBox ipAddressTextBox;
        private TextBox hostNameTextBox;
        private RadioButton ipAddressRadioButton;
        private RadioButton hostNameRadioButton;
        private Button resolveHostButton;
        private Label effectiveShareLabel;
        private Label nameResolutionExceptionLabel;
        private CheckBox useDefaultCredentialsCheckBox;
        private CheckBox useDefaultShareCheckBox;
    }
}
