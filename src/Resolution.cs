/*
 * Writes one line per display mode that EnumDisplaySettings reports for the current display into
 * the text box, then shows how many were found; Cancel closes the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace Minum
{
    public partial class Resolution : Form
    {
        [DllImport("user32.dll")]
        public static extern int EnumDisplaySettings
            (string lpszDeviceName, int iModeNum, ref DEVMODE lpDevMode);
        
        public  Resolution()
        {
            InitializeComponent();
          
        }
     
        private void Resolution_Load(object sender, EventArgs e)
        {
            string ls_text;
            DEVMODE loDevMode = new DEVMODE();
            int liiMode = 0;

            rtb_list.Clear();
            // Mode indices start at 0 and the loop stops at the first index for which the call
            // returns 0, so liiMode ends equal to the count shown.
            while (EnumDisplaySettings(null, liiMode, ref loDevMode) != 0 )
            {
                // Colors are 2 to the power of bits per pixel, shifted as a long so 32 bits gives
                // 4294967296 without overflowing an int.
                ls_text = String.Format("Dev: {0} Width:{1} Height:{2} Color:{3} Frequency:{4}\r\n",
                    loDevMode.dmDeviceName, loDevMode.dmPelsWidth, loDevMode.dmPelsHeight,
                    1L << loDevMode.dmBitsPerPel, loDevMode.dmDisplayFrequency);
                rtb_list.AppendText(ls_text);
                liiMode += 1;
            }
            lbl_comment.Text = "On affiche les " + liiMode.ToString() + " résolutions trouvées";
    
         }

        private void bt_cancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        
    }
}
