/*
 * A Windows Forms window that lists launch entries in a four-column details view (name, path,
 * arguments, required state). It reports status in a label beside an optional progress bar.
 * InitializeComponent builds and places every control, and the two showstatus overloads then move
 * the label depending on whether the bar is shown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace NetLaunch
{
    public class Agent : Form
    {
        private System.ComponentModel.IContainer components;
        private ListView lvApps;
        private ColumnHeader AppName;
        private ColumnHeader appPath;
        private ColumnHeader appArgs;
        private ColumnHeader AppState;
        private ProgressBar progress;
        private Label lblStatus;
        private Button btnNew;
        private Button btnChange;
        private Button btnRemove;

        public Agent()
        {
            InitializeComponent();            
        }

        private void Form1_Load(object sender, EventArgs e)
        {
        showstatus("Warning, nonfunctional GUI");
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            showstatus("This button doesn't do anything useful yet. Come back later.");
            
        }
        
        /// <summary>
        /// Cells follow the column order set in InitializeComponent, and up becomes "Up" or "Down".
        /// The result is true in every case.
        /// </summary>
        public bool addApp(string name, string path, string args, bool up)
        {
            lvApps.Items.Add(new ListViewItem(new string[] { name, path, args, up ? "Up" : "Down" }));
            return true;
        }
       
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lvApps = new System.Windows.Forms.ListView();
            this.AppName = new System.Windows.Forms.ColumnHeader();
            this.appPath = new System.Windows.Forms.ColumnHeader();
            this.appArgs = new System.Windows.Forms.ColumnHeader();
            this.AppState = new System.Windows.Forms.ColumnHeader();
            this.progress = new System.Windows.Forms.ProgressBar();
            this.lblStatus = new System.Windows.Forms.Label();
            this.btnNew = new System.Windows.Forms.Button();
            this.btnChange = new System.Windows.Forms.Button();
            this.btnRemove = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lvApps
            // 
            this.lvApps.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.AppName,
            this.appPath,
            this.appArgs,
            this.AppState});
            this.lvApps.Location = new System.Drawing.Point(13, 13);
            this.lvApps.Name = "lvApps";
            this.lvApps.Size = new System.Drawing.Size(298, 162);
            this.lvApps.TabIndex = 0;
            this.lvApps.UseCompatibleStateImageBehavior = false;
            this.lvApps.View = System.Windows.Forms.View.Details;
            this.AppName.Text = "Name";
            this.appPath.Text = "Path";
            this.appArgs.Text = "command Line aeguments";
            this.AppState.Text = "Required State";
            // 
            // progress
            // 
            this.progress.Location = new System.Drawing.Point(12, 298);
            this.progress.Name = "progress";
            this.progress.Size = new System.Drawing.Size(100, 23);
            this.progress.TabIndex = 1;
            this.progress.Visible = false;
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.Location = new System.Drawing.Point(118, 308);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(152, 13);
            this.lblStatus.TabIndex = 2;
            this.lblStatus.Text = "Warning. GUI is non-functional";
            // 
            // btnNew
            // 
            this.btnNew.Location = new System.Drawing.Point(437, 13);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(75, 21);
            this.btnNew.TabIndex = 3;
            this.btnNew.Text = "New Application";
            this.btnNew.UseVisualStyleBackColor = true;
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // btnChange
            // 
            this.btnChange.Enabled = false;
            this.btnChange.Location = new System.Drawing.Point(436, 41);
            this.btnChange.Name = "btnChange";
            this.btnChange.Size = new System.Drawing.Size(75, 23);
            this.btnChange.TabIndex = 4;
            this.btnChange.Text = "Change";
            this.btnChange.UseVisualStyleBackColor = true;
            // 
            // btnRemove
            // 
            this.btnRemove.Enabled = false;
            this.btnRemove.Location = new System.Drawing.Point(435, 71);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(75, 23);
            this.btnRemove.TabIndex = 5;
            this.btnRemove.Text = "Remove";
            this.btnRemove.UseVisualStyleBackColor = true;
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(524, 333);
            this.Controls.Add(this.btnRemove);
            this.Controls.Add(this.btnChange);
            this.Controls.Add(this.btnNew);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.progress);
            this.Controls.Add(this.lvApps);
            this.Name = "Form1";
            this.Text = "Form1";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }



        private void showstatus(string status)
        {
            progress.Visible = false;
            lblStatus.Left = progress.Left;
            lblStatus.Text = status;
        }
        /// <summary>
        /// The label shifts to leave room for the bar: with the bar at Left 12 and Width 100 it
        /// moves to 124. Maximum is set before Value so the value is checked against the new range.
        /// </summary>
        private void showstatus(string status, int value,int total)
        {
            progress.Visible = true;
            lblStatus.Left = (progress.Left*2) + progress.Width;
            lblStatus.Text = status;
            progress.Maximum = total;
            progress.Value = value;
        }
    }
}
