using System;
using System.Windows.Forms;
using Xunit;

namespace NetDeploy.Forms.Tests
{
    /// <summary>
    /// Drives the real Options dialog, shown on the UI thread (run under Xvfb).
    /// </summary>
    public class OptionsTests : IDisposable
    {
        private readonly Options _options;

        public OptionsTests()
        {
            _options = UiThread.Run(() =>
            {
                Options options = new Options();
                options.IsComputerTabVisible = true;
                options.IsComputerTabWritable = true;
                ServerCredentials defaults = new ServerCredentials();
                defaults.UserName = "deploy";
                defaults.Domain = "EXAMPLE";
                options.DefaultCredentials = defaults;
                options.DefaultShare = "drop";
                return options;
            });
        }

        public void Dispose()
        {
            // A lookup still running would write into the closed form.
            UiThread.WaitUntil(() => Find<Button>("resolveHostButton").Enabled, "the resolution to end");
            UiThread.Run(() => _options.Dispose());
        }

        private T Find<T>(string name) where T : Control
        {
            Control[] found = _options.Controls.Find(name, true);
            return found.Length == 0 ? null : (T)found[0];
        }

        private void Show()
        {
            UiThread.Run(() => _options.Show());
            UiThread.WaitUntil(() => _options.Visible && !Find<Button>("okButton").Enabled, "the dialog to show");
        }

        /// <summary>
        /// Types the text into the box and moves the focus on to the Resolve Host button.
        /// </summary>
        private void TypeAndLeave(string box, string text)
        {
            UiThread.Run(() =>
            {
                Find<TextBox>(box).Focus();
                Find<TextBox>(box).Text = text;
                Find<Button>("resolveHostButton").Focus();
            });
        }

        [Fact]
        public void LeavingTheHostNameResolvesItAndEnablesOk()
        {
            Show();
            TypeAndLeave("hostNameTextBox", "localhost");

            UiThread.WaitUntil(() => _options.IpAddress == "127.0.0.1", "the IP address");
            UiThread.WaitUntil(() => Find<Button>("okButton").Enabled, "OK to be enabled");
            Assert.Equal("localhost", UiThread.Run(() => _options.HostName));
            Assert.Equal("127.0.0.1", _options.IpHostEntry.AddressList[0].ToString());
        }

        [Fact]
        public void MalformedIpAddressShowsTheErrorAndKeepsOkDisabled()
        {
            Show();
            UiThread.Run(() => Find<RadioButton>("ipAddressRadioButton").Checked = true);
            TypeAndLeave("ipAddressTextBox", "127.0.0.one");

            UiThread.WaitUntil(() => Find<Label>("nameResolutionExceptionLabel").Text != String.Empty, "the error");
            Assert.Equal("An invalid IP address was specified.", UiThread.Run(() => Find<Label>("nameResolutionExceptionLabel").Text));
            Assert.False(UiThread.Run(() => Find<Button>("okButton").Enabled));
        }

        [Fact]
        public void ResolveHostButtonResolves()
        {
            Show();
            UiThread.Run(() =>
            {
                _options.HostName = "localhost";
                Find<Button>("resolveHostButton").PerformClick();
            });

            UiThread.WaitUntil(() => _options.IpAddress == "127.0.0.1", "the IP address");
            UiThread.WaitUntil(() => Find<Button>("okButton").Enabled, "OK to be enabled");
        }

        [Fact]
        public void UseDefaultsCheckBoxesPutTheDefaultsInAndClearThem()
        {
            Show();
            CheckBox credentials = UiThread.Run(() => Find<CheckBox>("useDefaultCredentialsCheckBox"));
            CheckBox share = UiThread.Run(() => Find<CheckBox>("useDefaultShareCheckBox"));

            UiThread.Run(() => { credentials.Checked = true; share.Checked = true; });
            Assert.Equal("deploy", UiThread.Run(() => Find<TextBox>("userNameTextBox").Text));
            Assert.Equal("EXAMPLE", UiThread.Run(() => Find<TextBox>("domainTextBox").Text));
            Assert.False(UiThread.Run(() => Find<Control>("credentialsControl").Enabled));
            Assert.Equal("drop", UiThread.Run(() => Find<TextBox>("shareTextBox").Text));

            UiThread.Run(() => { credentials.Checked = false; share.Checked = false; });
            Assert.Equal(String.Empty, UiThread.Run(() => Find<TextBox>("userNameTextBox").Text));
            Assert.Equal(String.Empty, UiThread.Run(() => _options.SelectedCredentials.UserName));
            Assert.Equal("deploy", UiThread.Run(() => _options.DefaultCredentials.UserName));
            Assert.Equal(String.Empty, UiThread.Run(() => Find<TextBox>("shareTextBox").Text));

            UiThread.Run(() => Find<TextBox>("userNameTextBox").Text = "admin");
            Assert.Equal("admin", UiThread.Run(() => _options.SelectedCredentials.UserName));
        }

        [Fact]
        public void ShareTabShowsTheUncPathOnTheHostEntered()
        {
            Show();
            UiThread.Run(() =>
            {
                Find<TextBox>("shareTextBox").Text = "drop";
                _options.HostName = "build01";
                Find<TabControl>("tabControl1").SelectedTab = (TabPage)Find<Control>("shareTabPage");
            });

            UiThread.WaitUntil(() => Find<Label>("effectiveShareLabel").Text == @"\\build01\drop", @"\\build01\drop");
        }

        [Fact]
        public void HidingTheDefaultOverridesRemovesBothCheckBoxes()
        {
            UiThread.Run(() => _options.IsDefaultOverrideVisible = false);
            Show();

            UiThread.WaitUntil(() => Find<CheckBox>("useDefaultCredentialsCheckBox") == null, "the credentials check box to go");
            Assert.Null(UiThread.Run(() => Find<CheckBox>("useDefaultShareCheckBox")));
            Assert.Equal(DockStyle.Fill, UiThread.Run(() => Find<Control>("credentialsControl").Dock));
        }
    }
}
