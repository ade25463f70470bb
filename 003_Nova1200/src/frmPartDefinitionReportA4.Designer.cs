namespace Nova1200
{
	partial class frmPartDefinitionReportA4
	{
		private System.ComponentModel.IContainer components = null;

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
			this.components = new System.ComponentModel.Container();
			Microsoft.Reporting.WinForms.ReportDataSource reportDataSource1 = new Microsoft.Reporting.WinForms.ReportDataSource();
			this.clsPartBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.reportViewer1 = new Microsoft.Reporting.WinForms.ReportViewer();
			((System.ComponentModel.ISupportInitialize)(this.clsPartBindingSource)).BeginInit();
			this.SuspendLayout();
			// 
			// clsPartBindingSource
			// 
			this.clsPartBindingSource.DataMember = "clsPart";
			// 
			// reportViewer1
			// 
			this.reportViewer1.Dock = System.Windows.Forms.DockStyle.Fill;
			reportDataSource1.Name = "dtstPartDefinition";
			reportDataSource1.Value = this.clsPartBindingSource;
			this.reportViewer1.LocalReport.DataSources.Add(reportDataSource1);
			this.reportViewer1.LocalReport.ReportEmbeddedResource = "Nova1200.rptPartDefinitionA4.rdlc";
			this.reportViewer1.Location = new System.Drawing.Point(0, 0);
			this.reportViewer1.Name = "reportViewer1";
			this.reportViewer1.Size = new System.Drawing.Size(622, 436);
			this.reportViewer1.TabIndex = 0;
			// 
			// frmPartDefinitionReportA4
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(622, 436);
			this.Controls.Add(this.reportViewer1);
			this.Name = "frmPartDefinitionReportA4";
			this.Text = "frmPartDefinitionReport";
			this.Load += new System.EventHandler(this.frmPartDefinitionReportA4_Load);
			((System.ComponentModel.ISupportInitialize)(this.clsPartBindingSource)).EndInit();
			this.ResumeLayout(false);

		}

		private Microsoft.Reporting.WinForms.ReportViewer reportViewer1;
		private System.Windows.Forms.BindingSource clsPartBindingSource;
	}
}
