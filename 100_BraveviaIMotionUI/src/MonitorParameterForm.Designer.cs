using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;

namespace Bravevia.IMotion.UI
{
    partial class MonitorParameterForm
    {
        private System.ComponentModel.IContainer components = new System.ComponentModel.Container();

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MonitorParameterForm));
            DevComponents.DotNetBar.SuperGrid.Style.Padding padding1 = new DevComponents.DotNetBar.SuperGrid.Style.Padding();
            DevComponents.DotNetBar.SuperGrid.Style.Padding padding2 = new DevComponents.DotNetBar.SuperGrid.Style.Padding();
            this.superGridControl1 = new DevComponents.DotNetBar.SuperGrid.SuperGridControl();
            this.columnName = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.columnValue = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.columnUnit = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.columnRemark = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.SuspendLayout();
            // 
            // superGridControl1
            // 
            resources.ApplyResources(this.superGridControl1, "superGridControl1");
            // 
            // 
            // 
            this.superGridControl1.FilterExprColors.SysFunction = System.Drawing.Color.DarkRed;
            this.superGridControl1.Name = "superGridControl1";
            // 
            // 
            // 
            this.superGridControl1.PrimaryGrid.AutoGenerateColumns = false;
            this.superGridControl1.PrimaryGrid.Caption.Text = resources.GetString("resource.Text");
            this.superGridControl1.PrimaryGrid.Columns.Add(this.columnName);
            this.superGridControl1.PrimaryGrid.Columns.Add(this.columnValue);
            this.superGridControl1.PrimaryGrid.Columns.Add(this.columnUnit);
            this.superGridControl1.PrimaryGrid.Columns.Add(this.columnRemark);
            this.superGridControl1.PrimaryGrid.DefaultRowHeight = 24;
            this.superGridControl1.PrimaryGrid.DefaultVisualStyles.ColumnHeaderStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter;
            padding1.Bottom = 3;
            padding1.Left = 3;
            padding1.Right = 3;
            padding1.Top = 3;
            this.superGridControl1.PrimaryGrid.DefaultVisualStyles.ColumnHeaderStyles.Default.Padding = padding1;
            padding2.Left = 3;
            padding2.Right = 3;
            padding2.Top = 3;
            this.superGridControl1.PrimaryGrid.DefaultVisualStyles.FilterColumnHeaderStyles.Default.Margin = padding2;
            this.superGridControl1.PrimaryGrid.EnableColumnFiltering = true;
            this.superGridControl1.PrimaryGrid.EnableFiltering = true;
            this.superGridControl1.PrimaryGrid.EnableRowFiltering = true;
            this.superGridControl1.PrimaryGrid.Filter.Visible = true;
            this.superGridControl1.PrimaryGrid.Footer.Text = resources.GetString("resource.Text1");
            this.superGridControl1.PrimaryGrid.GroupByRow.Text = resources.GetString("resource.Text2");
            this.superGridControl1.PrimaryGrid.Header.Text = resources.GetString("resource.Text3");
            this.superGridControl1.PrimaryGrid.MouseEditMode = DevComponents.DotNetBar.SuperGrid.MouseEditMode.SingleClick;
            this.superGridControl1.PrimaryGrid.MultiSelect = false;
            this.superGridControl1.PrimaryGrid.NoRowsText = resources.GetString("superGridControl1.PrimaryGrid.NoRowsText");
            this.superGridControl1.PrimaryGrid.NullString = resources.GetString("superGridControl1.PrimaryGrid.NullString");
            this.superGridControl1.PrimaryGrid.ShowRowGridIndex = true;
            this.superGridControl1.PrimaryGrid.Title.Text = resources.GetString("resource.Text4");
            // 
            // columnName
            // 
            this.columnName.AllowEdit = false;
            this.columnName.AutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.Fill;
            this.columnName.ColumnSortMode = DevComponents.DotNetBar.SuperGrid.ColumnSortMode.None;
            this.columnName.DataPropertyName = "Name";
            resources.ApplyResources(this.columnName, "columnName");
            this.columnName.MinimumWidth = 100;
            this.columnName.Name = "columnName";
            this.columnName.ReadOnly = true;
            // 
            // columnValue
            // 
            this.columnValue.AllowEdit = false;
            this.columnValue.AutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.AllCells;
            this.columnValue.ColumnSortMode = DevComponents.DotNetBar.SuperGrid.ColumnSortMode.None;
            this.columnValue.DataPropertyName = "EEPValue";
            resources.ApplyResources(this.columnValue, "columnValue");
            this.columnValue.MinimumWidth = 100;
            this.columnValue.Name = "columnValue";
            this.columnValue.ReadOnly = true;
            // 
            // columnUnit
            // 
            this.columnUnit.AllowEdit = false;
            this.columnUnit.AutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.AllCells;
            this.columnUnit.ColumnSortMode = DevComponents.DotNetBar.SuperGrid.ColumnSortMode.None;
            this.columnUnit.DataPropertyName = "Unit";
            resources.ApplyResources(this.columnUnit, "columnUnit");
            this.columnUnit.MinimumWidth = 100;
            this.columnUnit.Name = "columnUnit";
            this.columnUnit.ReadOnly = true;
            // 
            // columnRemark
            // 
            this.columnRemark.AutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.AllCells;
            this.columnRemark.ColumnSortMode = DevComponents.DotNetBar.SuperGrid.ColumnSortMode.None;
            this.columnRemark.DataPropertyName = "Remark";
            resources.ApplyResources(this.columnRemark, "columnRemark");
            this.columnRemark.MinimumWidth = 100;
            this.columnRemark.Name = "columnRemark";
            // 
            // MonitorParameterForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.superGridControl1);
            this.Name = "MonitorParameterForm";
            this.ShowIcon = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MonitorParameterForm_FormClosing);
            this.Load += new System.EventHandler(this.MonitorParameterForm_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private SuperGridControl superGridControl1;
        private GridColumn columnName;
        private GridColumn columnValue;
        private GridColumn columnUnit;
        private GridColumn columnRemark;
    }
}
