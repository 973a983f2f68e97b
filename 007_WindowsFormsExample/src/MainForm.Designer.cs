namespace WindowsFormsExample
{
    partial class MainForm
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.productsGrid = new System.Windows.Forms.DataGridView();
            this.productBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.nameLabel = new System.Windows.Forms.Label();
            this.nameTextBox = new System.Windows.Forms.TextBox();
            this.productNumberLabel = new System.Windows.Forms.Label();
            this.productNumberTextBox = new System.Windows.Forms.TextBox();
            this.colorLabel = new System.Windows.Forms.Label();
            this.colorComboBox = new System.Windows.Forms.ComboBox();
            this.safetyStockLevelLabel = new System.Windows.Forms.Label();
            this.safetyStockLevelTextBox = new System.Windows.Forms.TextBox();
            this.sizeUnitMeasureLabel = new System.Windows.Forms.Label();
            this.sizeUnitMeasureComboBox = new System.Windows.Forms.ComboBox();
            this.weightUnitMeasureLabel = new System.Windows.Forms.Label();
            this.weightUnitMeasureComboBox = new System.Windows.Forms.ComboBox();
            this.makeFlagCheckBox = new System.Windows.Forms.CheckBox();
            this.saveButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.productsGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.productBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // productsGrid
            // 
            this.productsGrid.AllowUserToAddRows = false;
            this.productsGrid.AllowUserToDeleteRows = false;
            this.productsGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.productsGrid.Location = new System.Drawing.Point(12, 12);
            this.productsGrid.MultiSelect = false;
            this.productsGrid.Name = "productsGrid";
            this.productsGrid.ReadOnly = true;
            this.productsGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.productsGrid.Size = new System.Drawing.Size(860, 255);
            this.productsGrid.TabIndex = 0;
            this.productsGrid.SelectionChanged += new System.EventHandler(this.productsGrid_SelectionChanged);
            // 
            // productBindingSource
            // 
            this.productBindingSource.DataSource = typeof(WindowsFormsExample.Entities.ProductInfo);
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // nameLabel
            // 
            this.nameLabel.AutoSize = true;
            this.nameLabel.Location = new System.Drawing.Point(12, 283);
            this.nameLabel.Name = "nameLabel";
            this.nameLabel.Text = "Name";
            // 
            // nameTextBox
            // 
            this.nameTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.productBindingSource, "Name", true));
            this.nameTextBox.Location = new System.Drawing.Point(140, 280);
            this.nameTextBox.Name = "nameTextBox";
            this.nameTextBox.Size = new System.Drawing.Size(250, 21);
            this.nameTextBox.TabIndex = 1;
            // 
            // productNumberLabel
            // 
            this.productNumberLabel.AutoSize = true;
            this.productNumberLabel.Location = new System.Drawing.Point(12, 311);
            this.productNumberLabel.Name = "productNumberLabel";
            this.productNumberLabel.Text = "Product number";
            // 
            // productNumberTextBox
            // 
            this.productNumberTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.productBindingSource, "ProductNumber", true));
            this.productNumberTextBox.Location = new System.Drawing.Point(140, 308);
            this.productNumberTextBox.Name = "productNumberTextBox";
            this.productNumberTextBox.Size = new System.Drawing.Size(250, 21);
            this.productNumberTextBox.TabIndex = 2;
            // 
            // colorLabel
            // 
            this.colorLabel.AutoSize = true;
            this.colorLabel.Location = new System.Drawing.Point(12, 339);
            this.colorLabel.Name = "colorLabel";
            this.colorLabel.Text = "Color";
            // 
            // colorComboBox
            // 
            this.colorComboBox.DisplayMember = "Name";
            this.colorComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.colorComboBox.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.productBindingSource, "Color", true));
            this.colorComboBox.Location = new System.Drawing.Point(140, 336);
            this.colorComboBox.Name = "colorComboBox";
            this.colorComboBox.Size = new System.Drawing.Size(250, 21);
            this.colorComboBox.TabIndex = 3;
            this.colorComboBox.ValueMember = "Value";
            // 
            // safetyStockLevelLabel
            // 
            this.safetyStockLevelLabel.AutoSize = true;
            this.safetyStockLevelLabel.Location = new System.Drawing.Point(12, 367);
            this.safetyStockLevelLabel.Name = "safetyStockLevelLabel";
            this.safetyStockLevelLabel.Text = "Safety stock level";
            // 
            // safetyStockLevelTextBox
            // 
            this.safetyStockLevelTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.productBindingSource, "SafetyStockLevel", true));
            this.safetyStockLevelTextBox.Location = new System.Drawing.Point(140, 364);
            this.safetyStockLevelTextBox.Name = "safetyStockLevelTextBox";
            this.safetyStockLevelTextBox.Size = new System.Drawing.Size(250, 21);
            this.safetyStockLevelTextBox.TabIndex = 4;
            // 
            // sizeUnitMeasureLabel
            // 
            this.sizeUnitMeasureLabel.AutoSize = true;
            this.sizeUnitMeasureLabel.Location = new System.Drawing.Point(12, 395);
            this.sizeUnitMeasureLabel.Name = "sizeUnitMeasureLabel";
            this.sizeUnitMeasureLabel.Text = "Size unit";
            // 
            // sizeUnitMeasureComboBox
            // 
            this.sizeUnitMeasureComboBox.DisplayMember = "Name";
            this.sizeUnitMeasureComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.sizeUnitMeasureComboBox.Enabled = false;
            this.sizeUnitMeasureComboBox.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.productBindingSource, "SizeUnitMeasureCode", true));
            this.sizeUnitMeasureComboBox.Location = new System.Drawing.Point(140, 392);
            this.sizeUnitMeasureComboBox.Name = "sizeUnitMeasureComboBox";
            this.sizeUnitMeasureComboBox.Size = new System.Drawing.Size(250, 21);
            this.sizeUnitMeasureComboBox.TabIndex = 5;
            this.sizeUnitMeasureComboBox.ValueMember = "UnitMeasureCode";
            // 
            // weightUnitMeasureLabel
            // 
            this.weightUnitMeasureLabel.AutoSize = true;
            this.weightUnitMeasureLabel.Location = new System.Drawing.Point(12, 423);
            this.weightUnitMeasureLabel.Name = "weightUnitMeasureLabel";
            this.weightUnitMeasureLabel.Text = "Weight unit";
            // 
            // weightUnitMeasureComboBox
            // 
            this.weightUnitMeasureComboBox.DisplayMember = "Name";
            this.weightUnitMeasureComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.weightUnitMeasureComboBox.Enabled = false;
            this.weightUnitMeasureComboBox.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.productBindingSource, "WeightUnitMeasureCode", true));
            this.weightUnitMeasureComboBox.Location = new System.Drawing.Point(140, 420);
            this.weightUnitMeasureComboBox.Name = "weightUnitMeasureComboBox";
            this.weightUnitMeasureComboBox.Size = new System.Drawing.Size(250, 21);
            this.weightUnitMeasureComboBox.TabIndex = 6;
            this.weightUnitMeasureComboBox.ValueMember = "UnitMeasureCode";
            // 
            // makeFlagCheckBox
            // 
            this.makeFlagCheckBox.AutoSize = true;
            this.makeFlagCheckBox.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.productBindingSource, "MakeFlag", true));
            this.makeFlagCheckBox.Location = new System.Drawing.Point(140, 450);
            this.makeFlagCheckBox.Name = "makeFlagCheckBox";
            this.makeFlagCheckBox.TabIndex = 7;
            this.makeFlagCheckBox.Text = "Make flag";
            // 
            // saveButton
            // 
            this.saveButton.Location = new System.Drawing.Point(140, 480);
            this.saveButton.Name = "saveButton";
            this.saveButton.Size = new System.Drawing.Size(75, 23);
            this.saveButton.TabIndex = 8;
            this.saveButton.Text = "Save";
            this.saveButton.Click += new System.EventHandler(this.saveButton_Click);
            // 
            // MainForm
            // 
            this.ClientSize = new System.Drawing.Size(884, 515);
            this.Controls.Add(this.productsGrid);
            this.Controls.Add(this.nameLabel);
            this.Controls.Add(this.nameTextBox);
            this.Controls.Add(this.productNumberLabel);
            this.Controls.Add(this.productNumberTextBox);
            this.Controls.Add(this.colorLabel);
            this.Controls.Add(this.colorComboBox);
            this.Controls.Add(this.safetyStockLevelLabel);
            this.Controls.Add(this.safetyStockLevelTextBox);
            this.Controls.Add(this.sizeUnitMeasureLabel);
            this.Controls.Add(this.sizeUnitMeasureComboBox);
            this.Controls.Add(this.weightUnitMeasureLabel);
            this.Controls.Add(this.weightUnitMeasureComboBox);
            this.Controls.Add(this.makeFlagCheckBox);
            this.Controls.Add(this.saveButton);
            this.Name = "MainForm";
            this.Text = "Products";
            ((System.ComponentModel.ISupportInitialize)(this.productsGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.productBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.DataGridView productsGrid;
        private System.Windows.Forms.BindingSource productBindingSource;
        private System.Windows.Forms.ErrorProvider errorProvider;
        private System.Windows.Forms.Label nameLabel;
        private System.Windows.Forms.TextBox nameTextBox;
        private System.Windows.Forms.Label productNumberLabel;
        private System.Windows.Forms.TextBox productNumberTextBox;
        private System.Windows.Forms.Label colorLabel;
        private System.Windows.Forms.ComboBox colorComboBox;
        private System.Windows.Forms.Label safetyStockLevelLabel;
        private System.Windows.Forms.TextBox safetyStockLevelTextBox;
        private System.Windows.Forms.Label sizeUnitMeasureLabel;
        private System.Windows.Forms.ComboBox sizeUnitMeasureComboBox;
        private System.Windows.Forms.Label weightUnitMeasureLabel;
        private System.Windows.Forms.ComboBox weightUnitMeasureComboBox;
        private System.Windows.Forms.CheckBox makeFlagCheckBox;
        private System.Windows.Forms.Button saveButton;
    }
}
