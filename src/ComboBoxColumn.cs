/*
 * A grid column whose cell template must be this program's ComboBoxCell, with Logic exposed on the
 * column as a shortcut to the template's text.
 */
using System;
using System.Windows.Forms;

namespace BRIRIVIO
{
    class ComboBoxColumn : DataGridViewComboBoxColumn
    {
        public ComboBoxColumn()
        {
            this.CellTemplate = new ComboBoxCell();
        }

        // ComboBoxCell型以外を入れないようにする
        public override DataGridViewCell CellTemplate
        {
            get
            {
                return base.CellTemplate;
            }
            set
            {
                // Mono's base constructor sets a plain cell before this constructor runs.
                if (value is ComboBoxCell == false && base.CellTemplate != null) {
                    // Once a template exists, null or any other cell type is rejected; the first
                    // set, while the base template is still null, is let through.
                    throw new InvalidCastException("ComboBoxCellオブジェクトを指定してください。");
                }
                base.CellTemplate = value;
            }
        }

        // 扱いやすくするためにラッパーしておく
        public string Logic
        {
            get
            {
                // This reads and writes the template only. Cells already in the grid keep their
                // text, and later rows get it through ComboBoxCell.Clone.
                return ((ComboBoxCell)this.CellTemplate).Logic;
            }
            set
            {
                ((ComboBoxCell)this.CellTemplate).Logic = value;
            }
        }
    }
}
