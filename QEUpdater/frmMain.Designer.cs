using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

using System.Net;
using System.IO;

namespace QEUpdater
{
    partial class frmMain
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

        HttpWebRequest webRequest;
        HttpWebResponse webResponse;
        Stream strLocal;

        Thread thrDownload;

        private System.Windows.Forms.ProgressBar pbDownloads;
        private System.Windows.Forms.Label tbProgress;
        
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pbDownloads = new System.Windows.Forms.ProgressBar();
            this.tbProgress = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // pbDownloads
            // 
            this.pbDownloads.Location = new System.Drawing.Point(16, 136);
            this.pbDownloads.Margin = new System.Windows.Forms.Padding(4);
            this.pbDownloads.Name = "pbDownloads";
            this.pbDownloads.Size = new System.Drawing.Size(475, 28);
            this.pbDownloads.TabIndex = 0;
            // 
            // tbProgress
            // 
            this.tbProgress.BackColor = System.Drawing.Color.Transparent;
            this.tbProgress.ForeColor = System.Drawing.Color.White;
            this.tbProgress.Location = new System.Drawing.Point(20, 168);
            this.tbProgress.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.tbProgress.Name = "tbProgress";
            this.tbProgress.Size = new System.Drawing.Size(472, 28);
            this.tbProgress.TabIndex = 1;
            this.tbProgress.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::QEUpdater.Properties.Resources.QE_logo511_225;
            this.ClientSize = new System.Drawing.Size(505, 198);
            this.Controls.Add(this.tbProgress);
            this.Controls.Add(this.pbDownloads);
            this.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.Name = "frmMain";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Updating Quran Desktop....";
            this.Load += new System.EventHandler(this.frmMain_Load);
            this.ResumeLayout(false);

        }


        #endregion
    }
}
