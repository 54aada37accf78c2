using System;
using System.Drawing;
using System.Windows.Forms;

namespace Minum
{
    partial class Resolution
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
            this.lbl_comment = new System.Windows.Forms.Label();
            this.rtb_list = new System.Windows.Forms.RichTextBox();
            this.bt_cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lbl_comment
            // 
            this.lbl_comment.AutoSize = true;
            this.lbl_comment.Location = new System.Drawing.Point(63, 26);
            this.lbl_comment.Name = "lbl_comment";
            this.lbl_comment.Size = new System.Drawing.Size(168, 17);
            this.lbl_comment.TabIndex = 0;
            this.lbl_comment.Text = "On affiche les résolutions";
            // 
            // rtb_list
            // 
            this.rtb_list.Location = new System.Drawing.Point(33, 61);
            this.rtb_list.Name = "rtb_list";
            this.rtb_list.Size = new System.Drawing.Size(758, 258);
            this.rtb_list.TabIndex = 1;
            this.rtb_list.Text = "";
            // 
            // bt_cancel
            // 
            this.bt_cancel.Location = new System.Drawing.Point(823, 273);
            this.bt_cancel.Name = "bt_cancel";
            this.bt_cancel.Size = new System.Drawing.Size(75, 23);
            this.bt_cancel.TabIndex = 2;
            this.bt_cancel.Text = "Cancel";
            this.bt_cancel.UseVisualStyleBackColor = true;
            this.bt_cancel.Click += new System.EventHandler(this.bt_cancel_Click);
            // 
            // Resolution
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(935, 347);
            this.Controls.Add(this.bt_cancel);
            this.Controls.Add(this.rtb_list);
            this.Controls.Add(this.lbl_comment);
            this.Name = "Resolution";
            this.Text = "Resolution";
            this.Load += new System.EventHandler(this.Resolution_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lbl_comment;
        private System.Windows.Forms.RichTextBox rtb_list;
        private System.Windows.Forms.Button bt_cancel;
    }
}
