namespace ns_ActionWait
{
    partial class ActionWait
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
            this.progressBar_actionWait = new System.Windows.Forms.ProgressBar();
            this.label_display = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // progressBar_actionWait
            // 
            this.progressBar_actionWait.Location = new System.Drawing.Point(1, 29);
            this.progressBar_actionWait.Name = "progressBar_actionWait";
            this.progressBar_actionWait.Size = new System.Drawing.Size(220, 17);
            this.progressBar_actionWait.TabIndex = 0;
            // 
            // label_display
            // 
            this.label_display.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_display.Location = new System.Drawing.Point(29, 60);
            this.label_display.Name = "label_display";
            this.label_display.Size = new System.Drawing.Size(157, 45);
            this.label_display.TabIndex = 1;
            this.label_display.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ActionWait
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(222, 134);
            this.Controls.Add(this.label_display);
            this.Controls.Add(this.progressBar_actionWait);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "ActionWait";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "搜索中.....";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ActionWait_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ActionWait_FormClosed);
            this.Load += new System.EventHandler(this.ActionWait_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ProgressBar progressBar_actionWait;
        private System.Windows.Forms.Label label_display;
    }
}
