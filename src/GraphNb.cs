/*
 * Turns one number and one base into a full-screen picture: it reads settings and colours from an
 * ini file next to the working directory, sizes a borderless maximised form to the screen, then
 * draws text and bar gauges onto one bitmap shown in a picture box. GetParamIniFile must succeed
 * before Init, and Init must run before any drawing, because the drawing methods need the palette,
 * the bitmap, its Graphics and the line count. All line methods share one pen position (gi_org_x,
 * gi_org_y), set by MoveTo or bres_moveto. The Bresenham routines mark each pixel by moving it to
 * the next palette colour, so pixels that are drawn again change colour.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text; 
using System.Windows.Forms;

namespace Minum
{
    /// <summary>
    /// Description résumée de GraphNb.
    /// </summary>
    public class GraphNb : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components=null;
        public System.Windows.Forms.PictureBox PB;
        /// <summary>
        /// Read once when the type is first used, so IniFile points at the directory that was
        /// current then, not when the form loads.
        /// </summary>
        static string CurDir = System.Environment.CurrentDirectory;
        public string IniFile = CurDir+"\\Minum.ini";
        
        /// <summary>
        /// Static, so every instance shares the screen size, diameter and centre set by the last
        /// call to Init.
        /// </summary>
        static public int Largeur = 0 ; 
        static public int Hauteur = 0 ; 
        static public int Diametre = 0;
        static public int CentreX=0;
        static public int CentreY=0;
        public const int MAX_NB = 10000;
        private int Nombre = 37;
        private int Base = 10;
        public int FormuleBase = 1;
        public int BigPoint = 2;
        public Nombres Nb = new Nombres();
        /// <summary>
        /// Eight graph colours read from keys Color0..Color7; index 0 is the background, and
        /// bres_PutPixel steps a pixel from index i to i+1.
        /// </summary>
        static public Color[] Couleur = new Color[8];
        /// <summary>
        /// Nine text colours read from keys ColorTxt0..ColorTxt8.
        /// </summary>
        static public Color[] CouleurTxt = new Color[9];
        public List<int> CustomColorGraphe = new List<int>();
        public List<int> CustomColorTxt = new List<int>();
        public int DiamGraphe;
        public double deuxPI = Math.PI * 2;
        /// <summary>
        /// bres_PutPixel compares only Couleur[0..6], so reading Couleur[CountColor+1] never goes
        /// past index 7.
        /// </summary>
        private const int NB_COLOR_MAX = 7;
        private Font Fonte = new System.Drawing.Font("Tahoma", 10);
        public System.Drawing.Graphics DC_Graphe;
        public Bitmap      bmpGraphe     ;
        public Bitmap      bmpGrapheSave ;
        private SolidBrush BrosseFond;
        public SolidBrush Brosse;
        private int gi_TotLngPer;
        public int NbLignesTXT = 0;
        /// <summary>
        /// Shared pen position: MoveTo and bres_moveto set it, bres_lineto moves it to the end
        /// point, and LineTo and PartLineTo only read it.
        /// </summary>
        private int gi_org_x;
        private int gi_org_y;
        public System.Drawing.Pen FirstPen; //crayon aucune importance
        private int CountColor = 0;
        private Color ColorSet;
        private Color ColorGet = Color.Empty;
        private Color ColorText;
        /// <summary>
        /// Defaults written to the ini file when a Color key is missing, each as "A,R,G,B" for
        /// Color.FromArgb.
        /// </summary>
        string[] ls_CoulPremLanc = 
		{
			  "255,0,0,0"		//noir
			, "255,255,255,0"	//Jaune
			, "255,0,0,255"		//Bleu
			, "255,0,255,0"		//vert
			, "255,255,165,0"	//Moutarde
			, "255,255,0,0"		//Rouge
			, "255,255,255,255"	//blanc
			, "255,0,0,0"		//noir
		};
		string[] ls_CoulTxtPremLanc =
		{
			  "255,0,0,0"		//noir
			, "255,255,255,0"	//Jaune
			, "255,255,165,0"	//Moutarde
			, "255,127,127,127"	//gris
			, "255,255,0,0"		//rouge
			, "255,0,0,255"		//Bleu
			, "255,245,245,220"	//Creme: beige très clair
			, "255,255,255,255"	//blanc
			, "255,255,239,213"	//PapayaWhip
		};

        //importer ou enregistrer des variables dans un fichier Ini Windows
		[System.Runtime.InteropServices.DllImport("kernel32")]
		public static extern long WritePrivateProfileString(
			string section
			,string key
			,string val
			,string filePath
		);

		[System.Runtime.InteropServices.DllImport("kernel32")]
		private extern static int GetPrivateProfileString(
			string section
			,string key
			,string def
			,System.Text.StringBuilder retVal
			,int size
			,string filePath
		);

		[System.Runtime.InteropServices.DllImport("kernel32")]
		private static extern int GetPrivateProfileInt(
			string section
			,string key
			,int def
			,string filePath
		);

		/// <summary>
		/// Frees the designer components; the bitmaps, Graphics, pens and font held in fields are
		/// not freed here.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Code généré par le Concepteur Windows Form

		private void InitializeComponent()
		{
			this.PB = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.PB)).BeginInit();
			this.SuspendLayout();
			// 
			// PB
			// 
			this.PB.Location = new System.Drawing.Point(14, 120);
			this.PB.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.PB.Name = "PB";
			this.PB.Size = new System.Drawing.Size(112, 62);
			this.PB.TabIndex = 0;
			this.PB.TabStop = false;
			this.PB.Click += new System.EventHandler(this.PB_Click);
			// 
			// GraphNb
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Control;
			this.ClientSize = new System.Drawing.Size(440, 319);
			this.Controls.Add(this.PB);
			this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.Name = "GraphNb";
			this.Text = "GraphNb";
			this.Load += new System.EventHandler(this.GraphNb_Load);
			((System.ComponentModel.ISupportInitialize)(this.PB)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		public GraphNb()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Close does not return early, so Nb still gets the Nombre and Base values even when the
		/// settings were rejected.
		/// </summary>
		private void GraphNb_Load(object sender, System.EventArgs e)
		{
			if(!GetParamIniFile())Close();
			Nb.Nombre=Nombre;
			Nb.Base=Base;
		}
		/// <summary>
		/// Packs the channels as 0xAARRGGBB; for example opaque red (255,255,0,0) gives 0xFFFF0000.
		/// </summary>
		public uint ColorToUInt(Color color)
		{
			return (uint)((color.A << 24) | (color.R << 16) | (color.G << 8) | (color.B <<  0));
		}
		public Color UIntToColor(uint color)
		{
			// Each cast to byte keeps only the low 8 bits left after the shift, which undoes
			// ColorToUInt.
			byte a = (byte)(color >> 24);
			byte r = (byte)(color >> 16);
			byte g = (byte)(color >>  8);
			byte b = (byte)(color >>  0);
			return Color.FromArgb(a, r, g, b);
		}

		/// <summary>
		/// Reads the Nombres section, writes missing keys back with their defaults, and checks the
		/// ranges; only if all of that succeeds does it load both colour tables. Convert.ToInt16
		/// throws on text that is not a number or is outside the short range, and the outer catch
		/// turns that into a message and a false result.
		/// </summary>
		public bool GetParamIniFile()
		{
			string ls_Key;
			StringBuilder lsb_ret=new StringBuilder(255);
			int j,k,l,m;
			string[] toks;
			bool lb_ret=true;
			try
			{
				GetPrivateProfileString("Nombres","FormuleBase","" ,lsb_ret,255,IniFile);
				// Any value other than empty or "0" becomes 1, and that normalised value is
				// written back.
				if(lsb_ret.ToString() == "" || lsb_ret.ToString() == "0")FormuleBase=0;
				else                            FormuleBase=1;
				WritePrivateProfileString("Nombres","FormuleBase",FormuleBase.ToString(),IniFile);
				GetPrivateProfileString("Nombres","BigPoint" ,"" ,lsb_ret,255,IniFile);
				if(lsb_ret.ToString() == "" || lsb_ret.ToString() == "0")BigPoint=2;
				else BigPoint=Convert.ToInt16(lsb_ret.ToString());
				WritePrivateProfileString("Nombres","BigPoint",BigPoint.ToString(),IniFile);
				GetPrivateProfileString("Nombres","Nombre","" ,lsb_ret,255,IniFile);
				if(lsb_ret.ToString() == "")
				{
					Nombre=37;
					WritePrivateProfileString("Nombres","Nombre",Nombre.ToString(),IniFile);
				}
				else Nombre=Convert.ToInt16(lsb_ret.ToString());
				// For example, Nombre=1 or Nombre=20000 shows the message and fails, but loading
				// continues, so Base is still read.
				if(Nombre<2 || Nombre>MAX_NB)
				{
					MessageBox.Show(IniFile+"\r\nLe nombre doit être compris entre 2 et "+MAX_NB.ToString(),"Erreur Section Nombre");
					lb_ret=false;
				}
				GetPrivateProfileString("Nombres","Base","" ,lsb_ret,255,IniFile);
				if(lsb_ret.ToString() == "")
				{
					Base=10;
					WritePrivateProfileString("Nombres","Base",Base.ToString(),IniFile);
				}
				else Base=Convert.ToInt16(lsb_ret.ToString());
				if(Base<2)
				{
					MessageBox.Show(IniFile+"\r\nLa base doit être supérieure à 2","Erreur Section Nombre");
					lb_ret=false;
				}
			}
			catch(Exception e)
			{
				MessageBox.Show(IniFile + "\r\n"+e.Message,"Erreur fichier Minum.ini Section Nombre");
				lb_ret=false;
			}
			Nb.Nombre=Nombre;
			Nb.Base=Base;
			if(lb_ret)
			{
				// A missing key is written with its default and then parsed like a read value. A
				// line with fewer than four parts, or a value outside 0..255, goes to the catch,
				// which ends the loop by setting i past its limit.
				for (int i = 0; i <8; i++)
				{
					ls_Key = "Color"+i.ToString();
					lsb_ret.Clear();
					GetPrivateProfileString("Colors", ls_Key, "", lsb_ret, 255, IniFile);
					if(lsb_ret.ToString() == "")
					{
						WritePrivateProfileString("Colors", ls_Key, ls_CoulPremLanc[i], IniFile);
						lsb_ret.Append(ls_CoulPremLanc[i]);
					}
					try
					{
						// The format is "A,R,G,B"; parts after the fourth are ignored.
						toks = lsb_ret.ToString().Split(',');
						j=Convert.ToInt16(toks[0]);
						k=Convert.ToInt16(toks[1]);
						l=Convert.ToInt16(toks[2]);
						m=Convert.ToInt16(toks[3]);
						Couleur[i]=Color.FromArgb(j,k,l,m);
					}
					catch(Exception e)
					{
						MessageBox.Show(IniFile + "\r\nCouleur :Ligne Invalide:'"+lsb_ret.ToString()+"'\r\n"+e.Message,ls_Key);
						lb_ret=false;
						i=8;	
					}
				} 
				for (int i = 0; i <9; i++)
				{
					ls_Key = "ColorTxt"+i.ToString();
					lsb_ret.Clear();
					GetPrivateProfileString("Colors", ls_Key, "", lsb_ret, 255, IniFile);
					if(lsb_ret.ToString() == "")
					{
						WritePrivateProfileString("Colors", ls_Key, ls_CoulTxtPremLanc[i], IniFile);
						lsb_ret.Append(ls_CoulTxtPremLanc[i]);
					}
					try
					{
						toks = lsb_ret.ToString().Split(',');
						j=Convert.ToInt16(toks[0]);
						k=Convert.ToInt16(toks[1]);
						l=Convert.ToInt16(toks[2]);
						m=Convert.ToInt16(toks[3]);
						CouleurTxt[i]=Color.FromArgb(j,k,l,m);
					}
					catch(Exception e)
					{
						MessageBox.Show(IniFile + "\r\nCouleurTxt Ligne Invalide:'"+lsb_ret.ToString()+"'\r\n"+e.Message,ls_Key);
						lb_ret=false;
						i=8;	
					}
				} 
				// Each successful call appends to these lists without clearing them. The cast to
				// int makes colours with alpha 128 or more negative.
				for (int i = 0; i <8; i++)
				{
					CustomColorGraphe.Add((int)ColorToUInt( Couleur[i]));
					CustomColorTxt.Add((int)ColorToUInt( CouleurTxt[i]));
				}             
				CustomColorTxt.Add((int)ColorToUInt( CouleurTxt[8]));
				// ColorSet is the colour bres_PutPixel uses when a pixel matches none of the
				// palette entries.
				ColorSet = Couleur[0];
				ColorText = CouleurTxt[7];
			}
			return lb_ret;
		}

		/// <summary>
		/// Needs the colour tables from GetParamIniFile, because it reads Couleur[0] and
		/// Couleur[1].
		/// </summary>
		public bool Init()
		{
			bool lb_ret=true;
			try
			{
				FirstPen= new System.Drawing.Pen(Couleur[1]);
				BrosseFond = new System.Drawing.SolidBrush(Couleur[0]);
				this.ControlBox=false;
				this.FormBorderStyle = FormBorderStyle.None;
				this.WindowState=FormWindowState.Maximized;
				// Width and Height are read after this line, so the drawing area is the whole
				// screen that holds the form.
				this.Bounds = Screen.FromControl(this).Bounds;
				this.AutoScroll=false;
				Largeur = this.Width;
				Hauteur = this.Height;
				CentreX = Largeur/2;
				CentreY = Hauteur/2;

				// *-*-*-*-*-*	recuperer l'info diametre du cercle	 	*-*-*-*-*-*
				int ldw_Def = GetPrivateProfileInt("Nombres", "Diametre", 0, IniFile);
				// A missing or zero Diametre means a radius one pixel shorter than half the
				// height; for example a height of 1080 gives CentreY 540 and Diametre 539. The
				// value used is then saved.
				if(ldw_Def==0)
				{
					Diametre = CentreY-1;
					ldw_Def=Diametre;
				}
				Diametre = ldw_Def;
				DiamGraphe = Diametre - 32 ;
				WritePrivateProfileString("Nombres", "Diametre",ldw_Def.ToString(), IniFile);
			   
				PB.Top = 0;
				PB.Left = 0;
				PB.Width = Largeur;
				PB.Height = Hauteur;
				PB.BringToFront();

				bmpGraphe = new Bitmap(Largeur, Hauteur);
				// Number of text rows that fit; AffG and AffD wrap their row index by this value,
				// so it must be non-zero before they are called.
				NbLignesTXT = bmpGraphe.Height / Fonte.Height;
				PB.Image = bmpGraphe;
				DC_Graphe = Graphics.FromImage(bmpGraphe);
				DC_Graphe.Clear(Couleur[0]);
			}
			catch(Exception e)
			{
				MessageBox.Show(e.Message,"Erreur Init");
				lb_ret=false;
			}			
			return lb_ret;
		}
		public void PBRefresh()
		{
			PB.Refresh();
		} 
		public void PBVisible(bool IsVisible)
		{
			PB.Visible = IsVisible;
		}
		public void PBBackColor(Color p_coul)
		{
			PB.BackColor = p_coul;
		}
		public void PBImage(Bitmap bmpGraphe)
		{
			PB.Image = bmpGraphe;
			PB.Refresh() ;
		} 

		/// <summary>
		/// The text box starts at x=10 and gets narrower as the row nears the vertical middle. With
		/// width 1920, height 1080 and Diametre 539, the top row is (960-0)/2=480 pixels wide and
		/// the middle row (540) is (960-539)/2=210. The box is filled with the background first so
		/// older text is erased.
		/// </summary>
		public void AffG(int li_Lig, string ls_Txt, Color pc_Coul)
		{
			li_Lig %= NbLignesTXT;
			int DebLig = li_Lig * Fonte.Height;
			int tailleTXT = (CentreX - (int)(Diametre * Math.Sin(Math.PI * DebLig / Hauteur)))/2;
			Rectangle RectTxt = new Rectangle(10, DebLig, tailleTXT, Fonte.Height);
			Brosse = new System.Drawing.SolidBrush(pc_Coul);
			BrosseFond.Color = Couleur[0];
			DC_Graphe.FillRectangle(BrosseFond,RectTxt);
			DC_Graphe.DrawString(ls_Txt, Fonte, Brosse, RectTxt);
			Brosse.Dispose();
		} 

		/// <summary>
		/// Same row and width rule as AffG, but the box sits against the right edge, 10 pixels in
		/// and 10 pixels narrower, and the text is right-aligned.
		/// </summary>
		public void AffD(int li_Lig, string Txt, Color pc_Coul)
		{
			StringFormat sf = new StringFormat();
			sf.Alignment = StringAlignment.Far;

			li_Lig %= NbLignesTXT;
			int DebLig = li_Lig * Fonte.Height;
			int tailleTXT = (CentreX - (int)(Diametre * Math.Sin(Math.PI * DebLig / Hauteur)))/2;
			Rectangle RectTxt = new Rectangle(Largeur-tailleTXT-10, DebLig, tailleTXT-10, Fonte.Height);
			Brosse = new System.Drawing.SolidBrush(pc_Coul);
			BrosseFond.Color = Couleur[0];
			DC_Graphe.FillRectangle(BrosseFond,RectTxt);
			DC_Graphe.DrawString(Txt, Fonte, Brosse, RectTxt,sf);
			Brosse.Dispose();
			sf.Dispose();
		} 

		/// <summary>
		/// Writes the analysis text on the left and right of the screen and draws the gauges. It
		/// returns false when there is nothing to analyse, either because Nombre is 0 or because
		/// the base is a multiple of Nombre, and true otherwise.
		/// </summary>
		public bool AfficheCoord( int pi_Nombre, int pi_Base)
		{
			string Txt;
			int n,x;
			int lngper1;
			int pgcd,PGrnd,m,l,k;
			int BInv;
			int COLPremp1=Largeur*2/3;
			double Coef;
			Color lc_Coul;

			if(pi_Nombre == 0) return false;
			// A base of 0 becomes Nombre, so x below is 0 and the early exit is taken.
			if(pi_Base   == 0) pi_Base = pi_Nombre;
			AffG(  0,"Nombre="+pi_Nombre.ToString()				,CouleurTxt[1]);
			//la formule peut se formuler de 2 façons :
			//   base = p                  +  nombre*n 
			//   base = reste + p*(n-1)+p  +  nombre*n

			x=pi_Base%pi_Nombre;
			// For example, Nombre 37 with base 40 gives x=3 and n=1, so the text is "Base=40=3+37n
			// (n=1)"; base 10 gives "Base=10=10+37n" with no n part.
			if(x==0)
			{
				Txt = "Base="+pi_Base.ToString()+"="+pi_Nombre.ToString()+"n";
			}
			else
			{
				Txt = "Base="+pi_Base.ToString()+"="+x.ToString()+"+"+pi_Nombre.ToString()+"n";
			}
			n = pi_Base / pi_Nombre;
			if(n != 0) Txt += " (n=" + n.ToString() + ")";
			AffG(  2,Txt,CouleurTxt[1]);
			if(x==0)
			{
					AffG(  8,Txt,CouleurTxt[1]);
					// Marks a single pixel at the top of the circle, at (CentreX,
					// CentreY-Diametre).
					bres_PutPixel(Largeur/2,Hauteur/2-Diametre);
					AffG(  9,"toujours juste",CouleurTxt[1]);
				return false;
			}

			//  *-*-*-*-*-*     Base Inverse calcul et affichage       *-*-*-*-*-*

			BInv = Nb.GetInverse(pi_Nombre, pi_Base);
			// A result of 0 skips this block. Only x equal to BInv gets CouleurTxt[7]; smaller and
			// larger values both get CouleurTxt[3].
			if(BInv != 0)
			{
				if( x < BInv)	lc_Coul = CouleurTxt[3];
				else if( x== BInv)	lc_Coul = CouleurTxt[7];
				else		lc_Coul = CouleurTxt[3];
				// Integer division gives the k shown in the text relation Base*BInv = k*Nombre +
				// 1.
				k=(pi_Base*BInv-1)/pi_Nombre;

				Txt = BInv +"x"+pi_Base+"="+ k +"x"+ pi_Nombre+"+1";
				AffG(5,Txt,lc_Coul);
				Txt = "BInv="+BInv+"+"+pi_Nombre+"n";
				AffG( 6,Txt,lc_Coul);
				Txt = "";
				// A value counts as prime here when GetPremDiv returns the value itself.
				if(Nb.GetPremDiv(BInv) == BInv)
				{
					Txt += "BInv="+BInv;
					if(BInv != 1)Txt += " premier";
					AffG( 7,Txt,lc_Coul);
				}
				// Row 8 is written only when BInv equals the base; otherwise row 7 is written
				// again, with the GetDiv text of BInv.
				if(BInv == pi_Base)
				{	
					Txt = "Carré ";
					Txt = Txt +BInv +"^2 = "+ k +"x"+ pi_Nombre+"+1";
					AffG( 8,Txt,lc_Coul);
				}
				else 
				{
					AffG( 7,"BInv="+BInv+"="+Nb.GetDiv(BInv),lc_Coul);
				}
			}                       //fin BInv

			if(Nb.GetPremDiv(x)== x)
			{
				Txt ="Base="+x;
				if(x != 1)Txt += " premier";
				AffG( 3,Txt,CouleurTxt[2]);
			}
			else
				AffG( 3,"Base="+x+"="+Nb.GetDiv(x),CouleurTxt[2]);
			//******************************************************************
			//    Si le nombre est premier
			//******************************************************************
			if(Nb.GetPremDiv(pi_Nombre)== pi_Nombre)       /* premier */
			{          
				AffG(  0,"Premier="+pi_Nombre.ToString(),CouleurTxt[1]);
				AffG(  1,"p-1="+Nb.GetDiv(pi_Nombre-1),CouleurTxt[2]);
				// For a prime, the total period is set to p-1 and is not computed.
				gi_TotLngPer=pi_Nombre-1;
				k=Nb.GetGraine(pi_Nombre);
				AffG(NbLignesTXT-3,"Graine = "+k.ToString(),CouleurTxt[4]);

				if(pi_Base != 0)
				{
					lngper1 = Nb.GetPerDiv1(pi_Nombre,pi_Base);
					if(lngper1 == pi_Nombre-1)
					{
						AffG(  8,"LngPer="+lngper1.ToString()+"=p-1",CouleurTxt[2]);
						AffG(  9,"Seule période",CouleurTxt[4]);
					}

					else
					{
						// Number of periods of length lngper1 that fill p-1.
						x = (pi_Nombre-1)/lngper1;
						AffG( 10,x.ToString()+" de "+lngper1.ToString(),CouleurTxt[2]);
					}

					PGrnd= Nb.GetPuissance(pi_Nombre,k,pi_Base);
					pgcd = Nb.GetPGCD(pi_Nombre-1,PGrnd);
					Txt=pi_Base+"=("+k+"^"+PGrnd+")"+pi_Nombre;
					lc_Coul = CouleurTxt[2];
					// When the period is the full p-1, the normal colour becomes CouleurTxt[5] if
					// the gcd is not 1; for a shorter period, CouleurTxt[5] is used instead when
					// the gcd is 1.
					if(lngper1 == pi_Nombre-1)
					{
						lc_Coul = CouleurTxt[1];
						if(pgcd != 1)lc_Coul = CouleurTxt[5];
					}
					else
					{
						if(pgcd==1)lc_Coul = CouleurTxt[5];
					}
					AffG(NbLignesTXT-2,Txt,lc_Coul);

					PGrnd= Nb.GetPuissance(pi_Nombre,k,BInv);
					pgcd = Nb.GetPGCD(pi_Nombre-1,PGrnd);
					Txt=BInv+"=("+k+"^"+PGrnd+")"+pi_Nombre;
					lc_Coul = CouleurTxt[2];
					if(lngper1 == pi_Nombre-1)
					{
						lc_Coul = CouleurTxt[1];
						if(pgcd != 1)lc_Coul = CouleurTxt[5];
					}
					else
					{
						if(pgcd==1)lc_Coul = CouleurTxt[5];
					}
					AffG(NbLignesTXT-1,Txt,lc_Coul);

					//*******  Co premier
					m=pi_Base;l=BInv;
					// Orders the pair so that m is the smaller and l the larger of the base and
					// BInv.
					if(l<m){k=m;m=l;l=k;}
					pgcd = (pi_Nombre-1)/m;
					// Multiplying the integer quotient back is a divisibility test. For example,
					// p=37 and m=4 give 36/4=9 and 9*4=36, so it passes; 9%4=1, so the colour
					// stays CouleurTxt[7].
					if(pgcd * m == pi_Nombre-1)
					{
						if(pi_Nombre-1 == lngper1)
						{
							lc_Coul=CouleurTxt[7];
							if(pgcd%4==0 || pgcd%4==3)lc_Coul=CouleurTxt[5];
							Txt =""+m+"x"+pgcd+"="+(pi_Nombre-1);
							AffD(NbLignesTXT-3,Txt,lc_Coul);

							pgcd = (pi_Nombre-1)/l;
							if(pgcd * l == pi_Nombre-1)
							{
								if(pi_Nombre-1 == lngper1)
								{
									Txt =""+l+"x"+pgcd+"="+(pi_Nombre-1)+"!!!";
									AffD(NbLignesTXT-4,Txt,CouleurTxt[5]);
								}
							}
						}
					}
				}

				//___________________________________________________________|
				
				k = Nb.GetIndicatrice(pi_Nombre-1);
				AffD(1,"Indicatrice d'Euler = "+k.ToString(),CouleurTxt[1]);
				// Ratio of the value from GetIndicatrice to p-1, shown as a decimal and as a
				// fraction that is reduced when the gcd is not 1.
				Coef=(double)k/(pi_Nombre-1);
				Txt="φ(p-1)/(p-1)=";
				AffD(2,Txt+Coef,CouleurTxt[4]);
				AffD(3,Txt+k.ToString()+"/"+(pi_Nombre-1).ToString(),CouleurTxt[2]);

				pgcd = Nb.GetPGCD(pi_Nombre-1 ,k);
				if(pgcd != 1)AffD(4,Txt+(k/pgcd).ToString()+"/"+((pi_Nombre-1)/pgcd).ToString(),CouleurTxt[2]);
				//affichage de la position du total de la période par rapport au diamètre du cercle
				for(k=1;k<8;k++)
				{
					MoveTo(COLPremp1,k  );
					LineTo(CouleurTxt[1],Largeur,k);
					MoveTo(COLPremp1,k  );
					PartLineTo( CouleurTxt[4],Largeur,k,Coef*2);
				}
			} //Fin PREMIER
			else
			{
				AffG(  0,pi_Nombre.ToString()+"="+Nb.GetDiv(pi_Nombre),CouleurTxt[1]);
				AffG(  1,"Non premier",CouleurTxt[2]);
                // For a non-prime the total period comes from Nb, and the bar below uses Coef
                // without doubling it.
                gi_TotLngPer = Nb.GetTotalPeriode(pi_Nombre,pi_Base);
				Coef=(double)gi_TotLngPer/(pi_Nombre-1);
				for(k=1;k<8;k++)
				{
					MoveTo(COLPremp1,k  );
					LineTo(CouleurTxt[1],Largeur,k);
					MoveTo(COLPremp1,k  );
					PartLineTo( CouleurTxt[5],Largeur,k,Coef);
				}

				AffD(1,String.Concat(gi_TotLngPer, "/", (pi_Nombre-1))  ,CouleurTxt[1]);
				pgcd = Nb.GetPGCD(pi_Nombre-1 ,gi_TotLngPer);
				if(pgcd != 1)AffD(2,(gi_TotLngPer/pgcd).ToString()+"/"+((pi_Nombre-1)/pgcd).ToString(),CouleurTxt[1]);

				Txt = "Fin à "+gi_TotLngPer;
				AffG(NbLignesTXT-9,Txt,CouleurTxt[2]);

			}  /*Fin non premier*/
			PB.Refresh();
			PB.BringToFront();
			return true;
		}

		public void bres_moveto(int pi_x, int pi_y)
		{
			gi_org_x = pi_x; 
			gi_org_y = pi_y;
		}

		/// <summary>
		/// Bresenham line from the pen to (pi_x, pi_y), one bres_PutPixel per step, then the pen is
		/// left at the end point. For a steep line the axes and steps are swapped so the loop
		/// always runs along the longer axis, and pixels are plotted with x and y swapped back.
		/// From (0,0) to (3,1) the error starts at -1 and the plotted pixels are (0,0), (1,0),
		/// (2,1), (3,1).
		/// </summary>
		public void bres_lineto(int pi_x, int pi_y)
		{
			int isteep = 0;
			int deltax = Math.Abs(pi_x - gi_org_x);
			int  ystep;
			int deltay = Math.Abs(pi_y - gi_org_y);
			int xstep;
			int m;
			if((pi_x - gi_org_x) > 0)	xstep=1; 
			else				xstep=-1;

			if((pi_y - gi_org_y) > 0)	ystep=1; 
			else				ystep=-1;

			if(deltay > deltax)
			{
				isteep = 1;
				m=gi_org_x ;
				gi_org_x = gi_org_y;
				gi_org_y = m; 
				m=deltax;
				deltax = deltay;
				deltay = m; 
				m=xstep;
				xstep = ystep;
				ystep = m; 
			}
			int error = deltay*2 - deltax;
			for(int i=0; i <= deltax ;i++ ) 
			{
				if(isteep == 1)
				{ 
					bres_PutPixel(gi_org_y, gi_org_x);
				} 
				else
				{
					bres_PutPixel(gi_org_x, gi_org_y);
				}
 
				if(error >= 0)
				{
					gi_org_y = gi_org_y + ystep;
					error = error - deltax*2;
				}
				gi_org_x  = gi_org_x + xstep;
				error = error + deltay*2;
			}
			gi_org_x =pi_x;
			gi_org_y=pi_y;
			// Refreshes once per line, not per pixel.
			PB.Refresh();
		}

		/// <summary>
		/// Moves the pixel to the next palette colour. The first index in Couleur[0..6] that
		/// matches gives Couleur[index+1], so with the defaults the background black becomes
		/// yellow, and yellow becomes blue on a second pass. If nothing matches, the last ColorSet
		/// is used again. A read outside the bitmap counts as white, and a write outside it is
		/// ignored.
		/// </summary>
		public void bres_PutPixel(int pi_x, int pi_y)
		{
			try
			{
				ColorGet= bmpGraphe.GetPixel(pi_x, pi_y);
			}
			catch
			{
				ColorGet = Color.White;
			}
			CountColor=0;
			while(CountColor < NB_COLOR_MAX)
			{
				if(ColorGet == Couleur[CountColor])
				{
					ColorSet = Couleur[CountColor+1] ;
					CountColor = NB_COLOR_MAX;
				}
				 CountColor++;
			}
			try
			{
				bmpGraphe.SetPixel(pi_x,pi_y,ColorSet);
			}
			catch
			{
			}
		}

		private void bres_partlineto(long pl_x1, long pl_y1, double pdbl_part)
		{
			long x0 = gi_org_x;
			long y0 = gi_org_y;
			// End point at a fraction of the way to the target, truncated to int; part 0.5 from
			// (0,0) towards (100,40) gives (50,20).
			int pl_x2 = (int)(x0 + ((pl_x1 - x0) * pdbl_part));
			int pl_y2 = (int)(y0 + ((pl_y1 - y0) * pdbl_part));
			bres_lineto(pl_x2,pl_y2);
		}
		public void MoveTo(int pi_x, int pi_y)
		{
			gi_org_x = pi_x; 
			gi_org_y = pi_y;
		}

		/// <summary>
		/// Draws with GDI+ in one colour, with no palette stepping, and leaves the pen where it
		/// was.
		/// </summary>
		public void LineTo(Color pc_Coul, int pi_x1, int pi_y1)
		{
            System.Drawing.Pen mypen = new System.Drawing.Pen(pc_Coul);
            DC_Graphe.DrawLine(mypen, gi_org_x, gi_org_y, pi_x1, pi_y1);
            mypen.Dispose();
		}

		private void PartLineTo(Color pc_Coul,int pl_x1, int pl_y1, double pdbl_part)
		{
			int x0,y0,pl_x2,pl_y2;
			System.Drawing.Pen mypen = new System.Drawing.Pen(pc_Coul);
			x0 = gi_org_x;
			y0 = gi_org_y;
			pl_x2 = (int)(x0 + ((pl_x1 - x0) * pdbl_part));
			pl_y2 = (int)(y0 + ((pl_y1 - y0) * pdbl_part));
			DC_Graphe.DrawLine(mypen, gi_org_x, gi_org_y, pl_x2, pl_y2);
			mypen.Dispose();
		}
		/// <summary>
		/// Uses FirstPen, which Init creates in Couleur[1], so Init must have run first.
		/// </summary>
		public void PartLineTo(int pl_x1, int pl_y1, double pdbl_part)
		{
			int x0,y0,pl_x2,pl_y2;
			x0 = gi_org_x;
			y0 = gi_org_y;
			pl_x2 = (int)(x0 + ((pl_x1 - x0) * pdbl_part));
			pl_y2 = (int)(y0 + ((pl_y1 - y0) * pdbl_part));
			DC_Graphe.DrawLine(FirstPen, gi_org_x, gi_org_y, pl_x2, pl_y2);
		}

		private void PB_Click(object sender, EventArgs e)
		{

		}
	}
}
