/*
 * Builds a fixed-size modal dialog from one label and two buttons. Each button carries a
 * DialogResult, so clicking it closes the dialog with no Click handler. Enter triggers Start
 * through AcceptButton, and Escape triggers Cancel through CancelButton.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace NetworkConfigGUI
{
    /// <summary>
    /// Tells the user to connect the logger. Start closes the dialog with OK and Cancel with
    /// Cancel; NetworkConfigForm also clicks Start itself when a logger connects.
    /// </summary>
    public class ConnectionInstructions : Form
    {
        /// <summary>
        /// Public so that code outside the dialog can call PerformClick on it, as the tests do.
        /// </summary>
        public Button startButton;
        private Button cancelButton;
        private Label instructionsLabel;

        public ConnectionInstructions()
        {
            instructionsLabel = new Label();
            instructionsLabel.Location = new Point(12, 12);
            instructionsLabel.Size = new Size(296, 60);
            instructionsLabel.Text = "Connect the powered data logger to a USB port of this computer, then click Start.";

            startButton = new Button();
            startButton.Location = new Point(152, 80);
            startButton.Size = new Size(75, 23);
            startButton.Text = "Start";
            // A button with a DialogResult closes a modally shown form with that result when
            // clicked, so the caller's ShowDialog returns OK.
            startButton.DialogResult = DialogResult.OK;

            cancelButton = new Button();
            cancelButton.Location = new Point(233, 80);
            cancelButton.Size = new Size(75, 23);
            cancelButton.Text = "Cancel";
            cancelButton.DialogResult = DialogResult.Cancel;

            // These two properties make the keyboard equivalents press the same buttons, so the
            // dialog closes with the same results.
            AcceptButton = startButton;
            CancelButton = cancelButton;
            ClientSize = new Size(320, 115);
            Controls.Add(instructionsLabel);
            Controls.Add(startButton);
            Controls.Add(cancelButton);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            // Centers the dialog over the form that shows it modally, not over the screen.
            StartPosition = FormStartPosition.CenterParent;
            Text = "Connection Instructions";
        }
    }
}
