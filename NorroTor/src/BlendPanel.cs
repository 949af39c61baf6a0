/*
 * Cross-fades two images over the whole panel. OnPaint draws Image2 at opacity Blend, then Image1
 * over it at opacity 1 − Blend, each stretched to the client area. Setting any of the three
 * properties invalidates the panel, whatever thread the setter runs on.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace NorroTor
{
    /// <summary>
    /// Paints Image1 over Image2: Blend 0 shows Image1 alone, 1 shows Image2 alone.
    /// </summary>
    public class BlendPanel : Panel
    {
        private Image image1;
        private Image image2;
        private float blend;

        public BlendPanel()
        {
            // Double-buffered user painting with no separate background erase, so repeated fades
            // do not flicker.
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint, true);
        }

        public Image Image1
        {
            get { return image1; }
            set { image1 = value; Repaint(); }
        }

        public Image Image2
        {
            get { return image2; }
            set { image2 = value; Repaint(); }
        }

        public float Blend
        {
            get { return blend; }
            set { blend = value; Repaint(); }
        }

        // The connection status sets the images from the sending thread
        private void Repaint()
        {
            // BeginInvoke queues the invalidate on the panel's own thread and returns without
            // waiting for it.
            if (InvokeRequired)
                BeginInvoke(new MethodInvoker(Invalidate));
            else
                Invalidate();
        }

        private void DrawImage(Graphics graphics, Image image, float alpha)
        {
            if (image == null || alpha <= 0)
                return;
            // Matrix33 scales each pixel's alpha. The rest of the matrix stays the identity, so
            // colours are unchanged.
            var matrix = new ColorMatrix { Matrix33 = alpha };
            using (var attributes = new ImageAttributes())
            {
                attributes.SetColorMatrix(matrix);
                graphics.DrawImage(image, ClientRectangle, 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, attributes);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // For Blend 0.25, Image2 is drawn at alpha 0.25 and then Image1 at 0.75 on top. At
            // exactly 0 or 1, one of the two calls returns early.
            DrawImage(e.Graphics, image2, blend);
            DrawImage(e.Graphics, image1, 1 - blend);
        }
    }
}
