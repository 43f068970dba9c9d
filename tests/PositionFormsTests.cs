/*
 * Checks the window placement helpers against the primary screen. The tests cover where a child
 * form lands next to its parent, the fallback when that spot is off screen, how a form is clamped
 * onto the working area, and whether a requested size is maximized, applied or cut at the screen
 * edges. Expected points come from the screen bounds, which are read once when the class loads.
 */
using System.Drawing;
using System.Windows.Forms;
using Xunit;
using static GenericUILib.PositionForms;

namespace GenericUILib.Tests
{
    public class PositionFormsTests
    {
        static readonly Rectangle ScreenBounds = Screen.PrimaryScreen.Bounds;
        static readonly Rectangle WorkingArea = Screen.PrimaryScreen.WorkingArea;

        /// <summary>
        /// A Manual start position keeps the given location instead of one chosen by the system.
        /// </summary>
        static Form NewForm(int x, int y, int width, int height)
        {
            return new Form { StartPosition = FormStartPosition.Manual, Location = new Point(x, y), Size = new Size(width, height) };
        }

        [Fact]
        public void ChildFormStandsOutsideParent()
        {
            using (var parent = NewForm(100, 100, 400, 300))
            using (var child = NewForm(0, 0, 200, 100))
            {
                // Right puts x at the parent's right edge, 100 + 400 = 500. Middle centres the
                // child vertically, 100 + (300 - 100) / 2 = 200.
                PositionChildForm(parent, child, PositionStage.Right | PositionStage.Middle);
                Assert.Equal(new Point(500, 200), child.Location);
            }
        }

        [Fact]
        public void ChildFormFallsBackInsideParentWhenOutsideIsOffScreen()
        {
            using (var parent = NewForm(0, 50, 400, 300))
            using (var child = NewForm(0, 0, 200, 100))
            {
                // Outside the parent's top-left corner the child would start at (-200, -50),
                // beyond a screen whose origin is (0, 0). The position therefore falls back to the
                // parent's own top-left corner, (0, 50).
                Assert.Equal(new Point(0, 50), GetChildFormPosition(parent, child, PositionStage.Top | PositionStage.Left));
            }
        }

        [Fact]
        public void ChildFormStaysWhereItWasWhenNoPlaceFits()
        {
            using (var parent = NewForm(ScreenBounds.Right + 1000, ScreenBounds.Bottom + 1000, 400, 300))
            using (var child = NewForm(10, 20, 200, 100))
            {
                // Point.Empty means no candidate position fit, and PositionChildForm then leaves
                // the child where it was.
                Assert.Equal(Point.Empty, GetChildFormPosition(parent, child, PositionStage.Right | PositionStage.Middle));
                PositionChildForm(parent, child, PositionStage.Right | PositionStage.Middle);
                Assert.Equal(new Point(10, 20), child.Location);
            }
        }

        [Fact]
        public void PositionFormSnapsOntoWorkingArea()
        {
            using (var form = NewForm(0, 0, 400, 300))
            {
                PositionForm(form, new Point(WorkingArea.Right + 500, WorkingArea.Bottom + 500));
                // Clamping keeps the whole form visible: its right and bottom edges meet those of
                // the working area.
                Assert.Equal(new Point(WorkingArea.Right - 400, WorkingArea.Bottom - 300), form.Location);

                PositionForm(form, new Point(WorkingArea.X - 500, WorkingArea.Y - 500));
                Assert.Equal(WorkingArea.Location, form.Location);
            }
        }

        [Fact]
        public void ResizeFormMaximizesWhenBothDimensionsReachScreen()
        {
            using (var form = NewForm(100, 100, 400, 300))
            {
                ResizeForm(form, ScreenBounds.Size);
                Assert.Equal(FormWindowState.Maximized, form.WindowState);
            }
        }

        [Fact]
        public void ResizeFormAppliesSizeThatFits()
        {
            using (var form = NewForm(100, 100, 400, 300))
            {
                ResizeForm(form, new Size(500, 400));
                Assert.Equal(new Size(500, 400), form.Size);
            }
        }

        [Fact]
        public void ResizeFormCutsSizeAtScreenEdges()
        {
            using (var form = NewForm(ScreenBounds.Right - 280, 100, 400, 300))
            {
                ResizeForm(form, new Size(ScreenBounds.Width - 80, 500));
                // The form starts 280 pixels from the screen's right edge, so the requested width
                // is cut to 280. The height of 500 fits and is kept, and the location does not
                // move.
                Assert.Equal(new Size(280, 500), form.Size);
                Assert.Equal(new Point(ScreenBounds.Right - 280, 100), form.Location);
            }
        }
    }
}
