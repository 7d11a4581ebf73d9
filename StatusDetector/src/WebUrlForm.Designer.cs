namespace StatusDetector
{
    partial class WebUrlForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WebUrlForm));
            this.webPageLabelX = new DevComponents.DotNetBar.LabelX();
            this.urlTextBoxX = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.getInnerUrlCheckBoxX = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cancelButtonX = new DevComponents.DotNetBar.ButtonX();
            this.getButtonX = new DevComponents.DotNetBar.ButtonX();
            this.circularProgress1 = new DevComponents.DotNetBar.Controls.CircularProgress();
            this.backgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.innerHostTextBoxX = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.importMemoLabelX = new DevComponents.DotNetBar.LabelX();
            this.SuspendLayout();
            // webPageLabelX
            this.webPageLabelX.BackColor = System.Drawing.Color.White;
            this.webPageLabelX.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.webPageLabelX.ForeColor = System.Drawing.Color.Black;
            this.webPageLabelX.Location = new System.Drawing.Point(12, 12);
            this.webPageLabelX.Name = "webPageLabelX";
            this.webPageLabelX.Size = new System.Drawing.Size(56, 23);
            this.webPageLabelX.TabIndex = 0;
            this.webPageLabelX.Text = "页面地址";
            // urlTextBoxX
            this.urlTextBoxX.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right);
            this.urlTextBoxX.Border.Class = "TextBoxBorder";
            this.urlTextBoxX.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.urlTextBoxX.BackColor = System.Drawing.Color.White;
            this.urlTextBoxX.DisabledBackColor = System.Drawing.Color.White;
            this.urlTextBoxX.ForeColor = System.Drawing.Color.Black;
            this.urlTextBoxX.Location = new System.Drawing.Point(74, 12);
            this.urlTextBoxX.Name = "urlTextBoxX";
            this.urlTextBoxX.PreventEnterBeep = true;
            this.urlTextBoxX.Size = new System.Drawing.Size(375, 22);
            this.urlTextBoxX.TabIndex = 1;
            this.urlTextBoxX.TextChanged += new System.EventHandler(this.UrlTextBoxXTextChanged);
            // getInnerUrlCheckBoxX
            this.getInnerUrlCheckBoxX.BackColor = System.Drawing.Color.White;
            this.getInnerUrlCheckBoxX.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.getInnerUrlCheckBoxX.ForeColor = System.Drawing.Color.Black;
            this.getInnerUrlCheckBoxX.Location = new System.Drawing.Point(74, 40);
            this.getInnerUrlCheckBoxX.Name = "getInnerUrlCheckBoxX";
            this.getInnerUrlCheckBoxX.Size = new System.Drawing.Size(224, 23);
            this.getInnerUrlCheckBoxX.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeMobile2014;
            this.getInnerUrlCheckBoxX.TabIndex = 2;
            this.getInnerUrlCheckBoxX.Text = "仅解析出包括如下主机名的链接";
            this.getInnerUrlCheckBoxX.CheckedChanged += new System.EventHandler(this.GetInnerUrlCheckBoxXCheckedChanged);
            // cancelButtonX
            this.cancelButtonX.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.cancelButtonX.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            this.cancelButtonX.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.cancelButtonX.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButtonX.Location = new System.Drawing.Point(374, 101);
            this.cancelButtonX.Name = "cancelButtonX";
            this.cancelButtonX.Size = new System.Drawing.Size(75, 23);
            this.cancelButtonX.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeMobile2014;
            this.cancelButtonX.TabIndex = 3;
            this.cancelButtonX.Text = "关闭";
            // getButtonX
            this.getButtonX.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.getButtonX.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            this.getButtonX.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.getButtonX.Location = new System.Drawing.Point(293, 101);
            this.getButtonX.Name = "getButtonX";
            this.getButtonX.Size = new System.Drawing.Size(75, 23);
            this.getButtonX.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeMobile2014;
            this.getButtonX.TabIndex = 4;
            this.getButtonX.Text = "获取";
            this.getButtonX.Click += new System.EventHandler(this.GetButtonXClick);
            // circularProgress1
            this.circularProgress1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.circularProgress1.CausesValidation = false;
            this.circularProgress1.Location = new System.Drawing.Point(18, 102);
            this.circularProgress1.Name = "circularProgress1";
            this.circularProgress1.ProgressBarType = DevComponents.DotNetBar.eCircularProgressType.Donut;
            this.circularProgress1.ProgressColor = System.Drawing.Color.RoyalBlue;
            this.circularProgress1.Size = new System.Drawing.Size(18, 18);
            this.circularProgress1.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeXP;
            this.circularProgress1.TabIndex = 5;
            // backgroundWorker
            this.backgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.BackgroundWorkerDoWork);
            this.backgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.BackgroundWorkerRunWorkerCompleted);
            // innerHostTextBoxX
            this.innerHostTextBoxX.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right);
            this.innerHostTextBoxX.Border.Class = "TextBoxBorder";
            this.innerHostTextBoxX.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.innerHostTextBoxX.BackColor = System.Drawing.Color.White;
            this.innerHostTextBoxX.DisabledBackColor = System.Drawing.Color.White;
            this.innerHostTextBoxX.Enabled = false;
            this.innerHostTextBoxX.ForeColor = System.Drawing.Color.Black;
            this.innerHostTextBoxX.Location = new System.Drawing.Point(304, 40);
            this.innerHostTextBoxX.Name = "innerHostTextBoxX";
            this.innerHostTextBoxX.PreventEnterBeep = true;
            this.innerHostTextBoxX.Size = new System.Drawing.Size(145, 22);
            this.innerHostTextBoxX.TabIndex = 6;
            // importMemoLabelX
            this.importMemoLabelX.BackColor = System.Drawing.Color.White;
            this.importMemoLabelX.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.importMemoLabelX.ForeColor = System.Drawing.Color.Black;
            this.importMemoLabelX.Location = new System.Drawing.Point(74, 69);
            this.importMemoLabelX.Name = "importMemoLabelX";
            this.importMemoLabelX.Size = new System.Drawing.Size(375, 23);
            this.importMemoLabelX.TabIndex = 7;
            this.importMemoLabelX.Text = "注：域名 abc.com 可以匹配主机名为 ***.abc.com 的链接";
            // WebUrlForm
            this.AcceptButton = this.getButtonX;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButtonX;
            this.ClientSize = new System.Drawing.Size(461, 136);
            this.Controls.Add(this.importMemoLabelX);
            this.Controls.Add(this.innerHostTextBoxX);
            this.Controls.Add(this.circularProgress1);
            this.Controls.Add(this.getButtonX);
            this.Controls.Add(this.cancelButtonX);
            this.Controls.Add(this.getInnerUrlCheckBoxX);
            this.Controls.Add(this.urlTextBoxX);
            this.Controls.Add(this.webPageLabelX);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WebUrlForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.TitleText = "页面链接";
            this.ResumeLayout(false);
        }

        #endregion

        private DevComponents.DotNetBar.LabelX webPageLabelX;
        private DevComponents.DotNetBar.Controls.TextBoxX urlTextBoxX;
        private DevComponents.DotNetBar.Controls.CheckBoxX getInnerUrlCheckBoxX;
        private DevComponents.DotNetBar.ButtonX cancelButtonX;
        private DevComponents.DotNetBar.ButtonX getButtonX;
        private DevComponents.DotNetBar.Controls.CircularProgress circularProgress1;
        private System.ComponentModel.BackgroundWorker backgroundWorker;
        private DevComponents.DotNetBar.Controls.TextBoxX innerHostTextBoxX;
        private DevComponents.DotNetBar.LabelX importMemoLabelX;
    }
}
