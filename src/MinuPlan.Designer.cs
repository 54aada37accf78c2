namespace Minum
{
	public partial class MinuPlan : GraphNb
	{
		private const int TAILLE_CURSOR = 30;
		private Minum WinParent;
		private int gi_Nombre;
		private int gi_Base;
		private int gi_AncBase;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            ((System.ComponentModel.ISupportInitialize)(this.PB)).BeginInit();
            this.SuspendLayout();
            // 
            // MinuPlan
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(282, 255);
            this.Name = "MinuPlan";
            this.Text = "MinuPlan";
            this.Load += new System.EventHandler(this.MinuPlan_Load);
            this.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.MinuPlan_MouseDoubleClick);
            ((System.ComponentModel.ISupportInitialize)(this.PB)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion
		private System.ComponentModel.IContainer components = null;

		bool gb_Fait = false;

		public MinuPlan()
		{
			InitializeComponent();
		}

		public MinuPlan(Minum p_WinParent)
		{
			WinParent = p_WinParent;
			InitializeComponent();
		}

		private void MinuPlan_Load(object sender, System.EventArgs e)
		{
			Init();
			gi_Nombre = Nb.Nombre;
			gi_Base = Nb.Base;
			AfficheCoord(Nb.Nombre, Nb.Base);
		}

		protected override bool ProcessCmdKey(ref System.Windows.Forms.Message msg, System.Windows.Forms.Keys keyData)
		{
			if (keyData == System.Windows.Forms.Keys.Escape)
			{
				WinParent.Close();
			}
			switch (keyData)
			{
				case System.Windows.Forms.Keys.Return:
					Nb.Base = gi_Base;
					Nb.Nombre = gi_Nombre;
					DeplaceCursorBase(0);
					this.Visible = false;
					if (this.WinParent.gi_Nombre != this.gi_Nombre || this.WinParent.gi_Base != this.gi_Base)
					{
						this.WinParent.gi_Nombre = this.gi_Nombre;
						this.WinParent.gi_Base = this.gi_Base;
						this.WinParent.GrapheEucl(this.gi_Nombre, this.gi_Base, this.DiamGraphe);
						this.WinParent.PBRefresh();
					}
					this.WinParent.BringToFront();
					break;
				case System.Windows.Forms.Keys.Left:
					DeplaceCursorBase( -1);
					AfficheCoord(gi_Nombre, gi_Base);
					break;
				case System.Windows.Forms.Keys.Up:
					gi_Nombre = gi_Nombre + 1;
					DC_Graphe.Clear(GraphNb.Couleur[0]);
					AfficheCoord(gi_Nombre, gi_Base);
					GrapheNb();
					break;
				case System.Windows.Forms.Keys.Right:
					DeplaceCursorBase(1);
					AfficheCoord(gi_Nombre, gi_Base);
					break;
				case System.Windows.Forms.Keys.Down:
					if (gi_Nombre > 2)
					{
						gi_Nombre = gi_Nombre - 1;
					}
					DC_Graphe.Clear(GraphNb.Couleur[0]);
					AfficheCoord(gi_Nombre, gi_Base);
					GrapheNb();
					break;
				case System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.Up:
					this.gi_Nombre = Nb.GetPremProche(this.gi_Nombre + 1, 1);
					this.DC_Graphe.Clear(GraphNb.Couleur[0]);
					this.AfficheCoord(this.gi_Nombre, this.gi_Base);
					this.GrapheNb();
					break;
				case System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.Down:
					this.gi_Nombre = Nb.GetPremProche(this.gi_Nombre - 1, -1);
					this.DC_Graphe.Clear(GraphNb.Couleur[0]);
					this.AfficheCoord(this.gi_Nombre, this.gi_Base);
					this.GrapheNb();
					break;
				case System.Windows.Forms.Keys.I:
					int li_Inverse = Nb.GetInverse(this.gi_Nombre, this.gi_Base);
					if (li_Inverse != 0)
					{
						this.DeplaceCursorBase(li_Inverse - this.gi_Base);
						this.AfficheCoord(this.gi_Nombre, this.gi_Base);
					}
					break;
			}
			return false;
		}

		public void IfDiffGrapheNb(int pi_Nombre, int pi_Base)
		{
			if (pi_Nombre != this.gi_Nombre || pi_Base != this.gi_Base || ! this.gb_Fait)
			{
				this.gi_Nombre = pi_Nombre;
				this.gi_Base = pi_Base;
				Nb.Nombre = this.gi_Nombre;
				Nb.Base = this.gi_Base;
				this.DC_Graphe.Clear(GraphNb.Couleur[0]);
				this.AfficheCoord(pi_Nombre, pi_Base);
				this.DeplaceCursorBase(0);
				this.GrapheNb();
			}
		}

		public void GrapheNb()
		{
			int li_Periode, lx1, ly1, lx2, ly2;
			double ld_Angle;
			int li_TotLngPer;
			int li_Diametre = GraphNb.Diametre - TAILLE_CURSOR - 5;
			lx2 = GraphNb.CentreX;
			ly2 = GraphNb.CentreY;
			this.Hide();
			DeplaceCursorBase(0);
			if (Nb.GetPremDiv(gi_Nombre) == gi_Nombre)
			{
				for (int i = 0; i<gi_Nombre; i++)
				{
					li_Periode = Nb.GetPerDiv1(gi_Nombre, i);
					ld_Angle = deuxPI * i / gi_Nombre;
					lx1 = (int) (GraphNb.CentreX + li_Diametre * System.Math.Sin(ld_Angle));
					ly1 = (int) (GraphNb.CentreY - li_Diametre * System.Math.Cos(ld_Angle));
					if (li_Periode == (gi_Nombre - 1))
					{
						this.DC_Graphe.DrawLine(this.FirstPen, lx1, ly1, lx2, ly2); // Trace en premier le trajet [n-1,0]
					}
					else
					{
						double ld_Ratio = (double) li_Periode / (gi_Nombre - 1); // Calcul du ratio mutiplicateur
						MoveTo(lx1, ly1);
						PartLineTo(lx2, ly2, ld_Ratio);
					}
					PBRefresh();
				}
			}
			else
			{
				for (int i = 0; i<gi_Nombre; i++)
				{
					ld_Angle = deuxPI * i / gi_Nombre;
					lx1 = (int) (GraphNb.CentreX + li_Diametre * System.Math.Sin(ld_Angle));
					ly1 = (int) (GraphNb.CentreY - li_Diametre * System.Math.Cos(ld_Angle));
					li_TotLngPer = Nb.GetTotalPeriode(gi_Nombre, i);
					if (li_TotLngPer == 0)
					{
						bmpGraphe.SetPixel(lx1, ly1, GraphNb.Couleur[1]);
					}
					else
					{
						double ld_Ratio = (double) li_TotLngPer / (gi_Nombre - 1);
						MoveTo(lx1, ly1);
						PartLineTo(lx2, ly2, ld_Ratio);
					}
					PBRefresh();
				}
			}
			PBRefresh();
			base.Show();
			gb_Fait = true;
		}

		public void TraceCursorBase(System.Drawing.Color pc_Color)
		{
			int lx1, ly1, lx2, ly2;
			int lDiam1 = GraphNb.Diametre - TAILLE_CURSOR + 1;
			int lDiam2 = GraphNb.Diametre + 1;
			double ld_Angle;
			System.Drawing.Pen lr_CurPen = new System.Drawing.Pen(pc_Color);
			ld_Angle = deuxPI * gi_Base / gi_Nombre;
			lx1 = (int) (GraphNb.CentreX + lDiam1 * System.Math.Sin(ld_Angle));
			ly1 = (int) (GraphNb.CentreY - lDiam1 * System.Math.Cos(ld_Angle));
			lx2 = (int) (GraphNb.CentreX + lDiam2 * System.Math.Sin(ld_Angle));
			ly2 = (int) (GraphNb.CentreY - lDiam2 * System.Math.Cos(ld_Angle));
			DC_Graphe.DrawLine(lr_CurPen, lx1, ly1, lx2, ly2);
			lr_CurPen.Dispose();
			gi_AncBase = gi_Base;
		}

		public void DeplaceCursorBase(int pi_Inc)
		{
			// Dessine et efface le curseur sans rien effacer.
			if (gi_Nombre == 0)
				return;
			TraceCursorBase(GraphNb.Couleur[0]);
			gi_Base = (gi_Base + gi_Nombre + pi_Inc) % gi_Nombre;
			TraceCursorBase(GraphNb.Couleur[1]);
		}

		private void MinuPlan_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			this.Visible = false;
			this.WinParent.Visible = true;
			this.WinParent.BringToFront();
		}


	}
}
