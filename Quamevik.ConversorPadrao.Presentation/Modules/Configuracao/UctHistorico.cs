/*
 * A WinForms user control that shows the conversion log history in a read-only DevExpress grid.
 * CarregarDadosFormulario brings the control to the front and calls FeedDataGrid. FeedDataGrid
 * fetches the logs through the shared InfraController instance, puts "ADMIN" where the user is
 * empty and binds the list to the grid. Double-clicking a row splits that row's Logs text on
 * semicolons and shows the pieces in an alert, one per line.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using Quamevik.ConversorPadrao.Application.Controllers.Infra;
using Quamevik.ConversorPadrao.Domain.Dtos.LogsConversao;
using Quamevik.ConversorPadrao.Presentation.Shared;

namespace Quamevik.ConversorPadrao.Presentation.Modules.Configuracao
{
    public class UctHistorico : UctBaseModule
    {
        /// <summary>
        /// Holds the last list fetched by FeedDataGrid; its DTOs are the same objects the grid rows
        /// point to.
        /// </summary>
        private List<LogConversaoDto> _result;
        private InfraController _controller => InfraController.Instancia;

        private IContainer components;
        private PanelControl panelControl4;
        private GroupControl groupControl1;
        private LabelControl labelControl1;
        private PanelControl panelControl1;
        private PanelControl panelControl10;
        private Panel panel1;
        private GridControl gridCtrlLogs;
        private GridView gridViewLogs;
        private GridColumn columnUser;
        private GridColumn columnIdMigracao;
        private GridColumn columnLogs;
        private GridColumn columnConvertidoEm;
        private GridColumn columnSobreposicao;

        public UctHistorico()
        {
            InitializeComponent();
        }

        public override void CarregarDadosFormulario()
        {
            BringToFront();
            FeedDataGrid();
        }

        public void FeedDataGrid()
        {
            // The try/finally around BeginUpdate/EndUpdate keeps the view from redrawing during
            // the rebind, and unlocks it even if the controller call throws.
            gridViewLogs.BeginUpdate();
            try
            {
                _result = _controller.ObterLogsConversao();
                // The grid binds only a list, so the rows are listed here; the "ADMIN" substitution
                // writes into the cached DTOs in _result, not copies.
                var result = _result.Select(x =>
                {
                    if (string.IsNullOrEmpty(x.Usuario))
                        x.Usuario = "ADMIN";
                    return x;
                }).ToList();
                // The old binding is cleared before the new list is attached.
                gridCtrlLogs.DataSource = null;
                gridCtrlLogs.DataSource = result;
            }
            finally
            {
                gridViewLogs.EndUpdate();
            }
            gridCtrlLogs.Enabled = true;
        }

        private void GridCtrlLogs_DoubleClick(object sender, EventArgs e)
        {
            // Only the first selected row is used, and nothing happens when no row is selected.
            var rows = gridViewLogs.GetSelectedRows();
            if (rows.Length == 0)
                return;

            var firstIndex = rows.First();
            var dataRow = gridViewLogs.GetRow(firstIndex) as LogConversaoDto;
            if (dataRow == null)
                return;
            // For example, "Tipo Conversão: X; Item A;; Item B" becomes "Tipo Conversão: X", a
            // blank line, then "Item A" and "Item B" on their own lines; pieces that are blank
            // after trimming are dropped.
            var logSplited = dataRow.Logs.Split(';');

            var logs = string.Empty;
            for (var index = 0; index < logSplited.Length; index++)
            {
                var log = logSplited[index].Trim();

                if (string.IsNullOrWhiteSpace(log))
                    continue;

                //inicio do insert log
                if (log.Contains("Tipo Conversão:"))
                    logs += $"{log}\r\n\r\n";
                else
                {
                    logs += $"{log}\r\n";
                }
            }
            // If every piece was blank, no alert appears.
            if (!string.IsNullOrEmpty(logs))
            {
                Alert.InformationOK(logs);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The grid fills panel1 inside groupControl1, between 10-pixel panels docked left and
        /// right. Columns display in VisibleIndex order, so Logs is shown last although it is added
        /// third.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(UctHistorico));
            panelControl4 = new PanelControl();
            groupControl1 = new GroupControl();
            panel1 = new Panel();
            gridCtrlLogs = new GridControl();
            gridViewLogs = new GridView();
            columnUser = new GridColumn();
            columnIdMigracao = new GridColumn();
            columnLogs = new GridColumn();
            columnConvertidoEm = new GridColumn();
            columnSobreposicao = new GridColumn();
            panelControl1 = new PanelControl();
            panelControl10 = new PanelControl();
            labelControl1 = new LabelControl();
            ((ISupportInitialize)panelControl4).BeginInit();
            panelControl4.SuspendLayout();
            ((ISupportInitialize)groupControl1).BeginInit();
            groupControl1.SuspendLayout();
            panel1.SuspendLayout();
            ((ISupportInitialize)gridCtrlLogs).BeginInit();
            ((ISupportInitialize)gridViewLogs).BeginInit();
            ((ISupportInitialize)panelControl1).BeginInit();
            ((ISupportInitialize)panelControl10).BeginInit();
            SuspendLayout();
            // 
            // panelControl4
            // 
            panelControl4.BorderStyle = BorderStyles.NoBorder;
            panelControl4.Controls.Add(groupControl1);
            panelControl4.Dock = DockStyle.Fill;
            panelControl4.Location = new Point(0, 0);
            panelControl4.Name = "panelControl4";
            panelControl4.Size = new Size(704, 643);
            panelControl4.TabIndex = 12;
            // 
            // groupControl1
            // 
            groupControl1.Controls.Add(panel1);
            groupControl1.Controls.Add(panelControl1);
            groupControl1.Controls.Add(panelControl10);
            groupControl1.Dock = DockStyle.Fill;
            groupControl1.GroupStyle = GroupStyle.Light;
            groupControl1.Location = new Point(0, 0);
            groupControl1.Name = "groupControl1";
            groupControl1.Size = new Size(704, 643);
            groupControl1.TabIndex = 1;
            groupControl1.Text = "Histórico de conversão";
            // 
            // panel1
            // 
            panel1.Controls.Add(gridCtrlLogs);
            panel1.Dock = DockStyle.Fill;
            panel1.Location = new Point(12, 27);
            panel1.Name = "panel1";
            panel1.Size = new Size(680, 614);
            panel1.TabIndex = 12;
            // 
            // gridCtrlLogs
            // 
            gridCtrlLogs.Dock = DockStyle.Fill;
            gridCtrlLogs.Location = new Point(0, 0);
            gridCtrlLogs.MainView = gridViewLogs;
            gridCtrlLogs.Name = "gridCtrlLogs";
            gridCtrlLogs.Size = new Size(680, 614);
            gridCtrlLogs.TabIndex = 0;
            gridCtrlLogs.ViewCollection.AddRange(new BaseView[] { gridViewLogs });
            gridCtrlLogs.DoubleClick += GridCtrlLogs_DoubleClick;
            // 
            // gridViewLogs
            // 
            gridViewLogs.Columns.AddRange(new GridColumn[] { columnUser, columnIdMigracao, columnLogs, columnConvertidoEm, columnSobreposicao });
            gridViewLogs.GridControl = gridCtrlLogs;
            gridViewLogs.Name = "gridViewLogs";
            gridViewLogs.OptionsBehavior.Editable = false;
            gridViewLogs.OptionsFilter.AllowMultiSelectInCheckedFilterPopup = false;
            // 
            // columnUser
            // 
            columnUser.Caption = "Usuário";
            columnUser.FieldName = "Usuario";
            columnUser.Name = "columnUser";
            columnUser.Visible = true;
            columnUser.VisibleIndex = 0;
            columnUser.Width = 101;
            // 
            // columnIdMigracao
            // 
            columnIdMigracao.Caption = "IdMigração";
            columnIdMigracao.FieldName = "IdMigracao";
            columnIdMigracao.Name = "columnIdMigracao";
            columnIdMigracao.Visible = true;
            columnIdMigracao.VisibleIndex = 1;
            columnIdMigracao.Width = 131;
            // 
            // columnLogs
            // 
            columnLogs.Caption = "Logs";
            columnLogs.FieldName = "Logs";
            columnLogs.Name = "columnLogs";
            columnLogs.Visible = true;
            columnLogs.VisibleIndex = 4;
            columnLogs.Width = 230;
            // 
            // columnConvertidoEm
            // 
            columnConvertidoEm.Caption = "Data Conversão";
            columnConvertidoEm.FieldName = "ConvertidoEm";
            columnConvertidoEm.Name = "columnConvertidoEm";
            columnConvertidoEm.Visible = true;
            columnConvertidoEm.VisibleIndex = 2;
            columnConvertidoEm.Width = 114;
            // 
            // columnSobreposicao
            // 
            columnSobreposicao.Caption = "Sobreposição";
            columnSobreposicao.FieldName = "Sobreposicao";
            columnSobreposicao.Name = "columnSobreposicao";
            columnSobreposicao.Visible = true;
            columnSobreposicao.VisibleIndex = 3;
            columnSobreposicao.Width = 77;
            // 
            // panelControl1
            // 
            panelControl1.BorderStyle = BorderStyles.NoBorder;
            panelControl1.Dock = DockStyle.Right;
            panelControl1.Location = new Point(692, 27);
            panelControl1.Name = "panelControl1";
            panelControl1.Size = new Size(10, 614);
            panelControl1.TabIndex = 11;
            // 
            // panelControl10
            // 
            panelControl10.BorderStyle = BorderStyles.NoBorder;
            panelControl10.Dock = DockStyle.Left;
            panelControl10.Location = new Point(2, 27);
            panelControl10.Name = "panelControl10";
            panelControl10.Size = new Size(10, 614);
            panelControl10.TabIndex = 10;
            // 
            // labelControl1
            // 
            labelControl1.ImageOptions.Image = (Image)resources.GetObject("labelControl1.ImageOptions.Image");
            labelControl1.Location = new Point(5, 5);
            labelControl1.Name = "labelControl1";
            labelControl1.Size = new Size(16, 16);
            labelControl1.TabIndex = 2;
            // 
            // UctHistorico
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(panelControl4);
            Name = "UctHistorico";
            Size = new Size(704, 643);
            ((ISupportInitialize)panelControl4).EndInit();
            panelControl4.ResumeLayout(false);
            ((ISupportInitialize)groupControl1).EndInit();
            groupControl1.ResumeLayout(false);
            panel1.ResumeLayout(false);
            ((ISupportInitialize)gridCtrlLogs).EndInit();
            ((ISupportInitialize)gridViewLogs).EndInit();
            ((ISupportInitialize)panelControl1).EndInit();
            ((ISupportInitialize)panelControl10).EndInit();
            ResumeLayout(false);
        }
    }
}
