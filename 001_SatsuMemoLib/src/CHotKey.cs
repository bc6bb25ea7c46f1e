using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace SatsuMemoLib
{
	/// <summary>
	/// Wraps the native hotkey common control, keeping the value in a field while no window handle
	/// exists.
	/// </summary>
	public class CHotKey : System.Windows.Forms.UserControl
	{

		#region Windows Hotkey information

			internal class Native
			{

				#region Constants
		
					// Used hotkey flags
					public const int HOTKEYF_SHIFT   = 0x01;
					public const int HOTKEYF_CONTROL = 0x02;
					public const int HOTKEYF_ALT     = 0x04;
					public const int HOTKEYF_EXT     = 0x08;

					// Invalid hotkey combination flags
					public const int HKCOMB_NONE = 0x0001;
					public const int HKCOMB_S    = 0x0002;
					public const int HKCOMB_C    = 0x0004;
					public const int HKCOMB_A    = 0x0008;
					public const int HKCOMB_SC   = 0x0010;
					public const int HKCOMB_SA   = 0x0020;
					public const int HKCOMB_CA   = 0x0040;
					public const int HKCOMB_SCA  = 0x0080;

					// HotKey Message constants
					protected const int WM_USER         = 0x0400;
					public const int HKM_SETHOTKEY      = WM_USER + 1; // Sets the hot key for a window
					public const int HKM_GETHOTKEY      = WM_USER + 2; // Retrieves the hot key for a window
					public const int HKM_SETRULES       = WM_USER + 3; // Sets the input rule for the hot key control

				#endregion Constants

				#region Functions

					// We need to call this function before creating a CHotkey
					// control to register the hot key control window class
					[ DllImport("comctl32.dll") ]
					public static extern bool InitCommonControls();

					// You can call SendMessage from within the hotkey sub-class to use
					// any of the above messages
					[ DllImport("user32.dll") ]
					public static extern IntPtr SendMessage(IntPtr inWnd, int inMsg, IntPtr wParam, IntPtr lParam);

				#endregion Functions

			}

		#endregion Windows Hotkey information

		#region Variables

			/// <summary>Current hotkey value</summary>
			protected Keys mHotKey;

			/// <summary>Required designer variable.</summary>
			private System.ComponentModel.IContainer components = null;

		#endregion Variables

		public CHotKey()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Hotkey controls do their own drawing, so prevent the default Draw methods from
			// occurring when ever the control is painted
			SetStyle(ControlStyles.UserPaint, false);
		}

		/// <summary>
		/// Replacing the class name makes the native hotkey control own this window.
		/// </summary>
		protected override CreateParams CreateParams
		{
			get
			{
				CreateParams cp = base.CreateParams;

				// Set the class name to the Hotkey class
				cp.ClassName = "msctls_hotkey32";
				return cp;
			}
		}

		#region Overrided methods
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad (e);

			// Set the hotkey to the value stored in the variable
			HotKey = mHotKey;
			// Rules need a window handle, so they are sent only once the control is loaded.
			ApplyRules();
		}
	
		protected override void OnParentChanged(EventArgs e)
		{
			base.OnParentChanged (e);

			// The handler is attached again each time the control is reparented onto a form, so it
			// can run more than once.
			if(ParentForm != null)
			{
				// We update the variable to the current value of the hot key before
				// the form is closed, so there is no need to recreate the control handle
				ParentForm.FormClosing += new FormClosingEventHandler(ParentForm_FormClosing);
			}
		}

		#endregion Overrided methods

		#region Events
		
			// Store the current hot key value before the form is closed.
			// This will preserve the hotkey value between form recreations
			// without recreating the hotkey control itself
			private void ParentForm_FormClosing(object sender, FormClosingEventArgs e)
			{
				mHotKey = HotKey;
			}

		#endregion Events

		#region Functions
			// Applies custom hotkey rules
			protected void ApplyRules()
			{
				// Every modifier combination except Shift+Ctrl+Alt and no-modifier keys is marked
				// invalid; Shift+Ctrl+Alt is left out.
				int nRules = Native.HKCOMB_C | Native.HKCOMB_A | Native.HKCOMB_SA | Native.HKCOMB_S | Native.HKCOMB_SC | Native.HKCOMB_CA;

				// With lParam zero, an invalid combination entered by the user is replaced by no
				// modifiers.
				Native.SendMessage(Handle,Native.HKM_SETRULES,(IntPtr) nRules, (IntPtr)0);
			}
		#endregion Functions

		#region Properties
		
			// Sets and returns the current hotkey value
			public Keys HotKey
			{
				get
				{
					if (IsHandleCreated)
					{
						// Gets the current hot key
						int val = (int)Native.SendMessage(Handle,Native.HKM_GETHOTKEY,(IntPtr) 0, (IntPtr) 0);

						// The native value holds the virtual key in the low byte and HOTKEYF flags
						// in the next byte; for example Ctrl+A is 0x0241.
						Keys key = (Keys)(val & 0xFF);
						if ((val & (Native.HOTKEYF_ALT << 8))!=0) 
							key |= Keys.Alt;
						if ((val & (Native.HOTKEYF_CONTROL << 8))!=0)
							key |= Keys.Control;
						if ((val & (Native.HOTKEYF_SHIFT << 8))!=0)
							key |= Keys.Shift;
						return key;
					}
					else
						return mHotKey;
				}
				set
				{
					// Before the handle exists the value is only stored and is pushed to the
					// control in OnLoad.
					if (IsHandleCreated)
					{
						// Create a combination of flags and key value
						int val = 0;
						if ((value & Keys.Alt)!=0) 
							val |= Native.HOTKEYF_ALT << 8;
						if ((value & Keys.Control)!=0)
							val |= Native.HOTKEYF_CONTROL << 8;
						if ((value & Keys.Shift)!=0)
							val |= Native.HOTKEYF_SHIFT << 8;
						// Only the key code part is merged; modifier flags are already encoded in
						// the high byte.
						val |= (int) (value & Keys.KeyCode);
						
						// Update the value of the current hot key
						Native.SendMessage(Handle,Native.HKM_SETHOTKEY,(IntPtr) val, (IntPtr)0);
					}
					else
						mHotKey = value;
				}
			}
		#endregion Properties

		#region Component Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// CHotKey
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6, 12);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "CHotKey";
			this.Size = new System.Drawing.Size(86, 25);
			this.ResumeLayout(false);

		}
		#endregion

		#endregion

	}
}
