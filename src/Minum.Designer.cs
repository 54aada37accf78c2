namespace Minum
{
    partial class Minum
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            this.components = new System.ComponentModel.Container();
            this.DGV = new System.Windows.Forms.DataGridView();
            this.menuEuclid = new System.Windows.Forms.MenuStrip();
            this.MenuNombre = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuNew = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuNewNumber = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuNewBase = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuNewDividende = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuNewIncrement = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuNewIncNumber = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuNewIncBase = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuNewIncDividende = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuSave = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuExit = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuOptions = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuColorGraph = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuColorText = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuBresenahm = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuResolution = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuMaxNumber = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuCalcul = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuFibonacci = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuCarre = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuInverse = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuHelpAffiche = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.PB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DGV)).BeginInit();
            this.menuEuclid.SuspendLayout();
            this.SuspendLayout();
            // 
            // PB
            // 
            this.PB.DoubleClick += new System.EventHandler(this.PB_DoubleClick);
            // 
            // DGV
            // 
            this.DGV.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DGV.Enabled = false;
            this.DGV.Location = new System.Drawing.Point(250, 31);
            this.DGV.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.DGV.Name = "DGV";
            this.DGV.ReadOnly = true;
            this.DGV.RowTemplate.Height = 24;
            this.DGV.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.DGV.Size = new System.Drawing.Size(167, 122);
            this.DGV.TabIndex = 1;
            this.DGV.DoubleClick += new System.EventHandler(this.DGV_DoubleClick);
            // 
            // menuEuclid
            // 
            this.menuEuclid.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.menuEuclid.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuNombre,
            this.MenuOptions,
            this.MenuCalcul,
            this.MenuHelp});
            this.menuEuclid.Location = new System.Drawing.Point(0, 0);
            this.menuEuclid.Name = "menuEuclid";
            this.menuEuclid.Padding = new System.Windows.Forms.Padding(5, 1, 0, 1);
            this.menuEuclid.Size = new System.Drawing.Size(556, 24);
            this.menuEuclid.TabIndex = 2;
            this.menuEuclid.Text = "menEcl";
            // 
            // MenuNombre
            // 
            this.MenuNombre.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuNew,
            this.MenuOpen,
            this.MenuSave,
            this.MenuExit});
            this.MenuNombre.Name = "MenuNombre";
            this.MenuNombre.Size = new System.Drawing.Size(63, 22);
            this.MenuNombre.Text = "Number";
            // 
            // MenuNew
            // 
            this.MenuNew.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuNewNumber,
            this.MenuNewBase,
            this.MenuNewDividende,
            this.MenuNewIncrement});
            this.MenuNew.Name = "MenuNew";
            this.MenuNew.Size = new System.Drawing.Size(103, 22);
            this.MenuNew.Text = "New";
            // 
            // MenuNewNumber
            // 
            this.MenuNewNumber.Name = "MenuNewNumber";
            this.MenuNewNumber.Size = new System.Drawing.Size(146, 22);
            this.MenuNewNumber.Text = "Number [N]";
            this.MenuNewNumber.Click += new System.EventHandler(this.MenuNewNumber_Click);
            // 
            // MenuNewBase
            // 
            this.MenuNewBase.Name = "MenuNewBase";
            this.MenuNewBase.Size = new System.Drawing.Size(146, 22);
            this.MenuNewBase.Text = "Base [B]";
            this.MenuNewBase.Click += new System.EventHandler(this.MenuNewBase_Click);
            // 
            // MenuNewDividende
            // 
            this.MenuNewDividende.Name = "MenuNewDividende";
            this.MenuNewDividende.Size = new System.Drawing.Size(146, 22);
            this.MenuNewDividende.Text = "Dividende [D]";
            this.MenuNewDividende.Click += new System.EventHandler(this.MenuNewDividende_Click);
            // 
            // MenuNewIncrement
            // 
            this.MenuNewIncrement.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuNewIncNumber,
            this.MenuNewIncBase,
            this.MenuNewIncDividende});
            this.MenuNewIncrement.Name = "MenuNewIncrement";
            this.MenuNewIncrement.Size = new System.Drawing.Size(146, 22);
            this.MenuNewIncrement.Text = "Increment";
            // 
            // MenuNewIncNumber
            // 
            this.MenuNewIncNumber.Name = "MenuNewIncNumber";
            this.MenuNewIncNumber.Size = new System.Drawing.Size(168, 22);
            this.MenuNewIncNumber.Text = "Number [Ctrl N]";
            this.MenuNewIncNumber.Click += new System.EventHandler(this.MenuNewIncNumber_Click);
            // 
            // MenuNewIncBase
            // 
            this.MenuNewIncBase.Name = "MenuNewIncBase";
            this.MenuNewIncBase.Size = new System.Drawing.Size(168, 22);
            this.MenuNewIncBase.Text = "Base [Ctrl B]";
            this.MenuNewIncBase.Click += new System.EventHandler(this.MenuNewIncBase_Click);
            // 
            // MenuNewIncDividende
            // 
            this.MenuNewIncDividende.Name = "MenuNewIncDividende";
            this.MenuNewIncDividende.Size = new System.Drawing.Size(168, 22);
            this.MenuNewIncDividende.Text = "Dividende [Ctrl D]";
            this.MenuNewIncDividende.Click += new System.EventHandler(this.MenuNewIncDividende_Click);
            // 
            // MenuOpen
            // 
            this.MenuOpen.Name = "MenuOpen";
            this.MenuOpen.Size = new System.Drawing.Size(103, 22);
            this.MenuOpen.Text = "Open";
            this.MenuOpen.Click += new System.EventHandler(this.MenuOpen_Click);
            // 
            // MenuSave
            // 
            this.MenuSave.Name = "MenuSave";
            this.MenuSave.Size = new System.Drawing.Size(103, 22);
            this.MenuSave.Text = "Save";
            this.MenuSave.Click += new System.EventHandler(this.MenuSave_Click);
            // 
            // MenuExit
            // 
            this.MenuExit.Name = "MenuExit";
            this.MenuExit.Size = new System.Drawing.Size(103, 22);
            this.MenuExit.Text = "Exit";
            this.MenuExit.Click += new System.EventHandler(this.MenuExit_Click);
            // 
            // MenuOptions
            // 
            this.MenuOptions.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuColorGraph,
            this.MenuColorText,
            this.MenuBresenahm,
            this.MenuResolution,
            this.MenuMaxNumber});
            this.MenuOptions.Name = "MenuOptions";
            this.MenuOptions.Size = new System.Drawing.Size(61, 22);
            this.MenuOptions.Text = "Options";
            // 
            // MenuColorGraph
            // 
            this.MenuColorGraph.Name = "MenuColorGraph";
            this.MenuColorGraph.Size = new System.Drawing.Size(143, 22);
            this.MenuColorGraph.Text = "Color Graph";
            this.MenuColorGraph.Click += new System.EventHandler(this.MenuColorGraph_Click);
            // 
            // MenuColorText
            // 
            this.MenuColorText.Name = "MenuColorText";
            this.MenuColorText.Size = new System.Drawing.Size(143, 22);
            this.MenuColorText.Text = "Color Text";
            this.MenuColorText.Click += new System.EventHandler(this.MenuColorGraph_Click);
            // 
            // MenuBresenahm
            // 
            this.MenuBresenahm.Name = "MenuBresenahm";
            this.MenuBresenahm.Size = new System.Drawing.Size(143, 22);
            this.MenuBresenahm.Text = "Bresenahm";
            this.MenuBresenahm.Click += new System.EventHandler(this.MenuBresenahm_Click);
            // 
            // MenuResolution
            // 
            this.MenuResolution.Name = "MenuResolution";
            this.MenuResolution.Size = new System.Drawing.Size(143, 22);
            this.MenuResolution.Text = "Resolution";
            this.MenuResolution.Click += new System.EventHandler(this.MenuResolution_Click);
            // 
            // MenuMaxNumber
            // 
            this.MenuMaxNumber.Name = "MenuMaxNumber";
            this.MenuMaxNumber.Size = new System.Drawing.Size(143, 22);
            this.MenuMaxNumber.Text = "Max Number";
            // 
            // MenuCalcul
            // 
            this.MenuCalcul.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuFibonacci,
            this.MenuCarre,
            this.MenuInverse});
            this.MenuCalcul.Name = "MenuCalcul";
            this.MenuCalcul.Size = new System.Drawing.Size(57, 22);
            this.MenuCalcul.Text = "Calculs";
            // 
            // MenuFibonacci
            // 
            this.MenuFibonacci.Name = "MenuFibonacci";
            this.MenuFibonacci.Size = new System.Drawing.Size(142, 22);
            this.MenuFibonacci.Text = "Fibonacci [F]";
            this.MenuFibonacci.Click += new System.EventHandler(this.MenuFibonacci_Click);
            // 
            // MenuCarre
            // 
            this.MenuCarre.Name = "MenuCarre";
            this.MenuCarre.Size = new System.Drawing.Size(142, 22);
            this.MenuCarre.Text = "Carrées [S]";
            this.MenuCarre.Click += new System.EventHandler(this.MenuCarre_Click);
            // 
            // MenuInverse
            // 
            this.MenuInverse.Name = "MenuInverse";
            this.MenuInverse.Size = new System.Drawing.Size(142, 22);
            this.MenuInverse.Text = "Inverse [I]";
            this.MenuInverse.Click += new System.EventHandler(this.MenuInverse_Click);
            // 
            // MenuHelp
            // 
            this.MenuHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuHelpAffiche,
            this.MenuAbout});
            this.MenuHelp.Name = "MenuHelp";
            this.MenuHelp.Size = new System.Drawing.Size(44, 22);
            this.MenuHelp.Text = "Help";
            // 
            // MenuHelpAffiche
            // 
            this.MenuHelpAffiche.Name = "MenuHelpAffiche";
            this.MenuHelpAffiche.Size = new System.Drawing.Size(122, 22);
            this.MenuHelpAffiche.Text = "Help [F1]";
            this.MenuHelpAffiche.Click += new System.EventHandler(this.MenuHelpAffiche_Click);
            // 
            // MenuAbout
            // 
            this.MenuAbout.Name = "MenuAbout";
            this.MenuAbout.Size = new System.Drawing.Size(122, 22);
            this.MenuAbout.Text = "About";
            this.MenuAbout.Click += new System.EventHandler(this.MenuAbout_Click);
            // 
            // timer1
            // 
            this.timer1.Interval = 5000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // Minum
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(556, 330);
            this.Controls.Add(this.DGV);
            this.Controls.Add(this.menuEuclid);
            this.MainMenuStrip = this.menuEuclid;
            this.Name = "Minum";
            this.Text = "Minum";
            this.Load += new System.EventHandler(this.Minum_Load);
            this.Controls.SetChildIndex(this.menuEuclid, 0);
            this.Controls.SetChildIndex(this.PB, 0);
            this.Controls.SetChildIndex(this.DGV, 0);
            ((System.ComponentModel.ISupportInitialize)(this.PB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DGV)).EndInit();
            this.menuEuclid.ResumeLayout(false);
            this.menuEuclid.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
