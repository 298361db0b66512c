// Stand-in for the third-party PopupTool library, which no registry serves: only the members
// that the program calls, with WinForms's ToolStripDropDown doing the work.
using System.Drawing;
using System.Windows.Forms;

namespace PopupTool
{
    public class Popup : ToolStripDropDown
    {
        public Popup(Control content)
        {
            Padding = Padding.Empty;
            Items.Add(new ToolStripControlHost(content) { Margin = Padding.Empty, Padding = Padding.Empty });
        }

        /// <summary>
        /// Opens the content just below control, centred under it when center is true.
        /// </summary>
        public void Show(Control control, bool center)
        {
            Show(control, new Point(0, control.Height));
            if (center)
                Left += (control.Width - Width) / 2;
        }
    }
}
