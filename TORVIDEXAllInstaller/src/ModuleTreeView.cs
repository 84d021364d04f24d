/*
 * A TreeView that paints double-buffered and discards left-button double-click messages, so the
 * native control never handles them.
 */
using System;
using System.Windows.Forms;

namespace TORVIDEX.AllInstaller {
	class ModuleTreeView : TreeView {
		public ModuleTreeView() : base() {
			this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
			this.SetStyle(ControlStyles.StandardDoubleClick, false);
		}

		protected override void WndProc(ref Message m) {
			// Returning here skips base.WndProc, so the native control never sees the message.
			if (m.Msg == 0x0203) { //WM_LBUTTONDBLCLK
				m.Result = IntPtr.Zero;
				return;
			}
			base.WndProc(ref m);
		}
	}
}
