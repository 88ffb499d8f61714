using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace TmCommander.Forms
{
  partial class LogFilesForm
  {
    /// <summary>
    /// Освободить все используемые ресурсы.
    /// </summary>
    /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Код, автоматически созданный конструктором форм Windows

    /// <summary>
    /// Требуемый метод для поддержки конструктора — не изменяйте 
    /// содержимое этого метода с помощью редактора кода.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
      this.splitContainer1 = new System.Windows.Forms.SplitContainer();
      this.groupBox1 = new System.Windows.Forms.GroupBox();
      this._DataGridView1 = new System.Windows.Forms.DataGridView();
      this.groupBox2 = new System.Windows.Forms.GroupBox();
      this._LogTextBox = new System.Windows.Forms.TextBox();
      this._BindingSource1 = new System.Windows.Forms.BindingSource(this.components);
      this.toolStripContainer1.ContentPanel.SuspendLayout();
      this.toolStripContainer1.SuspendLayout();
      this.splitContainer1.Panel1.SuspendLayout();
      this.splitContainer1.Panel2.SuspendLayout();
      this.splitContainer1.SuspendLayout();
      this.groupBox1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this._DataGridView1)).BeginInit();
      this.groupBox2.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this._BindingSource1)).BeginInit();
      this.SuspendLayout();
      // 
      // toolStripContainer1
      // 
      this.toolStripContainer1.ContentPanel.Controls.Add(this.splitContainer1);
      this.toolStripContainer1.ContentPanel.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
      this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(653, 394);
      this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.toolStripContainer1.Location = new System.Drawing.Point(0, 0);
      this.toolStripContainer1.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
      this.toolStripContainer1.Name = "toolStripContainer1";
      this.toolStripContainer1.Size = new System.Drawing.Size(653, 425);
      this.toolStripContainer1.TabIndex = 0;
      this.toolStripContainer1.Text = "toolStripContainer1";
      // 
      // splitContainer1
      // 
      this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
      this.splitContainer1.Location = new System.Drawing.Point(0, 0);
      this.splitContainer1.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
      this.splitContainer1.Name = "splitContainer1";
      this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
      // 
      // splitContainer1.Panel1
      // 
      this.splitContainer1.Panel1.Controls.Add(this.groupBox1);
      // 
      // splitContainer1.Panel2
      // 
      this.splitContainer1.Panel2.Controls.Add(this.groupBox2);
      this.splitContainer1.Size = new System.Drawing.Size(653, 394);
      this.splitContainer1.SplitterDistance = 162;
      this.splitContainer1.SplitterWidth = 5;
      this.splitContainer1.TabIndex = 0;
      // 
      // groupBox1
      // 
      this.groupBox1.Controls.Add(this._DataGridView1);
      this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.groupBox1.Location = new System.Drawing.Point(0, 0);
      this.groupBox1.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
      this.groupBox1.Name = "groupBox1";
      this.groupBox1.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
      this.groupBox1.Size = new System.Drawing.Size(653, 162);
      this.groupBox1.TabIndex = 5;
      this.groupBox1.TabStop = false;
      // 
      // _DataGridView1
      // 
      this._DataGridView1.AllowUserToAddRows = false;
      this._DataGridView1.AllowUserToDeleteRows = false;
      this._DataGridView1.AllowUserToOrderColumns = true;
      this._DataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      this._DataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
      this._DataGridView1.Location = new System.Drawing.Point(4, 19);
      this._DataGridView1.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
      this._DataGridView1.MultiSelect = false;
      this._DataGridView1.Name = "_DataGridView1";
      this._DataGridView1.Size = new System.Drawing.Size(645, 139);
      this._DataGridView1.TabIndex = 6;
      // 
      // groupBox2
      // 
      this.groupBox2.Controls.Add(this._LogTextBox);
      this.groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
      this.groupBox2.Location = new System.Drawing.Point(0, 0);
      this.groupBox2.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
      this.groupBox2.Name = "groupBox2";
      this.groupBox2.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
      this.groupBox2.Size = new System.Drawing.Size(653, 227);
      this.groupBox2.TabIndex = 0;
      this.groupBox2.TabStop = false;
      // 
      // _LogTextBox
      // 
      this._LogTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
      this._LogTextBox.Location = new System.Drawing.Point(4, 19);
      this._LogTextBox.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
      this._LogTextBox.Multiline = true;
      this._LogTextBox.Name = "_LogTextBox";
      this._LogTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Both;
      this._LogTextBox.Size = new System.Drawing.Size(645, 204);
      this._LogTextBox.TabIndex = 0;
      // 
      // _BindingSource1
      // 
      this._BindingSource1.CurrentChanged += new System.EventHandler(this._BindingSource1_CurrentChanged);
      // 
      // LogFilesForm
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(653, 425);
      this.Controls.Add(this.toolStripContainer1);
      this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
      this.Name = "LogFilesForm";
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "Журнал запуска заданий";
      this.toolStripContainer1.ContentPanel.ResumeLayout(false);
      this.toolStripContainer1.ResumeLayout(false);
      this.toolStripContainer1.PerformLayout();
      this.splitContainer1.Panel1.ResumeLayout(false);
      this.splitContainer1.Panel2.ResumeLayout(false);
      this.splitContainer1.ResumeLayout(false);
      this.groupBox1.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this._DataGridView1)).EndInit();
      this.groupBox2.ResumeLayout(false);
      this.groupBox2.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this._BindingSource1)).EndInit();
      this.ResumeLayout(false);

    }

    #endregion

    private System.ComponentModel.IContainer components;
    public System.Windows.Forms.BindingSource _BindingSource1;
    private ToolStripContainer toolStripContainer1;
    private SplitContainer splitContainer1;
    private GroupBox groupBox1;
    public System.Windows.Forms.DataGridView _DataGridView1;
    private System.Windows.Forms.GroupBox groupBox2;
    private TextBox _LogTextBox;
  }
}
