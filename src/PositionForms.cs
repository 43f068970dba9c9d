using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace GenericUILib
{
    /// <summary>
    /// Helpers that place child forms relative to a parent and keep forms on a visible screen.
    /// </summary>
    public static class PositionForms
    {
        /// <summary>
        /// Flag values: Middle and Center are the combined bits, so masking an alignment with them
        /// keeps only the vertical or horizontal part.
        /// </summary>
        public enum PositionStage
        {
            Top = 1,
            Bottom = 2,
            Middle = Top | Bottom,
            Left = 4,
            Right = 8,
            Center = Left | Right
        }
        /// <summary>
        /// Returns Point.Empty when no candidate position lies on any screen, so callers must treat
        /// (0,0) as "no position".
        /// </summary>
        public static Point GetChildFormPosition(Control parent, Form child, PositionStage alignment)
        {
            // get to the top most parent
            while (parent.Parent != null) parent = parent.Parent;
            // get screen properties
            var screen = Screen.FromPoint(new Point(parent.Left + parent.Width / 2, parent.Top + parent.Height / 2));
            // check if parent is out of boundaries
            var bounds = parent.Bounds;
            // Clips the parent's bounds to its screen so a partly off-screen parent does not push
            // the child further out.
            if (bounds.X < screen.Bounds.X) bounds.X = screen.Bounds.X;
            if (bounds.Right > screen.Bounds.Right) bounds.Width = screen.Bounds.Right - bounds.Left;
            if (bounds.Y < screen.Bounds.Y) bounds.Y = screen.Bounds.Y;
            if (bounds.Bottom > screen.Bounds.Bottom) bounds.Height = screen.Bounds.Bottom - bounds.Top;
            // calculate form new location
            int x = 0, y = 0;
            // y position will be chosen between top of bottom unless middle is selected then don't take either of them
            var verticalAlignment = alignment & PositionStage.Middle;
            // same applies to x position (left or right)
            var horizontalAlignment = alignment & PositionStage.Center;
            // assign y
            if (verticalAlignment == PositionStage.Top) y = bounds.Y - child.Height; // top
            else if (verticalAlignment == PositionStage.Bottom) y = parent.Bounds.Y + parent.Height; // bottom
            else y = bounds.Y + (parent.Height - child.Height) / 2; // middle
            // assign x
            if (horizontalAlignment == PositionStage.Left) x = bounds.X - child.Width; // left
            else if (horizontalAlignment == PositionStage.Right) x = bounds.X + parent.Width; // right
            else x = bounds.X + (parent.Width - child.Width) / 2; // center
            // check if new coordinates are valid
            // (a valid coordinates should be within one of the screens boundaries)
            if (Screen.AllScreens.Any(candidate => candidate.Bounds.Contains(x, y)))
                return new Point(x, y);
            // reposition the child form inside the boundaries of the parent form
            // (works only for a single screen only)
            // assign y
            if (verticalAlignment == PositionStage.Top) y = bounds.Y; // top
            else if (verticalAlignment == PositionStage.Bottom) y = bounds.Y + parent.Height - child.Height; // bottom
            // assign x
            if (horizontalAlignment == PositionStage.Left) x = bounds.X; // left
            else if (horizontalAlignment == PositionStage.Right)
                x = bounds.X + parent.Width - child.Width; // right
            // check if new coordinates are valid
            // (a valid coordinates should be within one of the screens boundaries)
            if (Screen.AllScreens.Any(candidate => candidate.Bounds.Contains(x, y)))
                return new Point(x, y);
            // Reached only when neither the outside nor the inside placement has its top-left
            // corner on a screen.
            return Point.Empty;
        }

        public static void PositionChildForm(Control parent, Form child, PositionStage alignment)
        {
            // A computed position of exactly (0,0) is indistinguishable from failure, so the form
            // is left where it is.
            var newLocation = GetChildFormPosition(parent, child, alignment);
            if (newLocation != Point.Empty)
                child.Location = newLocation;
        }

        /// <summary>
        /// Picks the screen containing the point, else the one whose working-area left or top edge
        /// is nearest to it.
        /// </summary>
        static Screen ScreenSelection(Point newLocation)
        {
            // A screen must contain the new location
            var desiredScreen = Screen.AllScreens.FirstOrDefault(screen => screen.Bounds.Contains(newLocation));
            // Bounds are used for containment but WorkingArea for distance, so a point on the
            // taskbar still counts as on-screen.
            if (desiredScreen != null) return desiredScreen;

            // Otherwise we should find the closest screen to the new location
            // However, note that screens can have negative x and y coordinates.
            // I will assume that the screen that has the closest top-left (x,y) 
            // to the newLocation's (x,y) is the screen we are looking for.
            var closestXScreen = Screen.AllScreens.OrderBy(x => Math.Abs(x.WorkingArea.X - newLocation.X)).FirstOrDefault();
            var closestYScreen = Screen.AllScreens.OrderBy(x => Math.Abs(x.WorkingArea.Y - newLocation.Y)).FirstOrDefault();
            // No other screens
            if (closestXScreen == null && closestYScreen == null) return Screen.PrimaryScreen;
            if (closestXScreen == null) return closestYScreen;
            if (closestYScreen == null) return closestXScreen;
            // they are the same
            if (closestXScreen == closestYScreen) return closestXScreen;
            // When the nearest-by-X and nearest-by-Y screens differ, the pair with the larger
            // horizontal spread favours the X match.
            if (Math.Abs(closestXScreen.WorkingArea.X - closestYScreen.WorkingArea.X) > 
                Math.Abs(closestYScreen.WorkingArea.Y - closestXScreen.WorkingArea.Y))
                return closestXScreen;
            return closestYScreen;
        }

        /// <summary>
        /// Snaps the location into the chosen screen's working area; a location past the right or
        /// bottom edge is moved so the form's far edge meets that edge.
        /// </summary>
        public static void PositionForm(Control form, Point newLocation)
        {
            var screen = ScreenSelection(newLocation);
            
            // Example: working area X 0, width 1920, form width 400, requested X 2000 gives X
            // 1520.
            if (newLocation.X < screen.WorkingArea.X) newLocation.X = screen.WorkingArea.X;
            else if (newLocation.X > screen.WorkingArea.X + screen.WorkingArea.Width) 
                newLocation.X = screen.WorkingArea.X + screen.WorkingArea.Width - form.Width;

            if (newLocation.Y < screen.WorkingArea.Y) newLocation.Y = screen.WorkingArea.Y;
            else if (newLocation.Y > screen.WorkingArea.Y + screen.WorkingArea.Height)
                newLocation.Y = screen.WorkingArea.Y + screen.WorkingArea.Height - form.Height;

            form.Location = newLocation;
        }

        /// <summary>
        /// Maximizes, resizes or shrinks the form so it stays on the screen under its current
        /// location.
        /// </summary>
        public static void ResizeForm(Form form, Size newSize)
        {
            // A screen must contain the new form
            var screen = ScreenSelection(form.Location);
            if (screen == null)
            {
                form.Location = Screen.PrimaryScreen.WorkingArea.Location;
                screen = Screen.PrimaryScreen;
            }

            // Both dimensions must reach the screen size before the form is maximized; one alone
            // is not enough.
            if (newSize.Width >= screen.Bounds.Width && newSize.Height >= screen.Bounds.Height)
            {
                form.WindowState = FormWindowState.Maximized;
                return;
            }

            // Applies the size directly when the bottom-right corner would still fall within the
            // screen bounds.
            if (screen.Bounds.Contains(form.Location.X + newSize.Width, form.Location.Y + newSize.Height))
            {
                form.Size = newSize;
                return;
            }

            if (form.Location.X + newSize.Width > screen.Bounds.Right)
                newSize.Width = screen.Bounds.Right - form.Location.X;
                    
            if (form.Location.Y + newSize.Height > screen.Bounds.Bottom)
                newSize.Height = screen.Bounds.Bottom - form.Location.Y;
            
            // A non-positive width or height leaves the form's size unchanged.
            if (newSize.Width > 0 && newSize.Height > 0)
                form.Size = newSize;
        }

    }
}
