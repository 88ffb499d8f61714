namespace TmCommander.Forms
{
    partial class GraphicChoiceForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ListBox _GraphicListBox;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button _OkButton;
        private System.Windows.Forms.Button _CancelButton;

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
            this._GraphicListBox = new System.Windows.Forms.ListBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this._OkButton = new System.Windows.Forms.Button();
            this._CancelButton = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // _GraphicListBox
            // 
            this._GraphicListBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this._GraphicListBox.IntegralHeight = false;
            this._GraphicListBox.ItemHeight = 16;
            this._GraphicListBox.Location = new System.Drawing.Point(0, 0);
            this._GraphicListBox.Name = "_GraphicListBox";
            this._GraphicListBox.Size = new System.Drawing.Size(420, 265);
            this._GraphicListBox.TabIndex = 0;
            this._GraphicListBox.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this._GraphicListBox_MouseDoubleClick);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this._OkButton);
            this.panel1.Controls.Add(this._CancelButton);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 265);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(420, 45);
            this.panel1.TabIndex = 1;
            // 
            // _OkButton
            // 
            this._OkButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._OkButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this._OkButton.Location = new System.Drawing.Point(214, 9);
            this._OkButton.Name = "_OkButton";
            this._OkButton.Size = new System.Drawing.Size(94, 28);
            this._OkButton.TabIndex = 0;
            this._OkButton.Text = "OK";
            this._OkButton.UseVisualStyleBackColor = true;
            // 
            // _CancelButton
            // 
            this._CancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._CancelButton.Location = new System.Drawing.Point(314, 9);
            this._CancelButton.Name = "_CancelButton";
            this._CancelButton.Size = new System.Drawing.Size(94, 28);
            this._CancelButton.TabIndex = 1;
            this._CancelButton.Text = "Отмена";
            this._CancelButton.UseVisualStyleBackColor = true;
            // 
            // GraphicChoiceForm
            // 
            this.AcceptButton = this._OkButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this._CancelButton;
            this.ClientSize = new System.Drawing.Size(420, 310);
            this.Controls.Add(this._GraphicListBox);
            this.Controls.Add(this.panel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GraphicChoiceForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Выбор графика";
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
