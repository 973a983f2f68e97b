using System;
using System.Windows.Forms;
using WindowsFormsExample.Database;
using WindowsFormsExample.Entities;

namespace WindowsFormsExample
{
    /// <summary>
    /// Lists the products and edits a copy of the selected one; Save writes the copy back when its
    /// rules hold, and the error provider shows the broken ones.
    /// </summary>
    public partial class MainForm : Form
    {
        public MainForm()
        {
            InitializeComponent();
            colorComboBox.DataSource = DbHelper.GetColors();
            sizeUnitMeasureComboBox.DataSource = DbHelper.GetUnitMeasures();
            weightUnitMeasureComboBox.DataSource = DbHelper.GetUnitMeasures();
            productsGrid.DataSource = DbHelper.GetProducts();
        }

        private void productsGrid_SelectionChanged(object sender, EventArgs e)
        {
            if (productsGrid.CurrentRow != null)
                productBindingSource.DataSource = ((ProductInfo)productsGrid.CurrentRow.DataBoundItem).Clone();
        }

        private void saveButton_Click(object sender, EventArgs e)
        {
            var product = (ProductInfo)productBindingSource.Current;
            foreach (Control control in Controls)
                foreach (Binding binding in control.DataBindings)
                    errorProvider.SetError(control, product[binding.BindingMemberInfo.BindingField]);
            if (!product.IsValid)
                return;

            DbHelper.UpdateProduct(product);
            productsGrid.DataSource = DbHelper.GetProducts();
        }
    }
}
