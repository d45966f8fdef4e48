/*
 * Shows a form where the user types a registration key into five boxes of five characters each and
 * submits it. The constructor builds a License from values read through AppSecurity, and
 * displayMessage shows a trial, registered or invalid-license message. Each box's TextChanged
 * handler rolls back non-alphanumeric input to the last good value kept in key1..key5. It moves
 * focus to the next box once five characters are present, and enables the register button only
 * when all five boxes are full. Clicking register joins the 25 characters and checks a policy code
 * derived from them. It then stores the key through AppSecurity, rebuilds the License and shows
 * the outcome with a check or cross image.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Text.RegularExpressions;

namespace BriefClips
{
    /// <summary>
    /// Displays a registration dialog box.
    /// </summary>
    public class RegistrationDialog : Form
    {
        /// <summary>
        /// Last accepted text of each key box, written by saveKeyInput and restored by
        /// removeInvalidInput; each stays null until its box first holds valid text.
        /// </summary>
        private string key1, key2, key3, key4, key5;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Current license state; it is replaced after each registration attempt so that
        /// displayMessage reads the updated values.
        /// </summary>
        internal License license;
        private TextBox txtKey1;
        private TextBox txtKey2;
        private TextBox txtKey3;
        private TextBox txtKey4;
        private TextBox txtKey5;
        private Label lblDash1;
        private Label lblDash2;
        private Label label2;
        private Label label3;
        private Label lblEnterKey;
        private LinkLabel linkRegLink;
        private Button btnCancel;
        private Button btnRegister;
        private PictureBox pbxKeyValid;
        private GroupBox gbxHowToPurchase;
        private Button btnShopCart;
        private GroupBox gbxEnterRegKey;
        private Label lblMessage;
        private Label lblPurchasingInfo;
        private ToolTip toolTipRegistration;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components owns the tooltip created in InitializeComponent, so disposing it releases
            // the tooltip as well.
            if(disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }


        /// <summary>
        /// Initialize all the controls for the form.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RegistrationDialog));
            this.txtKey1 = new System.Windows.Forms.TextBox();
            this.txtKey2 = new System.Windows.Forms.TextBox();
            this.txtKey3 = new System.Windows.Forms.TextBox();
            this.txtKey4 = new System.Windows.Forms.TextBox();
            this.txtKey5 = new System.Windows.Forms.TextBox();
            this.lblDash1 = new System.Windows.Forms.Label();
            this.lblDash2 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lblEnterKey = new System.Windows.Forms.Label();
            this.linkRegLink = new System.Windows.Forms.LinkLabel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnRegister = new System.Windows.Forms.Button();
            this.pbxKeyValid = new System.Windows.Forms.PictureBox();
            this.gbxHowToPurchase = new System.Windows.Forms.GroupBox();
            this.lblPurchasingInfo = new System.Windows.Forms.Label();
            this.btnShopCart = new System.Windows.Forms.Button();
            this.gbxEnterRegKey = new System.Windows.Forms.GroupBox();
            this.lblMessage = new System.Windows.Forms.Label();
            this.toolTipRegistration = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pbxKeyValid)).BeginInit();
            this.gbxHowToPurchase.SuspendLayout();
            this.gbxEnterRegKey.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtKey1
            // 
            this.txtKey1.AccessibleDescription = "Text box for the first group of five characters of the registration key.";
            this.txtKey1.AccessibleName = "RegistrationKeyFirst5";
            this.txtKey1.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtKey1.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtKey1.Location = new System.Drawing.Point(26, 52);
            this.txtKey1.MaxLength = 5;
            this.txtKey1.Name = "txtKey1";
            this.txtKey1.Size = new System.Drawing.Size(56, 26);
            this.txtKey1.TabIndex = 1;
            this.toolTipRegistration.SetToolTip(this.txtKey1, "Enter your registration key and click the Register button to activate your regist" +
                    "ration and unlock BriefClips.");
            this.txtKey1.TextChanged += new System.EventHandler(this.txtKey_TextChanged);
            this.txtKey1.Enter += new System.EventHandler(this.txtKey_Enter);
            // 
            // txtKey2
            // 
            this.txtKey2.AccessibleDescription = "Text box for the second group of five characters of the registration key.";
            this.txtKey2.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtKey2.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtKey2.Location = new System.Drawing.Point(98, 52);
            this.txtKey2.MaxLength = 5;
            this.txtKey2.Name = "txtKey2";
            this.txtKey2.Size = new System.Drawing.Size(56, 26);
            this.txtKey2.TabIndex = 3;
            this.toolTipRegistration.SetToolTip(this.txtKey2, "Enter your registration key and click the Register button to activate your regist" +
                    "ration and unlock BriefClips.");
            this.txtKey2.TextChanged += new System.EventHandler(this.txtKey_TextChanged);
            this.txtKey2.Enter += new System.EventHandler(this.txtKey_Enter);
            // 
            // txtKey3
            // 
            this.txtKey3.AccessibleDescription = "Text box for the third group of five characters of the registration key.";
            this.txtKey3.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtKey3.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtKey3.Location = new System.Drawing.Point(170, 52);
            this.txtKey3.MaxLength = 5;
            this.txtKey3.Name = "txtKey3";
            this.txtKey3.Size = new System.Drawing.Size(56, 26);
            this.txtKey3.TabIndex = 5;
            this.toolTipRegistration.SetToolTip(this.txtKey3, "Enter your registration key and click the Register button to activate your regist" +
                    "ration and unlock BriefClips.");
            this.txtKey3.TextChanged += new System.EventHandler(this.txtKey_TextChanged);
            this.txtKey3.Enter += new System.EventHandler(this.txtKey_Enter);
            // 
            // txtKey4
            // 
            this.txtKey4.AccessibleDescription = "Text box for the fourth group of five characters of the registration key.";
            this.txtKey4.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtKey4.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtKey4.Location = new System.Drawing.Point(242, 52);
            this.txtKey4.MaxLength = 5;
            this.txtKey4.Name = "txtKey4";
            this.txtKey4.Size = new System.Drawing.Size(56, 26);
            this.txtKey4.TabIndex = 7;
            this.toolTipRegistration.SetToolTip(this.txtKey4, "Enter your registration key and click the Register button to activate your regist" +
                    "ration and unlock BriefClips.");
            this.txtKey4.TextChanged += new System.EventHandler(this.txtKey_TextChanged);
            this.txtKey4.Enter += new System.EventHandler(this.txtKey_Enter);
            // 
            // txtKey5
            // 
            this.txtKey5.AccessibleDescription = "Text box for the fifth group of five characters of the registration key.";
            this.txtKey5.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtKey5.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtKey5.Location = new System.Drawing.Point(314, 52);
            this.txtKey5.MaxLength = 5;
            this.txtKey5.Name = "txtKey5";
            this.txtKey5.Size = new System.Drawing.Size(56, 26);
            this.txtKey5.TabIndex = 9;
            this.toolTipRegistration.SetToolTip(this.txtKey5, "Enter your registration key and click the Register button to activate your regist" +
                    "ration and unlock BriefClips.");
            this.txtKey5.TextChanged += new System.EventHandler(this.txtKey_TextChanged);
            this.txtKey5.Enter += new System.EventHandler(this.txtKey_Enter);
            // 
            // lblDash1
            // 
            this.lblDash1.AutoSize = true;
            this.lblDash1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDash1.Location = new System.Drawing.Point(83, 55);
            this.lblDash1.Name = "lblDash1";
            this.lblDash1.Size = new System.Drawing.Size(14, 20);
            this.lblDash1.TabIndex = 2;
            this.lblDash1.Text = "-";
            this.lblDash1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblDash2
            // 
            this.lblDash2.AutoSize = true;
            this.lblDash2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDash2.Location = new System.Drawing.Point(155, 55);
            this.lblDash2.Name = "lblDash2";
            this.lblDash2.Size = new System.Drawing.Size(14, 20);
            this.lblDash2.TabIndex = 4;
            this.lblDash2.Text = "-";
            this.lblDash2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(227, 55);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(14, 20);
            this.label2.TabIndex = 6;
            this.label2.Text = "-";
            this.label2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(299, 55);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(14, 20);
            this.label3.TabIndex = 8;
            this.label3.Text = "-";
            this.label3.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblEnterKey
            // 
            this.lblEnterKey.AutoSize = true;
            this.lblEnterKey.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEnterKey.Location = new System.Drawing.Point(26, 31);
            this.lblEnterKey.Name = "lblEnterKey";
            this.lblEnterKey.Size = new System.Drawing.Size(251, 19);
            this.lblEnterKey.TabIndex = 0;
            this.lblEnterKey.Text = "Enter your BriefClips registration key:";
            // 
            // linkRegLink
            // 
            this.linkRegLink.AutoSize = true;
            this.linkRegLink.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linkRegLink.Location = new System.Drawing.Point(72, 28);
            this.linkRegLink.Name = "linkRegLink";
            this.linkRegLink.Size = new System.Drawing.Size(339, 19);
            this.linkRegLink.TabIndex = 1;
            this.linkRegLink.TabStop = true;
            this.linkRegLink.Text = "Safely purchase a BriefClips registration key online";
            this.toolTipRegistration.SetToolTip(this.linkRegLink, "Click to purchase a BriefClips registration key online.");
            this.linkRegLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkRegLink_LinkClicked);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(374, 360);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(95, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Register later";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnRegister
            // 
            this.btnRegister.Enabled = false;
            this.btnRegister.Location = new System.Drawing.Point(275, 84);
            this.btnRegister.Name = "btnRegister";
            this.btnRegister.Size = new System.Drawing.Size(95, 27);
            this.btnRegister.TabIndex = 10;
            this.btnRegister.Text = "Register now";
            this.btnRegister.UseVisualStyleBackColor = true;
            this.btnRegister.Click += new System.EventHandler(this.btnRegister_Click);
            // 
            // pbxKeyValid
            // 
            this.pbxKeyValid.Image = global::BriefClips.Properties.Resources.GreenCheck;
            this.pbxKeyValid.Location = new System.Drawing.Point(374, 52);
            this.pbxKeyValid.Name = "pbxKeyValid";
            this.pbxKeyValid.Size = new System.Drawing.Size(26, 26);
            this.pbxKeyValid.TabIndex = 13;
            this.pbxKeyValid.TabStop = false;
            this.pbxKeyValid.Visible = false;
            // 
            // gbxHowToPurchase
            // 
            this.gbxHowToPurchase.Controls.Add(this.lblPurchasingInfo);
            this.gbxHowToPurchase.Controls.Add(this.btnShopCart);
            this.gbxHowToPurchase.Controls.Add(this.linkRegLink);
            this.gbxHowToPurchase.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbxHowToPurchase.Location = new System.Drawing.Point(20, 182);
            this.gbxHowToPurchase.Name = "gbxHowToPurchase";
            this.gbxHowToPurchase.Size = new System.Drawing.Size(449, 162);
            this.gbxHowToPurchase.TabIndex = 2;
            this.gbxHowToPurchase.TabStop = false;
            this.gbxHowToPurchase.Text = "How to buy a registration key";
            // 
            // lblPurchasingInfo
            // 
            this.lblPurchasingInfo.Location = new System.Drawing.Point(76, 57);
            this.lblPurchasingInfo.Name = "lblPurchasingInfo";
            this.lblPurchasingInfo.Size = new System.Drawing.Size(367, 88);
            this.lblPurchasingInfo.TabIndex = 2;
            this.lblPurchasingInfo.Text = "Clicking on the link will take you to the registration page of BriteFen web site" +
                ". Payments are processed safely through PayPal, which accepts PayPal funds, cred" +
                "it and debit cards, and checks.";
            // 
            // btnShopCart
            // 
            this.btnShopCart.Image = global::BriefClips.Properties.Resources.shopping_cart;
            this.btnShopCart.Location = new System.Drawing.Point(15, 29);
            this.btnShopCart.Name = "btnShopCart";
            this.btnShopCart.Size = new System.Drawing.Size(56, 56);
            this.btnShopCart.TabIndex = 0;
            this.toolTipRegistration.SetToolTip(this.btnShopCart, "Click to purchase a BriefClips registration key online.");
            this.btnShopCart.UseVisualStyleBackColor = true;
            this.btnShopCart.Click += new System.EventHandler(this.btnShopCart_Click);
            // 
            // gbxEnterRegKey
            // 
            this.gbxEnterRegKey.Controls.Add(this.txtKey1);
            this.gbxEnterRegKey.Controls.Add(this.lblEnterKey);
            this.gbxEnterRegKey.Controls.Add(this.pbxKeyValid);
            this.gbxEnterRegKey.Controls.Add(this.txtKey2);
            this.gbxEnterRegKey.Controls.Add(this.btnRegister);
            this.gbxEnterRegKey.Controls.Add(this.lblDash2);
            this.gbxEnterRegKey.Controls.Add(this.txtKey3);
            this.gbxEnterRegKey.Controls.Add(this.lblDash1);
            this.gbxEnterRegKey.Controls.Add(this.txtKey4);
            this.gbxEnterRegKey.Controls.Add(this.label2);
            this.gbxEnterRegKey.Controls.Add(this.label3);
            this.gbxEnterRegKey.Controls.Add(this.txtKey5);
            this.gbxEnterRegKey.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbxEnterRegKey.Location = new System.Drawing.Point(20, 54);
            this.gbxEnterRegKey.Name = "gbxEnterRegKey";
            this.gbxEnterRegKey.Size = new System.Drawing.Size(449, 119);
            this.gbxEnterRegKey.TabIndex = 1;
            this.gbxEnterRegKey.TabStop = false;
            this.gbxEnterRegKey.Text = "I already purchased a registration key!";
            // 
            // lblMessage
            // 
            this.lblMessage.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMessage.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lblMessage.Location = new System.Drawing.Point(8, 8);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(475, 40);
            this.lblMessage.TabIndex = 0;
            // 
            // toolTipRegistration
            // 
            this.toolTipRegistration.AutomaticDelay = 200;
            this.toolTipRegistration.AutoPopDelay = 5000;
            this.toolTipRegistration.InitialDelay = 200;
            this.toolTipRegistration.IsBalloon = true;
            this.toolTipRegistration.ReshowDelay = 200;
            this.toolTipRegistration.ShowAlways = true;
            // 
            // RegistrationDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(486, 398);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.gbxEnterRegKey);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.gbxHowToPurchase);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RegistrationDialog";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Register BriefClips!";
            ((System.ComponentModel.ISupportInitialize)(this.pbxKeyValid)).EndInit();
            this.gbxHowToPurchase.ResumeLayout(false);
            this.gbxHowToPurchase.PerformLayout();
            this.gbxEnterRegKey.ResumeLayout(false);
            this.gbxEnterRegKey.PerformLayout();
            this.ResumeLayout(false);

        }


        /// <summary>
        /// Dialog for either requesting or displaying BriefClips' registration key.
        /// </summary>
        public RegistrationDialog()
        {
            InitializeComponent();

            this.linkRegLink.Links[0].LinkData = "Register";
            this.linkRegLink.Links.Add(0, linkRegLink.Text.Length, Properties.Resources.URLRegistration);

            // The license must exist before displayMessage runs, because every branch there reads
            // its properties.
            license = new License(AppSecurity.getRK(), AppSecurity.getFUT());
            displayMessage();
        }


        /// <summary>
        /// Depending on the state of the license display the appropriate message.
        /// </summary>
        private void displayMessage() {
            // A LicensePeriod of -1 marks a registered license, and any other period on a valid
            // license is a trial; for example, DaysInUse 12, period 30 and DaysRemaining 18 give
            // "Today is day 12 of the 30-day trial. 18 days left."
            if (license.LicenseValid && license.LicensePeriod != -1) {
                lblMessage.Text = "Today is day " + license.DaysInUse + " of the " + license.LicensePeriod +
                    "-day trial. " + license.DaysRemaining + " days left.";
            }
            else if (license.LicenseValid && license.LicensePeriod == -1) {
                this.lblMessage.Text = "Thank you for registering! Enjoy BriefClips.";
                this.btnCancel.Text = "Close";
            }
            else if (!license.LicenseValid) {
                // For an invalid license, the message is the reason text that the License
                // supplies.
                lblMessage.Text = license.invalidLicenseReason;
            }
        }



        // VIEWS


        /// <summary>
        /// Visit BriefClip's registration web site.
        /// </summary>
        private void linkRegLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            Online.goToURL(Properties.Resources.URLRegistration);
        }


        /// <summary>
        /// Go to the registration page to purchase BriefClips.
        /// </summary>
        private void btnShopCart_Click(object sender, EventArgs e) {
            // The cart button and the link open the same registration URL from resources.
            Online.goToURL(Properties.Resources.URLRegistration);
        }


        /// <summary>
        /// Check the keycode input for invalid characters and that it is the proper length.
        /// </summary>
        private void txtKey_TextChanged(object sender, EventArgs e) {
            TextBox txt = (TextBox)sender;

            // Matches any character outside ASCII letters and digits, so one such character
            // anywhere in the box triggers a rollback.
            Regex format = new Regex("[^a-zA-Z0-9]");

            if (format.IsMatch(txt.Text)) {
                // Restoring the saved text raises TextChanged again with valid text, which then
                // runs the save, focus and enable steps; returning here keeps them from running
                // twice.
                removeInvalidInput(txt);
                return;
            }
            else {
                saveKeyInput(txt);
                // A full box moves focus to the next one; the fifth box has no successor, so the
                // check below moves focus to the register button instead.
                if (txt.Text.Length == 5) {
                    if (txt.Name == "txtKey1")
                        txtKey2.Focus();
                    else if (txt.Name == "txtKey2")
                        txtKey3.Focus();
                    else if (txt.Name == "txtKey3")
                        txtKey4.Focus();
                    else if (txt.Name == "txtKey4")
                        txtKey5.Focus();
                }
            }

            // The register button is enabled only when all 25 characters are present, and
            // MaxLength 5 keeps each box from holding more.
            if (txtKey1.Text.Length == 5 && txtKey2.Text.Length == 5 && txtKey3.Text.Length == 5 &&
                txtKey4.Text.Length == 5 && txtKey5.Text.Length == 5) {
                btnRegister.Enabled = true;
                this.btnRegister.Focus();
            }
            else {
                btnRegister.Enabled = false;
            }
        }


        /// <summary>
        /// Save the valid input for a key in case the user types in a bad character.
        /// </summary>
        /// <param name="txt">Textbox that has changed text</param>
        private void saveKeyInput(TextBox txt) {
            // The sender is matched by its Name, so renaming a key box in the designer silently
            // stops both this method and removeInvalidInput from saving or restoring it.
            if (txt.Name == "txtKey1") {
                key1 = txtKey1.Text;
            }
            else if (txt.Name == "txtKey2") {
                key2 = txtKey2.Text;
            }
            else if (txt.Name == "txtKey3") {
                key3 = txtKey3.Text;
            }
            else if (txt.Name == "txtKey4") {
                key4 = txtKey4.Text;
            }
            else if (txt.Name == "txtKey5") {
                key5 = txtKey5.Text;
            }
        }


        /// <summary>
        /// Remove the last typed invalid character.
        /// </summary>
        private void removeInvalidInput(TextBox txt) {
            if (txt.Name == "txtKey1") {
                txtKey1.Text = key1;
                // Putting the caret at the end lets further typing append after the restored text.
                txtKey1.SelectionStart = txtKey1.Text.Length;
            }
            else if (txt.Name == "txtKey2") {
                txtKey2.Text = key2;
                txtKey2.SelectionStart = txtKey2.Text.Length;
            }
            else if (txt.Name == "txtKey3") {
                txtKey3.Text = key3;
                txtKey3.SelectionStart = txtKey3.Text.Length;
            }
            else if (txt.Name == "txtKey4") {
                txtKey4.Text = key4;
                txtKey4.SelectionStart = txtKey4.Text.Length;
            }
            else if (txt.Name == "txtKey5") {
                txtKey5.Text = key5;
                txtKey5.SelectionStart = txtKey5.Text.Length;
            }
        }


        /// <summary>
        /// Select all the text when entering the textbox.
        /// </summary>
        private void txtKey_Enter(object sender, EventArgs e) {
            TextBox txt = (TextBox)sender;

            // A full box is selected so that the next keystroke replaces it; otherwise the caret
            // goes to the end so typing appends.
            if (txt.Text.Length == 5)
                txt.SelectAll();
            else
                txt.SelectionStart = txt.Text.Length;
        }


        /// <summary>
        /// Validate the entered Registration Key.
        /// </summary>
        private void btnRegister_Click(object sender, EventArgs e) {
            // The key is the 25 characters without dashes, and the boxes' Upper casing converts
            // typed letters to capitals.
            string key = txtKey1.Text + txtKey2.Text + txtKey3.Text + txtKey4.Text + txtKey5.Text;
            string pc = AppSecurity.RegKeyToPolicyCode(key); // Derive a Policy Code from the Reg Key.
            bool isPolicyCodeValid = AppSecurity.isPolicyCodeValid(pc);

            // Only a key whose derived policy code passes is handed to setLicense; otherwise only
            // the message and image change.
            if (isPolicyCodeValid) {
                int errorCode = AppSecurity.setLicense(key);
                license = new License(AppSecurity.getRK(), AppSecurity.getFUT());
                // The license is rebuilt before this check so that displayMessage reflects the
                // newly stored key; a return of 0 means success, while 1 and 2 choose the messages
                // below.
                if (errorCode == 0) {
                    displayMessage();
                    this.pbxKeyValid.Image = Properties.Resources.GreenCheck;
                    this.btnCancel.Text = "Close";
                }
                else {
                    switch (errorCode) {
                        case 1:
                            lblMessage.Text = "Cannot use the same temporary key.";
                            break;
                        case 2:
                            lblMessage.Text = "The Registration Key you entered is invalid. Please check it and try again.";
                            break;
                    }
                    // If the key was rejected, switch the Reg Key Image to 'Bad'.
                    this.pbxKeyValid.Image = Properties.Resources.RedX;
                    this.btnCancel.Text = "Register later";
                }
                // The License's invalid reason is used only when the label is still empty after
                // the branches above.
                if (lblMessage.Text == "")
                    lblMessage.Text = license.invalidLicenseReason;
            }
            else {
                lblMessage.Text = "The Registration Key you entered is invalid. Please check it and try again.";
                this.pbxKeyValid.Image = Properties.Resources.RedX;
            }

            // The check or cross image stays hidden until the first registration attempt.
            this.pbxKeyValid.Visible = true;
        }
    }
}
