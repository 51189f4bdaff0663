/*
 * Builds a window holding a SmoothProgressBar and a Step button, then runs it. Each click calls
 * PerformStep, which moves the bar by its Step of 10, so ten clicks reach the default maximum of
 * 100.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Raltafen.Utilities.Controls;

namespace Example
{
    /// <summary>
    /// Shows a SmoothProgressBar that a button advances by one step a click.
    /// </summary>
    public class Program
    {
        /// <summary>
        /// Windows Forms needs a single-threaded apartment on its UI thread.
        /// </summary>
        [STAThread]
        public static void Main()
        {
            Form form = new Form();
            form.Text = "SmoothProgressBar";
            form.ClientSize = new Size(324, 92);

            SmoothProgressBar bar = new SmoothProgressBar();
            bar.Location = new Point(10, 10);
            bar.Step = 10;
            bar.Border = BorderStyle.FixedSingle;

            Button button = new Button();
            button.Text = "Step";
            button.Location = new Point(10, 52);
            button.Click += delegate { bar.PerformStep(); };

            form.Controls.Add(bar);
            form.Controls.Add(button);
            Application.Run(form);
        }
    }
}
