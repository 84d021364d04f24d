/*
 * A ListView drawn with double buffering, so redrawing its items doesn't flicker.
 */
using System.Windows.Forms;

namespace TORVIDEX.AllInstaller {
	class ModuleListView : ListView {
		public ModuleListView() : base() {
			this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
		}
	}
}
