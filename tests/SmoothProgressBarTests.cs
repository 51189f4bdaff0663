/*
 * Tests SmoothProgressBar through its properties and its first child, a PictureBox that shows the
 * bar. Out-of-range values, steps and bounds are clamped, not rejected, and painting is checked by
 * drawing that box to a bitmap or watching it for invalidation.
 */
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace Raltafen.Utilities.Controls.Tests
{
    public class SmoothProgressBarTests
    {
        [Fact]
        public void PaintsTheShareOfTheRangeInBarColor()
        {
            SmoothProgressBar bar = new SmoothProgressBar();
            // Maximum goes first, because with the default maximum of 100 a minimum of 100 would
            // be held at 99.
            bar.Maximum = 200;
            bar.Minimum = 100;
            bar.Value = 125;
            bar.BarColor = Color.Red;

            PictureBox box = (PictureBox)bar.Controls[0];
            using (Bitmap bitmap = new Bitmap(304, 32))
            {
                box.DrawToBitmap(bitmap, new Rectangle(0, 0, 304, 32));
                // (125 - 100) / (200 - 100) is a quarter, and a quarter of 304 is 76, so column 75
                // is the last one expected in BarColor.
                Assert.Equal(Color.Red.ToArgb(), bitmap.GetPixel(75, 16).ToArgb());
                Assert.NotEqual(Color.Red.ToArgb(), bitmap.GetPixel(76, 16).ToArgb());
            }
        }

        [Fact]
        public void IncrementAndPerformStepMoveValueWithinRange()
        {
            SmoothProgressBar bar = new SmoothProgressBar();
            bar.Step = 30;
            bar.PerformStep();
            bar.Increment(5);
            // 0 plus a step of 30 plus 5 gives 35, and adding 200 stops at the maximum of 100.
            Assert.Equal(35, bar.Value);
            bar.Increment(200);
            Assert.Equal(100, bar.Value);

            bar.Step = -40;
            bar.PerformStep();
            Assert.Equal(60, bar.Value);
            bar.Increment(-200);
            // 100 minus 40 is 60, and subtracting 200 stops at the minimum of 0.
            Assert.Equal(0, bar.Value);
        }

        [Fact]
        public void SettersKeepTheRangeConsistent()
        {
            SmoothProgressBar bar = new SmoothProgressBar();
            bar.Step = 250;
            Assert.Equal(100, bar.Step);
            bar.Value = -5;
            Assert.Equal(0, bar.Value);
            bar.Value = 80;

            bar.Maximum = 50;
            // Lowering the maximum to 50 pulls both the value of 80 and the step of 100 down to
            // it.
            Assert.Equal(50, bar.Value);
            Assert.Equal(50, bar.Step);

            bar.Minimum = 150;
            // A minimum above the maximum is held one below it, and the step shrinks to the new
            // width of 1.
            Assert.Equal(49, bar.Minimum);
            Assert.Equal(50, bar.Value);
            Assert.Equal(1, bar.Step);

            bar.Maximum = -5;
            Assert.Equal(50, bar.Maximum);
        }

        [Fact]
        public void PictureBoxCoversTheControlAfterResize()
        {
            SmoothProgressBar bar = new SmoothProgressBar();
            bar.Size = new Size(500, 40);
            Assert.Equal(new Size(500, 40), bar.Controls[0].Size);
        }

        [Fact]
        public void NewBarColorRedrawsAShownBar()
        {
            using (Form form = new Form())
            {
                SmoothProgressBar bar = new SmoothProgressBar();
                bar.Value = 40;
                form.Controls.Add(bar);
                form.Show();
                bool invalidated = false;
                // The handler is attached after Show, so only the BarColor change can set the
                // flag.
                bar.Controls[0].Invalidated += delegate { invalidated = true; };

                bar.BarColor = Color.Red;
                Assert.True(invalidated);
            }
        }

        [Fact]
        public void ToolboxBitmapIsFound()
        {
            ToolboxBitmapAttribute attribute = new ToolboxBitmapAttribute(typeof(SmoothProgressBar));
            Assert.NotNull(attribute.GetImage(typeof(SmoothProgressBar)));
        }
    }
}
