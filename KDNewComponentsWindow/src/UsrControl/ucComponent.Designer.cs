namespace KDNewComponentsWindow.UsrControl
{
    partial class ucComponent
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
            this.components = new System.ComponentModel.Container();
            this.pComponentData = new System.Windows.Forms.Panel();
            this.lPrecio = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.lHaveNextChild = new System.Windows.Forms.Label();
            this.l1IsChild = new System.Windows.Forms.Label();
            this.lLinkChild = new System.Windows.Forms.Label();
            this.l2IsChild = new System.Windows.Forms.Label();
            this.lHaveChildren = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lCol1 = new System.Windows.Forms.Label();
            this.tbCantidad = new System.Windows.Forms.TextBox();
            this.lCol2 = new System.Windows.Forms.Label();
            this.lDescription = new System.Windows.Forms.Label();
            this.lName = new System.Windows.Forms.Label();
            this.cbComponent = new System.Windows.Forms.CheckBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.pComponentData.SuspendLayout();
            this.SuspendLayout();
            // 
            // pComponentData
            // 
            this.pComponentData.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pComponentData.Controls.Add(this.lPrecio);
            this.pComponentData.Controls.Add(this.label1);
            this.pComponentData.Controls.Add(this.lHaveNextChild);
            this.pComponentData.Controls.Add(this.l1IsChild);
            this.pComponentData.Controls.Add(this.lLinkChild);
            this.pComponentData.Controls.Add(this.l2IsChild);
            this.pComponentData.Controls.Add(this.lHaveChildren);
            this.pComponentData.Controls.Add(this.label2);
            this.pComponentData.Controls.Add(this.lCol1);
            this.pComponentData.Controls.Add(this.tbCantidad);
            this.pComponentData.Controls.Add(this.lCol2);
            this.pComponentData.Controls.Add(this.lDescription);
            this.pComponentData.Controls.Add(this.lName);
            this.pComponentData.Controls.Add(this.cbComponent);
            this.pComponentData.Location = new System.Drawing.Point(0, 0);
            this.pComponentData.Name = "pComponentData";
            this.pComponentData.Size = new System.Drawing.Size(417, 47);
            this.pComponentData.TabIndex = 5;
            this.pComponentData.DoubleClick += new System.EventHandler(this.pComponentData_DoubleClick);
            this.pComponentData.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pComponentData_MouseClick);
            this.pComponentData.MouseEnter += new System.EventHandler(this.pComponentData_MouseHover);
            this.pComponentData.MouseLeave += new System.EventHandler(this.pComponentData_MouseLeave);
            this.pComponentData.MouseHover += new System.EventHandler(this.pComponentData_MouseHover);
            // 
            // lPrecio
            // 
            this.lPrecio.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lPrecio.Location = new System.Drawing.Point(339, 6);
            this.lPrecio.Name = "lPrecio";
            this.lPrecio.Size = new System.Drawing.Size(37, 13);
            this.lPrecio.TabIndex = 18;
            this.lPrecio.Text = "-";
            this.lPrecio.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label1.Location = new System.Drawing.Point(337, -1);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(1, 48);
            this.label1.TabIndex = 17;
            // 
            // lHaveNextChild
            // 
            this.lHaveNextChild.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lHaveNextChild.Location = new System.Drawing.Point(38, 18);
            this.lHaveNextChild.Name = "lHaveNextChild";
            this.lHaveNextChild.Size = new System.Drawing.Size(1, 30);
            this.lHaveNextChild.TabIndex = 15;
            // 
            // l1IsChild
            // 
            this.l1IsChild.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.l1IsChild.Location = new System.Drawing.Point(18, 0);
            this.l1IsChild.Name = "l1IsChild";
            this.l1IsChild.Size = new System.Drawing.Size(1, 13);
            this.l1IsChild.TabIndex = 14;
            // 
            // lLinkChild
            // 
            this.lLinkChild.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lLinkChild.Location = new System.Drawing.Point(18, 0);
            this.lLinkChild.Name = "lLinkChild";
            this.lLinkChild.Size = new System.Drawing.Size(1, 48);
            this.lLinkChild.TabIndex = 16;
            // 
            // l2IsChild
            // 
            this.l2IsChild.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.l2IsChild.Location = new System.Drawing.Point(18, 14);
            this.l2IsChild.Name = "l2IsChild";
            this.l2IsChild.Size = new System.Drawing.Size(20, 1);
            this.l2IsChild.TabIndex = 13;
            // 
            // lHaveChildren
            // 
            this.lHaveChildren.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lHaveChildren.Location = new System.Drawing.Point(38, 18);
            this.lHaveChildren.Name = "lHaveChildren";
            this.lHaveChildren.Size = new System.Drawing.Size(1, 30);
            this.lHaveChildren.TabIndex = 12;
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label2.Location = new System.Drawing.Point(376, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(1, 48);
            this.label2.TabIndex = 11;
            // 
            // lCol1
            // 
            this.lCol1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lCol1.Location = new System.Drawing.Point(15, 0);
            this.lCol1.Name = "lCol1";
            this.lCol1.Size = new System.Drawing.Size(1, 15);
            this.lCol1.TabIndex = 10;
            // 
            // tbCantidad
            // 
            this.tbCantidad.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tbCantidad.Location = new System.Drawing.Point(380, 3);
            this.tbCantidad.Name = "tbCantidad";
            this.tbCantidad.Size = new System.Drawing.Size(37, 20);
            this.tbCantidad.TabIndex = 9;
            this.tbCantidad.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.tbCantidad.Leave += new System.EventHandler(this.tbCantidad_Leave);
            // 
            // lCol2
            // 
            this.lCol2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lCol2.Location = new System.Drawing.Point(123, 0);
            this.lCol2.Name = "lCol2";
            this.lCol2.Size = new System.Drawing.Size(1, 15);
            this.lCol2.TabIndex = 8;
            // 
            // lDescription
            // 
            this.lDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lDescription.Location = new System.Drawing.Point(129, 6);
            this.lDescription.Name = "lDescription";
            this.lDescription.Size = new System.Drawing.Size(196, 13);
            this.lDescription.TabIndex = 6;
            this.lDescription.Text = "-";
            this.lDescription.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pComponentData_MouseClick);
            this.lDescription.MouseEnter += new System.EventHandler(this.pComponentData_MouseHover);
            this.lDescription.MouseLeave += new System.EventHandler(this.pComponentData_MouseLeave);
            this.lDescription.MouseHover += new System.EventHandler(this.pComponentData_MouseHover);
            // 
            // lName
            // 
            this.lName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lName.Location = new System.Drawing.Point(18, 6);
            this.lName.Name = "lName";
            this.lName.Size = new System.Drawing.Size(99, 20);
            this.lName.TabIndex = 5;
            this.lName.Text = "-";
            this.lName.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pComponentData_MouseClick);
            this.lName.MouseEnter += new System.EventHandler(this.pComponentData_MouseHover);
            this.lName.MouseLeave += new System.EventHandler(this.pComponentData_MouseLeave);
            this.lName.MouseHover += new System.EventHandler(this.pComponentData_MouseHover);
            // 
            // cbComponent
            // 
            this.cbComponent.AutoSize = true;
            this.cbComponent.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cbComponent.Location = new System.Drawing.Point(2, 6);
            this.cbComponent.Name = "cbComponent";
            this.cbComponent.Size = new System.Drawing.Size(13, 12);
            this.cbComponent.TabIndex = 4;
            this.cbComponent.UseVisualStyleBackColor = true;
            this.cbComponent.MouseClick += new System.Windows.Forms.MouseEventHandler(this.cbComponent_CheckedChanged);
            this.cbComponent.MouseEnter += new System.EventHandler(this.pComponentData_MouseHover);
            this.cbComponent.MouseLeave += new System.EventHandler(this.pComponentData_MouseLeave);
            this.cbComponent.MouseHover += new System.EventHandler(this.pComponentData_MouseHover);
            // 
            // ucComponent
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.pComponentData);
            this.Name = "ucComponent";
            this.Size = new System.Drawing.Size(417, 47);
            this.Load += new System.EventHandler(this.ucComponent_Load);
            this.pComponentData.ResumeLayout(false);
            this.pComponentData.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pComponentData;
        private System.Windows.Forms.Label lDescription;
        private System.Windows.Forms.Label lName;
        private System.Windows.Forms.CheckBox cbComponent;
        private System.Windows.Forms.Label lCol2;
        private System.Windows.Forms.TextBox tbCantidad;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lCol1;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Label lHaveChildren;
        private System.Windows.Forms.Label l1IsChild;
        private System.Windows.Forms.Label l2IsChild;
        private System.Windows.Forms.Label lHaveNextChild;
        private System.Windows.Forms.Label lLinkChild;
        private System.Windows.Forms.Label lPrecio;
        private System.Windows.Forms.Label label1;
    }
}
