using System.Drawing;
using System.Windows.Forms;

namespace TalvoVik
{
    /// <summary>
    /// Renders toolbars with the professional renderer but swaps in a lighter color table and skips
    /// the border; attach it via ToolStrip.Renderer or ToolStripManager.Renderer.
    /// </summary>
    public class MyCustomRenderer : ToolStripProfessionalRenderer
    {
        /// <summary>
        /// All colors not overridden below fall back to the ProfessionalColorTable defaults.
        /// </summary>
        public MyCustomRenderer()
            : base(new MyCustomColorTable())
        {
        }

        protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e)
        {
            // Do not call to base here to avoid the tool strip border rendering
            // This means, we can just leave this method empty for a simple solution
        }

        public class MyCustomColorTable : ProfessionalColorTable
        {
            public override Color ToolStripGradientBegin      // #ecf3f6
            {
                get
                {
                    return Color.FromArgb(236, 243, 246);
                }
            }
            public override Color ToolStripGradientMiddle      // #ffffff
            {
                get
                {
                    return Color.White;
                }
            }
            /// <summary>
            /// Begin and End match, so the gradient runs pale blue to white and back, symmetric
            /// about the middle.
            /// </summary>
            public override Color ToolStripGradientEnd        // #ecf3f6
            {
                get
                {
                    return Color.FromArgb(236, 243, 246);
                }
            }
        }
    }
}
