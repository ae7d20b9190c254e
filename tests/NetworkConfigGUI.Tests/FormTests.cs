using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Xunit;

namespace NetworkConfigGUI.Tests
{
    /// <summary>
    /// The program's own window, driven through its controls as a user would.
    /// </summary>
    public class FormTests
    {
        /// <summary>
        /// Searches the whole control tree by name. Single throws when the name matches no control
        /// or several, so a renamed control fails the test at this point.
        /// </summary>
        private static T control<T>(Rig rig, string name) where T : Control
        {
            return (T)rig.Window.Controls.Find(name, true).Single();
        }

        /// <summary>
        /// Gives the visible instructions dialog, or null while none is shown; SingleOrDefault
        /// throws if two are visible at once.
        /// </summary>
        private static ConnectionInstructions dialog()
        {
            return Application.OpenForms.OfType<ConnectionInstructions>().SingleOrDefault(f => f.Visible);
        }

        // Keys pressed on the X server's own keyboard, so that ModifierKeys sees them held
        [DllImport("libX11.so.6")] private static extern IntPtr XOpenDisplay(IntPtr name);
        [DllImport("libX11.so.6")] private static extern int XCloseDisplay(IntPtr display);
        [DllImport("libX11.so.6")] private static extern byte XKeysymToKeycode(IntPtr display, IntPtr keysym);
        /// <summary>
        /// A zero delay makes the X server apply each fake event immediately.
        /// </summary>
        [DllImport("libXtst.so.6")] private static extern int XTestFakeKeyEvent(IntPtr display, uint keycode, bool press, IntPtr delay);
        [DllImport("libXtst.so.6")] private static extern int XTestFakeMotionEvent(IntPtr display, int screen, int x, int y, IntPtr delay);
        [DllImport("libXtst.so.6")] private static extern int XTestFakeButtonEvent(IntPtr display, uint button, bool press, IntPtr delay);

        [Fact]
        public void CtrlShiftDTwiceTracesToTheFileAndTypesNothing()
        {
            // Removes the trace file from an earlier run so that the check below sees only lines
            // this test produced.
            File.Delete("NetworkConfigDebug.txt");
            using (Rig rig = new Rig(() => new NetworkConfigForm()))
            {
                Rig.WaitFor(() => rig.OnWindow(() => dialog() != null), "the instructions");
                rig.OnWindow(() => dialog().startButton.PerformClick());
                // Plugged in after Start, while the form is searching.
                rig.Plug();
                TextBox ssid = control<TextBox>(rig, "networkNameTextBox");
                // The box must be enabled to take focus and keys, and no dialog may still be open
                // to catch the key presses.
                Rig.WaitFor(() => rig.OnWindow(() => ssid.Enabled && dialog() == null), "the settings");
                // A point inside the network name box, in screen coordinates, where the fake click
                // lands to give it focus.
                Point box = rig.OnWindow(() => ssid.PointToScreen(new Point(20, 5)));
                // A zero name opens the display named by the DISPLAY environment variable.
                IntPtr x = XOpenDisplay(IntPtr.Zero);
                // Screen -1 makes XTest use the screen the pointer is on; button 1 is then pressed
                // and released as a left click.
                XTestFakeMotionEvent(x, -1, box.X, box.Y, IntPtr.Zero);
                XTestFakeButtonEvent(x, 1, true, IntPtr.Zero);
                XTestFakeButtonEvent(x, 1, false, IntPtr.Zero);
                // Control_L, Shift_L and d, twice
                uint[] keys = { XKeysymToKeycode(x, (IntPtr)0xffe3), XKeysymToKeycode(x, (IntPtr)0xffe1), XKeysymToKeycode(x, (IntPtr)'d') };
                // Each round presses the three keys in order and releases them in reverse, so d
                // goes down while both modifiers are held.
                for (int press = 0; press < 2; press++)
                {
                    foreach (uint key in keys)
                        XTestFakeKeyEvent(x, key, true, IntPtr.Zero);
                    foreach (uint key in keys.Reverse())
                        XTestFakeKeyEvent(x, key, false, IntPtr.Zero);
                }
                // Closing the display flushes the queued fake events to the server.
                XCloseDisplay(x);

                // The second press goes into the trace that the first one started
                Rig.WaitFor(() =>
                {
                    // Pushes buffered trace output into the file before the file is read.
                    Trace.Flush();
                    if (!File.Exists("NetworkConfigDebug.txt"))
                        return false;
                    // FileShare.ReadWrite allows opening the file while the trace listener still
                    // holds it open for writing.
                    using (StreamReader trace = new StreamReader(new FileStream("NetworkConfigDebug.txt", FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                        return trace.ReadToEnd().Contains("keypressed: 4");
                }, "the trace file");
                // Time to end, were the second press to fail after its trace line
                System.Threading.Thread.Sleep(500);
                Assert.False(rig.WindowClosed(), "The program ended");
                // The box still holds the logger's network name, which shows that the key presses
                // typed no character into it.
                Assert.Equal("FieldStation", rig.OnWindow(() => ssid.Text));
                // Trace.Listeners is shared by the whole process, so the file listeners are closed
                // and removed. This releases the file and keeps later tests from writing into it.
                foreach (TextWriterTraceListener listener in Trace.Listeners.OfType<TextWriterTraceListener>().ToList())
                {
                    Trace.Listeners.Remove(listener);
                    listener.Close();
                }
            }
        }

        [Fact]
        public void CancelInTheFirstInstructionsEndsTheProgramWithoutASearch()
        {
            using (Rig rig = new Rig(() => new NetworkConfigForm()))
            {
                Rig.WaitFor(() => rig.OnWindow(() => dialog() != null), "the instructions");
                // The dialog's Cancel button, which Escape also presses
                rig.OnWindow(() => dialog().CancelButton.PerformClick());
                Rig.WaitFor(rig.WindowClosed, "the program to end");
                Assert.Null(rig.Failure);
            }
        }

        [Fact]
        public void StartSearchesReadsTheLoggerChecksEditsAndQuits()
        {
            using (Rig rig = new Rig(() => new NetworkConfigForm()))
            {
                // Looked up before the dialog appears so that the status text can be polled
                // throughout the search.
                Label status = control<Label>(rig, "statusLabel");
                Rig.WaitFor(() => rig.OnWindow(() => dialog() != null), "the instructions");
                rig.OnWindow(() => dialog().startButton.PerformClick());
                Rig.WaitFor(() => rig.OnWindow(() => status.Text) == "Searching for data logger device", "the search");
                // No logger is plugged in yet, so the search must fail and show the instructions
                // again; the extra argument gives this wait a longer timeout.
                Rig.WaitFor(() => rig.OnWindow(() => status.Text == "Data logger not found" && dialog() != null), "no logger found", 10000);

                // A logger plugged in while the instructions show closes them and is read
                rig.Plug();
                TextBox ssid = control<TextBox>(rig, "networkNameTextBox");
                Button apply = control<Button>(rig, "applyButton");
                // The controls are enabled once all the settings are shown
                Panel dhcp = control<Panel>(rig, "dhcpPanel");
                Rig.WaitFor(() => rig.OnWindow(() => dhcp.Enabled && dialog() == null), "the settings");
                Assert.Equal("FieldStation", rig.OnWindow(() => ssid.Text));

                // All edits and checks run inside one OnWindow call, so each assertion sees the
                // state that its change just produced.
                rig.OnWindow(() =>
                {
                    Assert.True(apply.Enabled);
                    // An empty octet marks the last box of its row and disables Apply
                    foreach (string row in new[] { "ipAddressErrorProvider ipAddr2TextBox ipAddr4TextBox",
                        "gatewayErrorProvider gateway1TextBox gateway4TextBox", "netmaskErrorProvider netmask3TextBox netmask4TextBox" })
                    {
                        // Each row names the ErrorProvider field, the box to clear and the box
                        // whose error is checked. For example, clearing gateway1TextBox must put
                        // the error on gateway4TextBox.
                        string[] names = row.Split(' ');
                        // An ErrorProvider is a component, not a control, so Controls.Find cannot
                        // reach it and it is read from the private field by reflection.
                        ErrorProvider errors = (ErrorProvider)typeof(NetworkConfigForm).GetField(names[0], BindingFlags.NonPublic | BindingFlags.Instance).GetValue(rig.Window);
                        TextBox octet = control<TextBox>(rig, names[1]);
                        string value = octet.Text;
                        octet.Text = "";
                        Assert.NotEqual("", errors.GetError(control<TextBox>(rig, names[2])));
                        Assert.False(apply.Enabled);
                        // Restoring the old text must clear the error and enable Apply again, so
                        // each row starts from a valid form.
                        octet.Text = value;
                        Assert.Equal("", errors.GetError(control<TextBox>(rig, names[2])));
                        Assert.True(apply.Enabled);
                    }

                    // A digit typed after pasted text that is not a number is taken without failing
                    TextBox first = control<TextBox>(rig, "ipAddr1TextBox");
                    first.Text = "ab";
                    // OnKeyPress is protected, so reflection raises a typed '1' on top of the
                    // non-numeric text "ab".
                    typeof(Control).GetMethod("OnKeyPress", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(first, new object[] { new KeyPressEventArgs('1') });
                    // Restores a valid first octet for the checks that follow.
                    first.Text = "192";

                    // Choosing DHCP must disable all three static address panels; choosing the
                    // other radio button must enable the address and gateway panels again.
                    control<RadioButton>(rig, "dhcpEnabledRadioButton").Checked = true;
                    Assert.False(control<Panel>(rig, "ipControlsPanel").Enabled || control<Panel>(rig, "netmaskPanel").Enabled || control<Panel>(rig, "gatewayPanel").Enabled);
                    control<RadioButton>(rig, "dhcpDisabledRadioButton").Checked = true;
                    Assert.True(control<Panel>(rig, "ipControlsPanel").Enabled && control<Panel>(rig, "gatewayPanel").Enabled);

                    // The suite decides the encryption types, and in hex the number of key bytes
                    ComboBox suite = control<ComboBox>(rig, "securitySuiteComboBox"), encryption = control<ComboBox>(rig, "encryptionTypeComboBox");
                    Func<string> types = () => String.Join(",", encryption.Items.Cast<string>());
                    // Gives one character per hex key panel, x for visible and . for hidden; for
                    // example, "xxx.." means only the first three are shown.
                    Func<string> hexPanels = () => String.Concat(new[] { "first", "second", "third", "fourth", "fifth" }
                        .Select(panel => control<Panel>(rig, panel + "HexPanel").Visible ? "x" : "."));
                    suite.SelectedItem = "none";
                    // With no security suite the encryption list holds the single item none.
                    Assert.Equal("none", types());
                    // Hex is chosen first so that the panel count can be checked for each suite
                    // that follows.
                    control<RadioButton>(rig, "encryptionKeyTypeHexRadioButton").Checked = true;
                    suite.SelectedItem = "WPA";
                    Assert.Equal("TKIP,TKIP+WEP", types());
                    Assert.Equal("xxxxx", hexPanels());
                    suite.SelectedItem = "WEP";
                    Assert.Equal("WEP64,WEP128", types());
                    Assert.Equal("xxx..", hexPanels());
                    encryption.SelectedItem = "WEP64";
                    Assert.Equal("x....", hexPanels());
                    // A pasted box that is not hex disables Apply
                    TextBox hex = control<TextBox>(rig, "hexTextBox1");
                    hex.Text = "zz";
                    // Clicking Apply with a non-hex box must leave the button disabled afterwards.
                    apply.PerformClick();
                    Assert.False(apply.Enabled);
                    // Empties the box before the next suite so that the bad text does not carry
                    // into the later checks.
                    hex.Text = "";
                    suite.SelectedItem = "WPA2/802.11i";
                    Assert.Equal("CCMP,CCMP+TKIP,CCMP+WEP,TKIP,TKIP+WEP", types());
                    Assert.Equal("xxxxx", hexPanels());
                    // Passphrase hides every hex panel, even under a suite that showed all five.
                    control<RadioButton>(rig, "encryptionKeyTypePassphraseRadioButton").Checked = true;
                    Assert.Equal(".....", hexPanels());
                });

                rig.OnWindow(() => control<Button>(rig, "quitButton").PerformClick());
                Rig.WaitFor(rig.WindowClosed, "the program to end");
                Rig.WaitFor(() => rig.Said("Session closed"), "the session to close");
            }
        }
    }
}
