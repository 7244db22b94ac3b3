/*
 * Opens an Excel workbook through the ACE OLE DB 12.0 provider and keeps the open connection in a
 * static field visible to the whole process.
 */
using System;
using System.Data.OleDb;

namespace Quamevik.ConversorPadrao.Infra.Shared
{
    public static class Connections
    {
        #region Variaveis 
        public static OleDbConnection connExcel;
        #endregion


        #region Connection Excel - instanciando ocnexao
        public static Boolean GetConnectionExcel(string caminho)
        {
            try
            {
                connExcel = new OleDbConnection("Provider = Microsoft.ACE.OLEDB.12.0; Data Source = " + caminho + "; Extended Properties=Excel 12.0");
                connExcel.Open();
                return true;
            }
            catch (OleDbException e)
            {
                // An OleDbException becomes a plain Exception carrying its source and message, and
                // success always returns true.
                throw new Exception(e.Source + " - Erro ao conectar com Excel - " + e.Message);
            }
        }
        #endregion
    }
}
