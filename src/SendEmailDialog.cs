/*
 * Collects the recipients and a note for an e-mailed clip in a fixed-size modal form, whose
 * password row starts hidden and is reached through internal fields. Enter runs the Send handler,
 * which keeps the form open until the To text validates, while Esc or Cancel closes it with
 * Cancel.
 */
using System;
using System.Windows.Forms;

namespace BriefClips
{
    /// <summary>
    /// Asks for the recipients and a note for a clip sent by e-mail, and for the SMTP password
    /// when the caller shows that box.
    /// </summary>
    public class SendEmailDialog : Form
    {
        private System.ComponentModel.IContainer components = null;
        private Label lblTo;
        private Label lblNote;
        internal TextBox txtTo;
        internal TextBox txtNote;
        internal Label lblPWD;
        internal TextBox txtPWD;
        private Button btnOK;
        private Button btnCancel;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if(disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }


        /// <summary>
        /// Initialize all the controls for the form.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblTo = new System.Windows.Forms.Label();
            this.txtTo = new System.Windows.Forms.TextBox();
            this.lblNote = new System.Windows.Forms.Label();
            this.txtNote = new System.Windows.Forms.TextBox();
            this.lblPWD = new System.Windows.Forms.Label();
            this.txtPWD = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblTo
            // 
            this.lblTo.AutoSize = true;
            this.lblTo.Location = new System.Drawing.Point(12, 15);
            this.lblTo.Name = "lblTo";
            this.lblTo.Size = new System.Drawing.Size(23, 13);
            this.lblTo.TabIndex = 0;
            this.lblTo.Text = "To:";
            // 
            // txtTo
            // 
            this.txtTo.Location = new System.Drawing.Point(80, 12);
            this.txtTo.Name = "txtTo";
            this.txtTo.Size = new System.Drawing.Size(300, 20);
            this.txtTo.TabIndex = 1;
            // 
            // lblNote
            // 
            this.lblNote.AutoSize = true;
            this.lblNote.Location = new System.Drawing.Point(12, 41);
            this.lblNote.Name = "lblNote";
            this.lblNote.Size = new System.Drawing.Size(33, 13);
            this.lblNote.TabIndex = 2;
            this.lblNote.Text = "Note:";
            // 
            // txtNote
            // 
            this.txtNote.Location = new System.Drawing.Point(80, 38);
            this.txtNote.Multiline = true;
            this.txtNote.Name = "txtNote";
            this.txtNote.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtNote.Size = new System.Drawing.Size(300, 100);
            this.txtNote.TabIndex = 3;
            // 
            // lblPWD
            // 
            this.lblPWD.AutoSize = true;
            this.lblPWD.Location = new System.Drawing.Point(12, 147);
            this.lblPWD.Name = "lblPWD";
            this.lblPWD.Size = new System.Drawing.Size(56, 13);
            this.lblPWD.TabIndex = 4;
            this.lblPWD.Text = "Password:";
            this.lblPWD.Visible = false;
            // 
            // txtPWD
            // 
            this.txtPWD.Location = new System.Drawing.Point(80, 144);
            this.txtPWD.Name = "txtPWD";
            this.txtPWD.PasswordChar = '*';
            this.txtPWD.Size = new System.Drawing.Size(150, 20);
            this.txtPWD.TabIndex = 5;
            this.txtPWD.Visible = false;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(224, 176);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 6;
            this.btnOK.Text = "Send";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(305, 176);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // SendEmailDialog
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(392, 211);
            this.Controls.Add(this.lblTo);
            this.Controls.Add(this.txtTo);
            this.Controls.Add(this.lblNote);
            this.Controls.Add(this.txtNote);
            this.Controls.Add(this.lblPWD);
            this.Controls.Add(this.txtPWD);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SendEmailDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Send Clip as E-mail";
            this.ResumeLayout(false);
            this.PerformLayout();

        }


        public SendEmailDialog()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Closes with OK only when every address in To is valid.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e) {
            // The whole To text goes to one check; on failure DialogResult stays None, so the
            // dialog stays open for a correction.
            if (!Email.validEmailAddresses(txtTo.Text)) {
                MessageBox.Show(this, "Please enter a valid e-mail address in To.", "Invalid address", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            // Send has no DialogResult of its own, so only this assignment closes the dialog with
            // OK.
            this.DialogResult = DialogResult.OK;
        }
    }
}
