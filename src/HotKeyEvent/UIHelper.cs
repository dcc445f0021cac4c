/*
 * Static helpers for the hot-key controls: they apply one write direction to a list of controls,
 * force a control square, and place a form in a bottom corner of the primary screen's working area
 * and keep it topmost.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using FenbeRex.SAInfrastructure.UnmanagedInterface;

namespace FenbeRex.SessionUtilities.HotKeyEvent
{
	class UIHelper
	{
		/// <summary>
		/// An empty list is a no-op.
		/// </summary>
		public static void SetControlWriteDirection(RightToLeft a_WriteDirection, List<Control> a_ControlsList)
		{
			Log4cplus.DEBUG_LogMessage("Enter");

			foreach (Control l_Control in a_ControlsList)
			{
				l_Control.RightToLeft = a_WriteDirection;
			}

			Log4cplus.DEBUG_LogMessage("Leave");
		}

		#region Public Methods

		public static void QuadrupleControl(Control a_Control)
		{
			Log4cplus.DEBUG_LogMessage("Enter");

			// Min and max are both set to the smaller side, so 84x100 becomes 84x84. Controls that
			// are already square are left untouched.
			if (a_Control.Size.Height != a_Control.Size.Width)
			{
				if (a_Control.Size.Height > a_Control.Size.Width)
				{
					a_Control.MinimumSize = new Size(a_Control.Size.Width, a_Control.Size.Width);
					a_Control.MaximumSize = a_Control.MinimumSize;
				}
				else
				{
					a_Control.MinimumSize = new Size(a_Control.Size.Height, a_Control.Size.Height);
					a_Control.MaximumSize = a_Control.MinimumSize;
				}
			}

			Log4cplus.DEBUG_LogMessage("Leave");
		}

		protected static readonly IntPtr HWND_TOPMOST = new IntPtr(-1);
		public const int ProgressSpinnerSize = 84;
		protected const uint SWP_NOSIZE = 0x0001;
		protected const uint SWP_NOMOVE = 0x0002;
		protected const uint TOPMOST_FLAGS = SWP_NOMOVE | SWP_NOSIZE;

		public static void RelocateForm(Form a_Forms)
		{
			// Example: a working area with right 1920 and bottom 1040, and a 300x200 form with
			// 3-pixel margins (Margin.Size 6x6), gives location (1614, 834). The right-to-left
			// branch ignores the margin and places the form at the left edge.
			Size l_Size = a_Forms.Size + a_Forms.Margin.Size;
			Rectangle l_WorkingArea = Screen.PrimaryScreen.WorkingArea;

			if (!CultureInfo.InstalledUICulture.TextInfo.IsRightToLeft)
				a_Forms.Location = new Point(l_WorkingArea.Right - l_Size.Width, l_WorkingArea.Bottom - l_Size.Height);
			else
				a_Forms.Location = new Point(l_WorkingArea.Left, l_WorkingArea.Bottom - a_Forms.Height);

			// NOMOVE|NOSIZE make SetWindowPos ignore the passed position and size and only move
			// the form into the topmost band.
			ExternCalls.SetWindowPos(a_Forms.Handle, HWND_TOPMOST, a_Forms.Location.X, a_Forms.Location.Y, a_Forms.Size.Width, a_Forms.Size.Height, TOPMOST_FLAGS);
		}
		#endregion
	}
}
