namespace ScreenCaptureDemo
{
    partial class MainForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.captureButton = new System.Windows.Forms.Button();
            this.captureMouseCheck = new System.Windows.Forms.CheckBox();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.captureApplicationCheck = new System.Windows.Forms.CheckBox();
            this.windowList = new DefaultComboBox();
            this.screenList = new DefaultComboBox();
            this.renderPanel1 = new ScreenCaptureDemo.RenderPanel();
            this.SuspendLayout();
            // 
            // captureButton
            // 
            this.captureButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.captureButton.Location = new System.Drawing.Point(196, 421);
            this.captureButton.Name = "captureButton";
            this.captureButton.Size = new System.Drawing.Size(88, 23);
            this.captureButton.TabIndex = 2;
            this.captureButton.Text = "Start Capture";
            this.captureButton.UseVisualStyleBackColor = true;
            this.captureButton.Click += new System.EventHandler(this.captureButton_Click);
            // 
            // captureMouseCheck
            // 
            this.captureMouseCheck.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.captureMouseCheck.AutoSize = true;
            this.captureMouseCheck.Location = new System.Drawing.Point(290, 425);
            this.captureMouseCheck.Name = "captureMouseCheck";
            this.captureMouseCheck.Size = new System.Drawing.Size(97, 17);
            this.captureMouseCheck.TabIndex = 4;
            this.captureMouseCheck.Text = "Capture mouse";
            this.captureMouseCheck.UseVisualStyleBackColor = true;
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 33;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // captureApplicationCheck
            // 
            this.captureApplicationCheck.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.captureApplicationCheck.AutoSize = true;
            this.captureApplicationCheck.Location = new System.Drawing.Point(393, 425);
            this.captureApplicationCheck.Name = "captureApplicationCheck";
            this.captureApplicationCheck.Size = new System.Drawing.Size(102, 17);
            this.captureApplicationCheck.TabIndex = 6;
            this.captureApplicationCheck.Text = "Capture window";
            this.captureApplicationCheck.UseVisualStyleBackColor = true;
            this.captureApplicationCheck.CheckedChanged += new System.EventHandler(this.captureApplicationCheck_CheckedChanged);
            // 
            // windowList
            // 
            this.windowList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.windowList.DefaultItem = null;
            this.windowList.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.windowList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.windowList.Enabled = false;
            this.windowList.FormattingEnabled = true;
            this.windowList.Location = new System.Drawing.Point(501, 423);
            this.windowList.Name = "windowList";
            this.windowList.Size = new System.Drawing.Size(287, 21);
            this.windowList.TabIndex = 5;
            this.windowList.SelectedIndexChanged += new System.EventHandler(this.windowList_SelectedIndexChanged);
            // 
            // screenList
            // 
            this.screenList.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.screenList.DefaultItem = null;
            this.screenList.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.screenList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.screenList.FormattingEnabled = true;
            this.screenList.Location = new System.Drawing.Point(13, 423);
            this.screenList.Name = "screenList";
            this.screenList.Size = new System.Drawing.Size(177, 21);
            this.screenList.TabIndex = 3;
            this.screenList.SelectedIndexChanged += new System.EventHandler(this.screenList_SelectedIndexChanged);
            // 
            // renderPanel1
            // 
            this.renderPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.renderPanel1.Location = new System.Drawing.Point(13, 13);
            this.renderPanel1.Name = "renderPanel1";
            this.renderPanel1.Size = new System.Drawing.Size(775, 404);
            this.renderPanel1.TabIndex = 0;
            this.renderPanel1.Paint += new System.Windows.Forms.PaintEventHandler(this.renderPanel1_Paint);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.Controls.Add(this.captureApplicationCheck);
            this.Controls.Add(this.windowList);
            this.Controls.Add(this.captureMouseCheck);
            this.Controls.Add(this.screenList);
            this.Controls.Add(this.captureButton);
            this.Controls.Add(this.renderPanel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "MainForm";
            this.Text = "ScreenCapture Demo";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private RenderPanel renderPanel1;
        private System.Windows.Forms.Button captureButton;
        private DefaultComboBox screenList;
        private System.Windows.Forms.CheckBox captureMouseCheck;
        private System.Windows.Forms.Timer timer1;
        private DefaultComboBox windowList;
        private System.Windows.Forms.CheckBox captureApplicationCheck;
    }
}
