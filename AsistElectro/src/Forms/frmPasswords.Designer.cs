namespace AsistElectro.Forms
{
    partial class frmPasswords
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
            this.lPass = new System.Windows.Forms.Label();
            this.tbPassword = new System.Windows.Forms.TextBox();
            this.tbPasswordRepite = new System.Windows.Forms.TextBox();
            this.lRepitePass = new System.Windows.Forms.Label();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.bGuardar = new System.Windows.Forms.Button();
            this.bSalir = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lPass
            // 
            this.lPass.AutoSize = true;
            this.lPass.BackColor = System.Drawing.Color.White;
            this.lPass.Font = new System.Drawing.Font("Open Sans", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lPass.ForeColor = System.Drawing.Color.DimGray;
            this.lPass.Location = new System.Drawing.Point(12, 9);
            this.lPass.Name = "lPass";
            this.lPass.Size = new System.Drawing.Size(449, 18);
            this.lPass.TabIndex = 0;
            this.lPass.Text = "Introduce una nueva contraseña en el listado de contraseñas de catálogos";
            // 
            // tbPassword
            // 
            this.tbPassword.Location = new System.Drawing.Point(15, 31);
            this.tbPassword.Name = "tbPassword";
            this.tbPassword.PasswordChar = '#';
            this.tbPassword.Size = new System.Drawing.Size(277, 20);
            this.tbPassword.TabIndex = 1;
            // 
            // tbPasswordRepite
            // 
            this.tbPasswordRepite.Location = new System.Drawing.Point(15, 83);
            this.tbPasswordRepite.Name = "tbPasswordRepite";
            this.tbPasswordRepite.PasswordChar = '#';
            this.tbPasswordRepite.Size = new System.Drawing.Size(277, 20);
            this.tbPasswordRepite.TabIndex = 2;
            // 
            // lRepitePass
            // 
            this.lRepitePass.AutoSize = true;
            this.lRepitePass.Font = new System.Drawing.Font("Open Sans", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lRepitePass.ForeColor = System.Drawing.Color.DimGray;
            this.lRepitePass.Location = new System.Drawing.Point(12, 60);
            this.lRepitePass.Name = "lRepitePass";
            this.lRepitePass.Size = new System.Drawing.Size(46, 18);
            this.lRepitePass.TabIndex = 4;
            this.lRepitePass.Text = "Repite";
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Font = new System.Drawing.Font("Open Sans", 10F);
            this.checkBox1.ForeColor = System.Drawing.Color.DimGray;
            this.checkBox1.Location = new System.Drawing.Point(15, 109);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(155, 23);
            this.checkBox1.TabIndex = 3;
            this.checkBox1.Text = "Mostrar carácteres";
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // bGuardar
            // 
            this.bGuardar.BackColor = System.Drawing.Color.White;
            this.bGuardar.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.bGuardar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bGuardar.Location = new System.Drawing.Point(298, 34);
            this.bGuardar.Name = "bGuardar";
            this.bGuardar.Size = new System.Drawing.Size(87, 84);
            this.bGuardar.TabIndex = 5;
            this.bGuardar.UseVisualStyleBackColor = false;
            this.bGuardar.Click += new System.EventHandler(this.bGuardarCambios_Click);
            // 
            // bSalir
            // 
            this.bSalir.BackColor = System.Drawing.Color.White;
            this.bSalir.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.bSalir.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bSalir.Location = new System.Drawing.Point(391, 34);
            this.bSalir.Name = "bSalir";
            this.bSalir.Size = new System.Drawing.Size(87, 84);
            this.bSalir.TabIndex = 6;
            this.bSalir.UseVisualStyleBackColor = false;
            this.bSalir.Click += new System.EventHandler(this.bSalir_Click);
            // 
            // frmPasswords
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(492, 145);
            this.Controls.Add(this.bSalir);
            this.Controls.Add(this.bGuardar);
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.lRepitePass);
            this.Controls.Add(this.tbPasswordRepite);
            this.Controls.Add(this.tbPassword);
            this.Controls.Add(this.lPass);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmPasswords";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Claves";
            this.Load += new System.EventHandler(this.frmPasswords_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lPass;
        private System.Windows.Forms.TextBox tbPassword;
        private System.Windows.Forms.TextBox tbPasswordRepite;
        private System.Windows.Forms.Label lRepitePass;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.Button bGuardar;
        private System.Windows.Forms.Button bSalir;
    }
}
