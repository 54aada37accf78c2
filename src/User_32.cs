/*
 * Declares the Windows DEVMODE structure and the user32 calls EnumDisplaySettings and
 * ChangeDisplaySettings, which fill and apply it. Sequential layout marshals the fields in
 * declaration order, so their order and sizes must stay as they are.
 */
using System.Runtime.InteropServices;

namespace Minum
{
	/// <summary>
	/// Structure DEVMODE de Windows (mode d'affichage), telle que user32 la remplit.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct DEVMODE
	{
		/// <summary>
		/// A fixed inline buffer of 32 characters. Without a CharSet the struct marshals as ANSI,
		/// so each character takes one byte.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
		public string dmDeviceName;
		public short dmSpecVersion;
		public short dmDriverVersion;
		/// <summary>
		/// Windows reads dmSize to learn how large the structure passed in is, so callers set it
		/// before a call.
		/// </summary>
		public short dmSize;
		public short dmDriverExtra;
		public int dmFields;
		public short dmOrientation;
		public short dmPaperSize;
		public short dmPaperLength;
		public short dmPaperWidth;
		public short dmScale;
		public short dmCopies;
		public short dmDefaultSource;
		public short dmPrintQuality;
		public short dmColor;
		public short dmDuplex;
		public short dmYResolution;
		public short dmTTOption;
		public short dmCollate;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
		public string dmFormName;
		public short dmLogPixels;
		public int dmBitsPerPel;
		public int dmPelsWidth;
		public int dmPelsHeight;
		public int dmDisplayFlags;
		public int dmDisplayFrequency;
	}

	/// <summary>
	/// Appels de user32 qui lisent et changent le mode d'affichage.
	/// </summary>
	public class User_32
	{
		/// <summary>
		/// Returns nonzero when a mode was read into devMode.
		/// </summary>
		[DllImport("user32.dll")]
		public static extern int EnumDisplaySettings(string deviceName, int modeNum, ref DEVMODE devMode);

		[DllImport("user32.dll")]
		public static extern int ChangeDisplaySettings(ref DEVMODE devMode, int flags);
	}
}
