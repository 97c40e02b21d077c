using System.Windows.Forms;
using KD.SDK;

namespace AsistElectro.Utils
{
    public static class Extensions
    {
        /// <summary>
        /// Devuelve la variable guardada en el objeto ("" si no existe).
        /// </summary>
        public static string RecuperarVariable(this Scene scene, int objectId, string variable)
        {
            return scene.ObjectGetCustomInfo(objectId, variable) ?? "";
        }

        /// <summary>
        /// Guarda la variable en el objeto.
        /// </summary>
        public static bool GuardarVariable(this Scene scene, int objectId, string valor, string variable)
        {
            return scene.ObjectSetCustomInfo(objectId, valor, variable);
        }

        /// <summary>
        /// Añade a la rejilla una columna de texto enlazada a la propiedad indicada.
        /// </summary>
        public static DataGridViewTextBoxColumn AddColumn(this DataGridView dgv, string dataPropertyName, string header,
            int width = 100, DataGridViewAutoSizeColumnMode mode = DataGridViewAutoSizeColumnMode.NotSet)
        {
            DataGridViewTextBoxColumn column = new DataGridViewTextBoxColumn();
            column.Name = dataPropertyName;
            column.DataPropertyName = dataPropertyName;
            column.HeaderText = header;
            column.Width = width;
            column.AutoSizeMode = mode;
            dgv.Columns.Add(column);
            return column;
        }
    }
}
