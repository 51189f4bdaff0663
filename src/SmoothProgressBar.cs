using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Raltafen.Utilities.Controls
{
    [ToolboxBitmap(typeof(SmoothProgressBar))]
    public class SmoothProgressBar : System.Windows.Forms.UserControl
    {
        private System.Windows.Forms.PictureBox progressPictureBox;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// The setters keep min below max, val within min..max, and step no larger than max - min.
        /// </summary>
        private int max = 100;
        private int min = 0;
        private int step = 1;
        private int val = 0;
        private Color barColor = Color.RoyalBlue;

        /// <summary>
        /// Constructor
        /// </summary>
        public SmoothProgressBar()
        {
            //This call is required by the Windows.Forms Designer.
            InitializeComponent();

            //Set the picture box to transparent
            progressPictureBox.BackColor = Color.Transparent;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if ( disposing )
            {
                if( components != null )
                    components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region IProgressBar
        /// <summary>
        /// Maximum value for bar
        /// </summary>
        public int Maximum
        {
            get
            {
                return max;
            }
            // A maximum at or below min becomes min + 1, e.g. min 0 with 0 or -5 gives 1. Value
            // and Step are then reassigned so both are clamped to the new range.
            set
            {
                // Ensure value is greater than mimumun value
                if (value > min)
                    max = value;
                else
                    max = min + 1;
                // Call Value to Ensure value is now in range
                this.Value = this.Value;
                // Call step to ensure step is still apropriate
                this.Step = this.Step;
            }
        }

        /// <summary>
        /// Minimum value for bar
        /// </summary>
        public int Minimum
        {
            get { return min; }
            // A minimum at or above max becomes max - 1, e.g. max 100 with 150 gives 99.
            set
            {
                // Ensure value is smaller than max value
                if (value < max)
                    min = value;
                else
                    min = max - 1;
                // Call Value to Ensure value is now in range
                this.Value = this.Value;
                // Call step to ensure step is still apropriate
                this.Step = this.Step;
            }
        }
        /// <summary>
        /// Bar increment values
        /// </summary>
        public int Step
        {
            get { return step; }
            // Step is capped at Range, e.g. 0..100 caps 250 to 100. There is no lower cap, so a
            // negative step makes PerformStep count down.
            set
            {
                //Ensure step is smaller than Range
                if (value < this.Range)
                    step = value;
                else
                    step = this.Range;
            }
        }

        /// <summary>
        /// Current value
        /// </summary>
        public int Value
        {
            get { return val; }
            set
            {
                // Out-of-range values are clamped, not rejected. The redraw happens even when the
                // value is unchanged.
                if (value > max)
                    val = max;
                else if (value < min)
                    val = min;
                else
                    val = value;

                // Redraw bar
                progressPictureBox.Invalidate();
            }
        }

        /// <summary>
        /// Progress Bar Color
        /// </summary>
        public Color BarColor
        {
            get { return barColor; }
            // Changing the color invalidates, so the bar is redrawn in it at once.
            set
            {
                barColor = value;
                progressPictureBox.Invalidate();
            }
        }

        /// <summary>
        /// Progress Bar Border Style
        /// </summary>
        public BorderStyle Border
        {
            get { return progressPictureBox.BorderStyle; }
            set { progressPictureBox.BorderStyle = value; }
        }

        /// <summary>
        /// Get the Range covered by the progress bar
        /// </summary>
        private int Range
        {
            // This is at least 1 while the setters keep min below max, so the division in Paint
            // stays nonzero.
            get { return (max - min); }
        }

        /// <summary>
        /// Increments the progress bar by an amount
        /// </summary>
        /// <param name="amount">amount to increment the bar value</param>
        public void Increment(int amount)
        {
            // This goes through Value, so the result is clamped and a negative amount moves the
            // bar back.
            this.Value += amount;
        }

        /// <summary>
        /// Does the value of step to the bar
        /// </summary>
        public void PerformStep()
        {
            Value += step;
        }
        #endregion

        #region Event Handlers

        /// <summary>
        /// Ensure the picture box is the same size and orientation 
        /// as the user control
        /// </summary>
        private void SmoothProgressBar_SizeChanged(object sender, System.EventArgs e)
        {
            progressPictureBox.Location = new Point(0, 0);
            // Keeps the picture box covering the whole control after every resize.
            progressPictureBox.Size = this.Size;
        }

        /// <summary>
        /// Redraws the progress bar when the picture box is 
        /// invalidated
        /// </summary>
        private void progressPictureBox_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            int numerator = val - min;
            // With min 0, max 100 and val 25 on a 304-pixel box, progress is 0.25 and the bar is
            // 76 pixels. The cast truncates fractions.
            double progress = (double)numerator / this.Range;

            Rectangle area = progressPictureBox.ClientRectangle;
            int barWidth = (int)(area.Width * progress);

            Rectangle newArea = new Rectangle(area.Left, area.Top, barWidth, area.Height);
            using (SolidBrush brush = new SolidBrush(this.barColor))
            {
                e.Graphics.FillRectangle(brush, newArea);
            }
        }

        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.progressPictureBox = new System.Windows.Forms.PictureBox();
            this.SuspendLayout();
            //
            // progressPictureBox
            //
            this.progressPictureBox.Location = new System.Drawing.Point(0, 0);
            this.progressPictureBox.Name = "progressPictureBox";
            this.progressPictureBox.Size = new System.Drawing.Size(304, 32);
            this.progressPictureBox.TabIndex = 0;
            this.progressPictureBox.TabStop = false;
            this.progressPictureBox.Paint += new System.Windows.Forms.PaintEventHandler(this.progressPictureBox_Paint);
            //
            // SmoothProgressBar
            //
            this.Controls.Add(this.progressPictureBox);
            this.Name = "SmoothProgressBar";
            this.Size = new System.Drawing.Size(304, 32);
            this.SizeChanged += new System.EventHandler(this.SmoothProgressBar_SizeChanged);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
