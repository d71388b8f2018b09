using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace MelviLin.TVJunkie {
    internal partial class MainForm {
        private DateTimePicker DatePicker;
        private Button ProcessButton;
        private IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            var resources = new ComponentResourceManager(typeof(MainForm));
            this.DatePicker = new DateTimePicker();
            this.ProcessButton = new Button();
            this.SuspendLayout();
            // 
            // DatePicker
            // 
            this.DatePicker.Location = new Point(12, 12);
            this.DatePicker.Name = "DatePicker";
            this.DatePicker.Size = new Size(200, 20);
            this.DatePicker.TabIndex = 0;
            // 
            // ProcessButton
            // 
            this.ProcessButton.Location = new Point(12, 38);
            this.ProcessButton.Name = "ProcessButton";
            this.ProcessButton.Size = new Size(75, 23);
            this.ProcessButton.TabIndex = 1;
            this.ProcessButton.Text = "Process";
            this.ProcessButton.UseVisualStyleBackColor = true;
            this.ProcessButton.Click += new System.EventHandler(this.OnProcessButtonClick);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(232, 90);
            this.Controls.Add(this.ProcessButton);
            this.Controls.Add(this.DatePicker);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.Name = "MainForm";
            this.Text = "TV Junkie Log";
            this.ResumeLayout(false);
        }
    }
}
