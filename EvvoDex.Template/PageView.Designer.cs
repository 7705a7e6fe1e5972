namespace EvvoDex.Template
{
    partial class PageView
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // PageView
            // 
            this.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.DoubleBuffered = true;
            this.Name = "PageView";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
