/*
 * Keeps a form-sized bitmap shown in a PictureBox and draws on it through DCPic. InitBMP must run
 * first, because it sets the size, centre, radius, text line count and DCPic that the text and
 * centred-shape methods all use. GetDegrade and ArcEnciel only compute colours: the first from
 * Couleur1 and Couleur2, the second from a position on a six-band colour cycle. GetResolution and
 * ChangeResolution list and change display modes through User_32 calls.
 */
using System;

namespace Minum
{
	public class CDessinBMP
	{
		private System.Drawing.Graphics DC;
		public System.Drawing.Graphics DCPic;
		public System.Windows.Forms.PictureBox PB;
		public System.Drawing.Bitmap bmp;
		public int FixHeight = 0;
		public int FixWidth = 0;
		private System.Drawing.Font Fonte = new System.Drawing.Font("Tahoma", 12);
		private int NbLignesTXT = 0;
		public System.Drawing.SolidBrush Brosse = new System.Drawing.SolidBrush(System.Drawing.Color.White);
		public int Rayon = 0;
		public int CentreX = 0;
		public int CentreY = 0;
		public int Largeur = 0;
		public int Hauteur = 0;
		public float RapA3 = 1.4142857f;
		public System.Drawing.Color Couleur1 = new System.Drawing.Color();
		public System.Drawing.Color Couleur2 = new System.Drawing.Color();
		public System.Drawing.Color ColRet = new System.Drawing.Color();

		public void DessinBMP()
		{
		}

		/// <summary>
		/// Walks mode indices from 0 until the call returns 0 and prints each one. The colour count
		/// is 1 shifted left by the bits per pixel; it uses a long so that 32 bits gives 4294967296
		/// without overflowing an int.
		/// </summary>
		public void GetResolution()
		{
			DEVMODE dv = default(DEVMODE);
			dv.dmSize = (short) System.Runtime.InteropServices.Marshal.SizeOf(dv);
			int i = 0;
			while (User_32.EnumDisplaySettings(null, i, ref dv) != 0)
			{
				System.Console.WriteLine("Width:{0} Height:{1} Color:{2} Frequency:{3}", dv.dmPelsWidth, dv.dmPelsHeight, 1L << dv.dmBitsPerPel, dv.dmDisplayFrequency);
				i++;
			}
			System.Console.WriteLine(" i = {0}", i);
		}

		/// <summary>
		/// Stores the primary screen's current size in FixHeight and FixWidth before any change. It
		/// then fills dv from the call with index -1 and replaces only the width and height.
		/// </summary>
		public void ChangeResolution(int iWidth, int iHeight)
		{
			System.Windows.Forms.Screen Screen1 = System.Windows.Forms.Screen.PrimaryScreen;
			FixHeight = Screen1.Bounds.Height;
			FixWidth = Screen1.Bounds.Width;
			DEVMODE dv = default(DEVMODE);
			dv.dmDeviceName = new string(new char[32]);
			dv.dmFormName = new string(new char[32]);
			dv.dmSize = (short) System.Runtime.InteropServices.Marshal.SizeOf(dv);
			int iRet;
			if (User_32.EnumDisplaySettings(null, -1, ref dv) != 0)
			{
				dv.dmPelsWidth = iWidth;
				dv.dmPelsHeight = iHeight;
				// Calls with flag 2 first and stops with a message if that returns -1. Only
				// otherwise does it repeat the call with flag 1 and branch on its result.
				iRet = User_32.ChangeDisplaySettings(ref dv, 2);
				if (iRet == -1)
				{
					// The message shows the height before the width.
					System.Windows.Forms.MessageBox.Show("Impossible de passer à la résolution " + iHeight.ToString() + " X " + iWidth.ToString(), "Information", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
				}
				else
				{
					iRet = User_32.ChangeDisplaySettings(ref dv, 1);
					switch (iRet)
					{
						case 0:
							break;
						case 1:
							System.Windows.Forms.MessageBox.Show("Description: You Need To Reboot For The Change To Happen.\n If You Feel Any Problem After Rebooting Your Machine\nThen Try To Change Resolution In Safe Mode.", "Information", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
							break;
						default:
							System.Windows.Forms.MessageBox.Show("Description: Failed To Change The Resolution.", "Information", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
							break;
					}
				}
			}
		}

		public void InitBMP(System.Windows.Forms.Form Wind)
		{
			// DC is taken from the window handle, but every drawing method here writes to DCPic on
			// the bitmap.
			DC = System.Drawing.Graphics.FromHwnd(Wind.Handle);
			Largeur = Wind.Width;
			Hauteur = Wind.Height;
			CentreX = Largeur / 2;
			CentreY = Hauteur / 2;
			Rayon = CentreY;
			PB = new System.Windows.Forms.PictureBox();
			PB.Top = 0;
			PB.Left = 0;
			PB.Width = Largeur;
			PB.Height = Hauteur;
			bmp = new System.Drawing.Bitmap(Largeur, Hauteur);
			bmp.MakeTransparent();
			// Counts how many text rows fit in the bitmap. For a 600-pixel-high form and a
			// 20-pixel font height, that is 30 rows, which AffG and AffD wrap around.
			NbLignesTXT = bmp.Height / Fonte.Height;
			PB.Image = bmp;
			Wind.Controls.Add(PB);
			DCPic = System.Drawing.Graphics.FromImage(bmp);
			// Clears to opaque black after MakeTransparent, so the bitmap starts black.
			DCPic.Clear(System.Drawing.Color.Black);
		}

		/// <summary>
		/// Interpolates each channel linearly from Couleur1 at Niveau 0 to Couleur2 at Niveau
		/// Echelle-1, and also stores the result in ColRet. With Echelle 5, Niveau 4 and red going
		/// from 0 to 200, Echelle becomes 4 and red is 0+200*4/4 = 200.
		/// </summary>
		public System.Drawing.Color GetDegrade(int Echelle, int Niveau)
		{
			float Ros = Couleur1.R;
			float Vos = Couleur1.G;
			float Bos = Couleur1.B;
			float Rod = Couleur2.R;
			float Vod = Couleur2.G;
			float Bod = Couleur2.B;
			Echelle--;
			int Rol = Couleur1.R + (int) ((Rod - Ros) * Niveau / Echelle);
			int Vol = Couleur1.G + (int) ((Vod - Vos) * Niveau / Echelle);
			int Bol = Couleur1.B + (int) ((Bod - Bos) * Niveau / Echelle);
			ColRet = System.Drawing.Color.FromArgb(255, Rol, Vol, Bol);
			return ColRet;
		}

		public void AffG(int Lig, string Txt)
		{
			// Wraps the row number so text cycles over the visible rows. The text goes in the left
			// half, 8 pixels in from the edge.
			Lig %= NbLignesTXT;
			System.Drawing.Rectangle Recta = new System.Drawing.Rectangle(8, Lig * Fonte.Height, CentreX, Fonte.Height);
			DCPic.DrawString(Txt, Fonte, Brosse, Recta);
		}

		public void AffD(int Lig, string Txt)
		{
			System.Drawing.StringFormat SF = new System.Drawing.StringFormat();
			SF.Alignment = System.Drawing.StringAlignment.Far;
			Lig %= NbLignesTXT;
			// Uses the right half with an 8-pixel right margin, and the text is right-aligned by
			// SF.
			System.Drawing.Rectangle Recta = new System.Drawing.Rectangle(CentreX, Lig * Fonte.Height, Largeur - CentreX - 8, Fonte.Height);
			DCPic.DrawString(Txt, Fonte, Brosse, Recta, SF);
		}

		public System.Drawing.Rectangle CentreRect(int Pi_Larg, int Pi_Haut)
		{
			System.Drawing.Color lc_colRect = System.Drawing.Color.FromArgb(255, 0, 0, 0);
			System.Drawing.Pen lr_StylRect = new System.Drawing.Pen(lc_colRect);
			// Integer halving centres odd sizes half a pixel to the left; a width of 5 starts at
			// CentreX-2. This overload draws a black outline and returns the rectangle.
			System.Drawing.Rectangle lm_Rectang = new System.Drawing.Rectangle(CentreX - Pi_Larg / 2, CentreY - Pi_Haut / 2, Pi_Larg, Pi_Haut);
			DCPic.DrawRectangle(lr_StylRect, lm_Rectang);
			lr_StylRect.Dispose();
			return lm_Rectang;
		}

		public void CentreRect(System.Drawing.Pen StyloPen, int Pi_Larg, int Pi_Haut)
		{
			System.Drawing.Rectangle lm_Rectang = new System.Drawing.Rectangle(CentreX - Pi_Larg / 2, CentreY - Pi_Haut / 2, Pi_Larg, Pi_Haut);
			DCPic.DrawRectangle(StyloPen, lm_Rectang);
		}

		public void CentreEllipse(System.Drawing.Pen StyloPen, int Pi_Larg, int Pi_Haut)
		{
			System.Drawing.Rectangle lm_Rectang = new System.Drawing.Rectangle(CentreX - Pi_Larg / 2, CentreY - Pi_Haut / 2, Pi_Larg, Pi_Haut);
			DCPic.DrawEllipse(StyloPen, lm_Rectang);
		}

		public void CentreEllipse(System.Drawing.Color StyloCoul, int Pi_Larg, int Pi_Haut)
		{
			System.Drawing.Rectangle lm_Rectang = new System.Drawing.Rectangle(CentreX - Pi_Larg / 2, CentreY - Pi_Haut / 2, Pi_Larg, Pi_Haut);
			// Creates and disposes its own pen, unlike the Pen overload, which leaves the caller's
			// pen alone.
			System.Drawing.Pen lm_styl = new System.Drawing.Pen(StyloCoul);
			DCPic.DrawEllipse(lm_styl, lm_Rectang);
			lm_styl.Dispose();
		}

		public System.Drawing.Color ArcEnciel(int Brillance, int Couleur)
		{
			return ArcEnciel(Brillance, Couleur, 0);
		}

		public System.Drawing.Color ArcEnciel(int Brillance, int Couleur, int Offset)
		{
			int lRouge = 0;
			int lVert = 0;
			int lBleu = 0;
			// Wraps the position to 0–1535 as six 256-wide bands. Red ramps through yellow, green,
			// cyan, blue and magenta and back to red, with one channel ramping in each band. For
			// 600, the third band gives (0,255,88). A negative sum stays negative after % and
			// matches no band, so it leaves black.
			Couleur = (Couleur + Offset) % (6 * 255 + 6);
			if (Couleur >= 0 && Couleur < 256)
			{
				lRouge = 255;
				lVert = Couleur;
				lBleu = 0;
			}
			else
			{
				if (Couleur > 255 && Couleur < 512)
				{
					lRouge = 511 - Couleur;
					lVert = 255;
					lBleu = 0;
				}
				else
				{
					if (Couleur > 511 && Couleur < 768)
					{
						lRouge = 0;
						lVert = 255;
						lBleu = Couleur - 512;
					}
					else
					{
						if (Couleur > 767 && Couleur < 1024)
						{
							lRouge = 0;
							lVert = 1023 - Couleur;
							lBleu = 255;
						}
						else
						{
							if (Couleur > 1023 && Couleur < 1280)
							{
								lRouge = Couleur - 1024;
								lVert = 0;
								lBleu = 255;
							}
							else
							{
								if (Couleur > 1279 && Couleur < 1536)
								{									
									lRouge = 255;
									lVert = 0;
									lBleu = 1535 - Couleur;
								}
							}
						}
					}
				}
			}
			// Brillance is used as the alpha channel.
			return System.Drawing.Color.FromArgb(Brillance, lRouge, lVert, lBleu);
		}
	}
}
